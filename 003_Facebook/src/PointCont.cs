/*
 * Shows the detail panel for a non-boss point and launches either a fight or the "let" mode from
 * it. startUI must run first, because attackClick and inLet read the point and mypointId fields it
 * stores. startUI fills reward labels, star and lock sprites, a recommended score coloured against
 * the player's best attacker, and the daily reward block. It also arranges the reward widgets in
 * one or two rows, sets Player.Instance.pveStarGold, starts the tween and pushes a back-key
 * handler. Both launch methods rebuild the attack list before deciding. For ids above 20 they may
 * send addWarTishi to pveMisssion instead of proceeding, after setting the static WarTishi.type
 * and WarTishi.isMax.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class PointCont : MonoBehaviour
{
    public UILabel pointName;
    public List<UISprite> levelList;
    public GameObject isLet;

    public GameObject tweenObject;
    private int mypointId;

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


    /// <summary>
    /// Pos1 values sit on a top row at y 30 and Pos2 values on a single row at y 0. downCenterPos1
    /// is the lower row at y -30, used only when the daily reward block takes the top left.
    /// </summary>
    private Vector3 topLeftPos1 = new Vector3(-240f, 30f, 0f);
    private Vector3 topLeftPos2 = new Vector3(-240f, 0f, 0f);


    private Vector3 topCenterPos1 = new Vector3(-24f, 30f, 0f);
    private Vector3 topCenterPos2 = new Vector3(-24f, 0f, 0f);


    private Vector3 topRightPos1 = new Vector3(200f, 30f, 0f);
    private Vector3 topRightPos2 = new Vector3(200f, 0f, 0f);


    private Vector3 downCenterPos1 = new Vector3(-24f, -30f, 0f);


    public GameObject color;
    public GameObject levelFraction;//评分

    public GameObject powerObj;//威力
    public UILabel starLevelLabel;//难度星级

    public GameObject UI;
    GameObject temp;
    Parts tempParts ;
    public UILabel pveLevelTip;//作战情报

    public List<GameObject> lockList;
    PointData point;
    public GameObject pveMisssion;

    /// <summary>
    /// An NGUI colour prefix: "[-]" closes the previous colour and the hex code starts a new one.
    /// startUI switches it between red and white.
    /// </summary>
    private string c = "[-][ff0000]";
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
        // Kept in a field because attackClick and inLet read point.wear and point.level later.
        point = pointManage.getPointData(pointId);

        pointName.text = point.getName();

        // A fully starred point (passLevel 3) always hides the rmb block. Otherwise the block
        // appears only for a nonzero rmb value.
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



        // Hidden first so that a panel reused for an id of 20 or below never keeps star text from
        // an earlier point.
        UITool.CloseUI(starLevelLabel.gameObject);
        if (point.id > 20)
        {
            // Example with level 2 and passLevel 1: all stars reset to "bigStart2", star 0 becomes
            // "bjgStart", and only lock 2 opens. lockList needs as many entries as levelList, and
            // at least three.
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
            UITool.OpenUI(starLevelLabel.gameObject);
            starLevelLabel.text = Localization.instance.Get("starlevellabel" + point.level);
        }

        


        UITool.CloseUI(color);
        // The colour marker is reset on each call and shown only when the point awards a colour.
        if (point.isAwardColor())
        {
            UITool.OpenUI(color);
        }

        List<Robot> robtList = Player.Instance.pointManage.getBossRobotList();

        if (point.id > 20)
        {
            UITool.OpenUI(levelFraction);
            UITool.OpenUI(powerObj);
            List<Robot> list = Player.Instance.robotPlayer.atklist;
            // Best Fraction across the current attack list; it stays 0 when the list is empty.
            int frac = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Fraction > frac)
                {
                    frac = list[i].Fraction;
                }
            }
            // A recommended score of 500 against a best of 450 shows red; 450 against 450 shows
            // white.
            if (point.getTishi() > frac)
            {
                c = "[-][ff0000]";
            }
            else
            {
                c = "[-][ffffff]";
            }
            // wear is indexed by level - 1, so level must be at least 1.
            wearNum.text = "-" + point.wear[point.level - 1];
            //自带评分提示
            levelNum.text = Localization.instance.Get("pvelevelnum") + c + " " + point.getTishi().ToString() + "[-]";
        }
        else
        {
            //没有评分
            UITool.CloseUI(levelFraction);
            UITool.CloseUI(powerObj);
        }

        // Written even when the value is -1, which is the case that hides the daily reward block
        // below.
        Player.Instance.pveStarGold = point.getAddPassMoney();
        // Without a daily reward the three widgets share one row. Ids below 20 use the y 30 row
        // and id 20 or more use y 0.
        if (point.getAddPassMoney() == -1 || (point.getAddPassMoney() == 0 && point.getAddPassExpPool() == 0))
        {
            UITool.CloseUI(passStarReward);
            if (point.id < 20)
            {
                homeLevelObj.transform.localPosition = topLeftPos1;
                moneyObj.transform.localPosition = topCenterPos1;
                exppoolObj.transform.localPosition = topRightPos1;
            }
            else
            {
                homeLevelObj.transform.localPosition = topLeftPos2;
                moneyObj.transform.localPosition = topCenterPos2;
                exppoolObj.transform.localPosition = topRightPos2;
            }
        }
        else
        {
            UITool.OpenUI(passStarReward);
            passStarReward.transform.localPosition = topLeftPos1;
            moneyObj.transform.localPosition = topCenterPos1;
            exppoolObj.transform.localPosition = topRightPos1;
            homeLevelObj.transform.localPosition = downCenterPos1;
            // For addPassMoney 5 and addPassExpPool 2, the label reads "+120" with the money text
            // and "/" with the day text, then a new line with "+48" and the exp text.
            passRewardLabel.text = "+" + (point.getAddPassMoney() * 24).ToString() + Localization.instance.Get("money") + " /" + Localization.instance.Get("day") + "\n+" + (point.getAddPassExpPool() * 24).ToString() + Localization.instance.Get("expMission1") + " /" + Localization.instance.Get("day");
        }

        expHomeLevel.text = Player.Instance.levelHome.ToString();

        tweenObject.GetComponent<AnimUILogic>().start();

        // Pushed on every startUI, like the teacher panel.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(closeUIBackKey);
        CloseManager.PushEvent(backEvent);

        if (point.fieldEffectText != null)
        {
            pveLevelTip.text = Localization.instance.Get(point.fieldEffectText);
        }
        else
        {
            pveLevelTip.text = Localization.instance.Get("null");
        }
       
    }

    /// <summary>
    /// The touch close also tells CloseManager; the back-key path only plays the close tween.
    /// </summary>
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
        UITool.CloseUI(gameObject);
    }

    /// <summary>
    /// 开战
    /// </summary>
    public void attackClick()
    {
        PveMission.isInWar = true;
        Player.Instance.robotPlayer.initAtkList(0, point.wear[point.level-1]);
        Player.Instance.pointManage.initBossRobotList(mypointId);
        MissionMessage.INSTANCE.SendInPoint(mypointId);
        Player.Instance.robotPlayer.setWarBufferList();
        // Ids up to 20 skip the team checks and fight at once.
        if (mypointId <= 20)
        {
            UITool.inFight(true, null, GameState.FightMode.PVE);
             UITool.CloseUI(this.gameObject);
        }
        else
        {
            List<Robot> list = Player.Instance.robotPlayer.atklist;
            // An empty list sends warning type 1. A list shorter than both three and the owned
            // robot count sends type 0. With 2 attackers and 2 robots owned the fight starts; with
            // 2 attackers and 5 owned the type 0 warning shows.
            if (list.Count == 0)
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
        PveMission.isInWar = false;
        Player.Instance.robotPlayer.initAtkList(0,point.wear[point.level-1]);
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
            if (list.Count == 0)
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
                Player.Instance.isAttackClick = true;
                TotalLogic.isReturnHome = false;
            }
        }
    }

    public void PartObjClick()
    {
        if (tempParts != null)
        {
            
        }
    }
}
