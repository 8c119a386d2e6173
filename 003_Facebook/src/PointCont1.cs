/*
 * Shows the detail panel for a point with part rewards, with the same reward layout and launch
 * checks as PointCont. It adds an AD button check, the reward part's name with rarity markers, one
 * icon per reward part and a boss button. It also shows a daily attempt counter (numDay of
 * numTotalDayWithAD), and attackClick and inLet refuse boss points whose count is used up. The
 * launch methods fetch the point again from mypointId, a public field, rather than keeping it from
 * startUI. openBossCont hands control to BossContUI and sets BossContUI.isContOpen, so that panel
 * can reopen this one without rebuilding it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
public class PointCont1 : MonoBehaviour
{
    public UILabel warNumLabel;
    public UILabel pointName;
    public GameObject isLet;

    public GameObject tweenObject;
    public int mypointId;

    public List<UISprite> levelList;
    public UILabel levelNum;
    public UILabel wearNum;

    public GameObject passStarReward;//每日奖励的一块
    public UILabel passRewardLabel;

    public GameObject moneyObj;//位置随着左边的东东改变而改变
    public UILabel moneyNum;
    public GameObject exppoolObj;//位置随着左边的东东改变而改变
    public UILabel exppoolNum;

    public GameObject homeLevelObj;

    public UILabel homeExpNum;//100/200
    public UILabel expHomeLevel;//等级

    public GameObject rmbObj;
    public UILabel rmbLabel;//实际数字


    public UILabel starLevelLabel;//难度星级

    public GameObject powerObj;//威力
    public GameObject UI;

    public List<GameObject> headlist;
    public UILabel pname;
    public List<GameObject> redioList;
    GameObject tIconCont;

    GameObject temp;
    Parts tempParts ;

    public List<GameObject>  lockList;
    public GameObject noPartLoss;
    public UILabel pveLevelTip;

    private string c = "[-][ff0000]";

    public GameObject bossButton;

    private Vector3 topLeftPos1 = new Vector3(-240f, 30f, 0f);
    private Vector3 topLeftPos2 = new Vector3(-240f, 0f, 0f);


    /// <summary>
    /// Same roles as in PointCont, with the centre column at x -12 and rows at y 28, 0 and -26.
    /// </summary>
    private Vector3 topCenterPos1 = new Vector3(-12f, 28f, 0f);
    private Vector3 topCenterPos2 = new Vector3(-12f, 0f, 0f);


    private Vector3 topRightPos1 = new Vector3(200f, 28f, 0f);
    private Vector3 topRightPos2 = new Vector3(200f, 0f, 0f);


    private Vector3 downCenterPos1 = new Vector3(-12f, -26f, 0f);

    private int rarity = 1;
    public GameObject BossCont;
    public PveMissionAD adUI;
    public GameObject pveMisssion;
    void Awake()
    {
    
    }

    /// <summary>
    /// 开始方法
    /// </summary>
    public void startUI(int pointId)
    {
        mypointId = pointId;
        PointManage pointManage = Player.Instance.pointManage;
        PointData point = pointManage.getPointData(pointId);
        // The AD button state follows the point's data on every opening.
        adUI.CheckADButton(point);
        pointName.text = point.getName();

        if (point.passLevel == 3)
        {
            moneyNum.text = point.getMoney().ToString();
            homeExpNum.text = point.getExp().ToString();
            UITool.CloseUI(rmbObj);
            exppoolNum.text = point.getExpPool().ToString();
        }
        else
        {
            moneyNum.text = point.getMoney().ToString();
            homeExpNum.text = point.getExp().ToString();
            if (point.getRmb() == 0)
            {
                UITool.CloseUI(rmbObj);
            }
            else
            {
                UITool.OpenUI(rmbObj);
                rmbLabel.text = point.getRmb().ToString();
            }
            exppoolNum.text = point.getExpPool().ToString();
        }


        List<Parts> reward = point.getRewardPartList();

        UITool.OpenUI(pname.gameObject);
        // The name comes from the first reward part, so startUI needs a non-empty reward list.
        pname.text = Localization.instance.Get(reward[0].getPersonName());
        // Rarity markers start 30 units past the name width. With a width of 100 and rarity 3,
        // they sit at x 130, 160 and 190.
        int partnameLength = pname.width + 30;
        rarity = reward[0].rarity;
        // All markers are hidden, then the first rarity of them are shown; redioList needs at
        // least rarity entries.
        for (int i = 0; i < redioList.Count; i++)
        {
            UITool.CloseUI(redioList[i]);
        }
        for (int i = 0; i < rarity; i++)
        {
            UITool.OpenUI(redioList[i]);
            redioList[i].transform.localPosition = new Vector3(30 * i + partnameLength,5f,0f);
        }
        
		if (point.isAwardParts())//奖励是部件
		{
            UITool.CloseUI(noPartLoss);
            UITool.OpenUI(bossButton);
			for (int i = 0; i < headlist.Count; i++)
			{
                // SetActive is called as well as OpenUI because endUI deactivates every head
                // object.
                UITool.OpenUI(headlist[i]);
                headlist[i].SetActive(true);
			}
			// Each reward part gets the icon at the same index, so headlist must have at least
			// reward.Count entries; heads beyond that are hidden.
			for (int i = 0; i < reward.Count; i++)
			{
				PartsSkinCreator psc = headlist[i].GetComponent<PartsSkinCreator>();
				IconTrans iconTrans = Player.Instance.iconTrans;//皮肤
				psc.CreateSkin(reward[i], "NGUI", iconTrans);
			}
			for (int i = reward.Count; i < headlist.Count; i++)
			{
			   UITool.CloseUI(headlist[i]);
			}
		}
		else
		{
            for (int i = 0; i < headlist.Count; i++)
            {
               UITool.CloseUI(headlist[i]);
            }
            UITool.OpenUI(noPartLoss);
		}


        if (point.id > 20)
        {
            UITool.OpenUI(powerObj);
            List<Robot> list = Player.Instance.robotPlayer.atklist;
            int frac = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Fraction > frac)
                {
                    frac = list[i].Fraction;
                }
            }
            // Same best-Fraction colouring as PointCont: red when the recommended score beats the
            // best attacker, white otherwise.
            if (point.getTishi() > frac)
            {
                c = "[-][ff0000]";
            }
            else
            {
                c = "[-][ffffff]";
            }
            wearNum.text = "-" + point.wear[point.level-1];
            //自带评分提示
            levelNum.text = Localization.instance.Get("pvelevelnum") + c + " " + point.getTishi().ToString() + "[-]";
        }

        // With numDay 2 and numTotalDayWithAD 5, the label reads the pointCont1 text, ": 2/5", two
        // spaces, then the pointCont2 text.
        warNumLabel.text = Localization.Localize("pointCont1") + ": " + point.numDay + "/" + point.numTotalDayWithAD + "  "+ Localization.instance.Get("pointCont2");

        starLevelLabel.text = Localization.instance.Get("starlevellabel" + point.level);
        expHomeLevel.text = Player.Instance.levelHome.ToString();



        // Unlike PointCont, the one-row layout always uses the y 0 row whatever the id.
        if (point.getAddPassMoney() == -1 || (point.getAddPassMoney() == 0 && point.getAddPassExpPool() == 0))
        {
            UITool.CloseUI(passStarReward);
            homeLevelObj.transform.localPosition = topLeftPos2;
            moneyObj.transform.localPosition = topCenterPos2;
            exppoolObj.transform.localPosition = topRightPos2;
           
        }
        else
        {
            UITool.OpenUI(passStarReward);
            passStarReward.transform.localPosition = topLeftPos1;

            moneyObj.transform.localPosition = topCenterPos1;
            exppoolObj.transform.localPosition = topRightPos1;
            homeLevelObj.transform.localPosition = downCenterPos1;
            passRewardLabel.text = "+" + (point.getAddPassMoney() * 24).ToString() + Localization.instance.Get("money") + " /" + Localization.instance.Get("day") + "\n+" + (point.getAddPassExpPool() * 24).ToString() + Localization.instance.Get("expMission1") + " /" + Localization.instance.Get("day");
        }
        Player.Instance.pveStarGold = point.getAddPassMoney();//每日收益（每秒收益）

        // Stars and locks are set for every id here, not only above 20. Star sprites follow
        // passLevel and locks open from index level up to 2.
        for (int i = 0; i < levelList.Count; i++)
        {
            levelList[i].spriteName = "bigStart2";
            UITool.CloseUI(lockList[i]);
        }
        for (int i = 0; i < point.passLevel; i++)
        {
            levelList[i].spriteName = "bjgStart";
        }
        for (int i = point.level; i < 3; i++)
        {
            UITool.OpenUI(lockList[i]);
        }

        //设置作战信息
        if (point.fieldEffectText != null)
        {
            // A three-star point shows "pvethreestarspassed" in place of its field effect text.
            if (point.passLevel == 3)
            {
                pveLevelTip.text = Localization.instance.Get("pvethreestarspassed");
            }
            else
            {
                pveLevelTip.text = Localization.instance.Get(point.fieldEffectText);
            }
        }
        else
        {
            pveLevelTip.text = Localization.instance.Get("null");
        }

        tweenObject.GetComponent<AnimUILogic>().start();

        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(closeUIBackKey);
        CloseManager.PushEvent(backEvent);
    }

    public void closeUI()
    {
        tweenObject.GetComponent<AnimUILogic>().close();
        CloseManager.DoTuchClose();
    }
    public void closeUIBackKey()
    {
        tweenObject.GetComponent<AnimUILogic>().close();
    
    }
    public void endUI()
    {
        // Deactivating the heads here is why startUI calls SetActive(true) on each one.
        if (headlist != null)
        {
            for (int i = 0; i < headlist.Count; i++)
            {
                headlist[i].SetActive(false);
            }
        }
        UITool.CloseUI(this.gameObject);
    }
    /// <summary>
    /// 开战
    /// </summary>
    public void attackClick()
    {
        // isInWar is set before the limit check, so it stays true when the check returns early.
        PveMission.isInWar = true;
        PointData point = Player.Instance.pointManage.getPointData(mypointId);
        // Boss points stop at the limit: with numDay 5 and numTotalDayWithAD 5, the "pointCont3"
        // tip shows and nothing else runs.
        if (point.isBoss == 1 && point.numDay >= point.numTotalDayWithAD)
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("pointCont3"));
            return;
        }
        Player.Instance.robotPlayer.initAtkList(0, point.wear[point.level - 1]);
        Player.Instance.pointManage.initBossRobotList(mypointId);
        MissionMessage.INSTANCE.SendInPoint(mypointId);
        Player.Instance.robotPlayer.setWarBufferList();
        if (mypointId <= 20)
        {
            UITool.inFight(true, null, GameState.FightMode.PVE);
             UITool.CloseUI(this.gameObject);
           }
        else
        {
            List<Robot> list = Player.Instance.robotPlayer.atklist;
            // A full parts store takes priority over the team checks. It sets WarTishi.isMax and
            // leaves WarTishi.type as it was.
            if (Player.Instance.partsPlayer.isMax())
            {
                WarTishi.isMax = true;
                pveMisssion.SendMessage("addWarTishi");
            }
            else if (list.Count == 0)
            {
                WarTishi.type = 1;
                WarTishi.isMax = false;
                pveMisssion.SendMessage("addWarTishi");
            }
            else if (list.Count < 3 && list.Count < Player.Instance.robotPlayer.robotlist.Count)
            {
                WarTishi.type = 0;
                WarTishi.isMax = false;
                pveMisssion.SendMessage("addWarTishi");
            }
            else
            {
                UITool.inFight(true, null, GameState.FightMode.PVE);
                UITool.CloseUI(this.gameObject);
                Player.Instance.isAttackClick = true;

                TotalLogic.isReturnHome = false;
            }
        }

    }
    /// <summary>
    /// 开赌
    /// </summary>
    public void inLet()
    {
        // Mirrors attackClick with isInWar cleared, including the boss attempt limit and the
        // storage and team checks.
        PveMission.isInWar = false;
       PointData point = Player.Instance.pointManage.getPointData(mypointId);
       if (point.isBoss == 1 && point.numDay >= point.numTotalDayWithAD)
       {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("pointCont3"));
            return;
       }
        Player.Instance.robotPlayer.initAtkList(0, point.wear[point.level - 1]);
        Player.Instance.pointManage.initBossRobotList(mypointId);
        MissionMessage.INSTANCE.SendInPoint(mypointId);
        Player.Instance.robotPlayer.setWarBufferList();
        if (mypointId <= 20)
        {
            UITool.inFight(true, null, GameState.FightMode.PVE);
             UITool.CloseUI(this.gameObject);
           }
        else
        {
            List<Robot> list = Player.Instance.robotPlayer.atklist;
            if (Player.Instance.partsPlayer.isMax())
            {
                WarTishi.isMax = true;
                pveMisssion.SendMessage("addWarTishi");
            }
            else if (list.Count == 0)
            {
                WarTishi.type = 1;
                WarTishi.isMax = false;
                pveMisssion.SendMessage("addWarTishi");
            }
            else if (list.Count < 3 && list.Count < Player.Instance.robotPlayer.robotlist.Count)
            {
                WarTishi.type = 0;
                WarTishi.isMax = false;
                pveMisssion.SendMessage("addWarTishi");
            }
            else
            {
                Load.init("let", false);
                GameObject pveMission = GameObject.Find("PveMission");
                pveMission.SendMessage("changeScreen");
                Let.reNewCount = 0;
                // This path sets TotalLogic.isReturnHome to true, whereas attackClick and the
                // other inLet set it to false.
                TotalLogic.isReturnHome = true;
                Player.Instance.isAttackClick = true;
            }
        }
    }
    public void openBossCont()
    {
        UITool.OpenUI(BossCont);
        UITool.CloseUI(this.gameObject);
       // The flag is set before init is sent, so BossContUI later reopens this panel as it stands
       // instead of calling startUI again.
       BossContUI.isContOpen = true;
        BossCont.SendMessage("init",mypointId);
    }
}
