/*
 * Shows each drawn reward in turn after a draw. init reads the entry at count from
 * rewardData.totalList and moves that slot of partsList into view, parking the others far off
 * screen. It fills the name label for the reward kind and works out the sell-off return in
 * advance. It then advances count and sets isEnd on the last entry, or at once for draw type 2,
 * which shows the whole robot. cancelClick either hands back to payUI for the next reward or
 * closes the panel. The top strip shows rarity stars, with a shrink and shake for high rarity; two
 * lights rotate without end through iTween callbacks, and Update toggles a loading placeholder and
 * cycles a sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RewardEnd : MonoBehaviour {

    public GameObject partReward2D;
    public GameObject light;
    public GameObject light2;
    public GameObject myHead;
    /**九个部位的容器 */
    public List<GameObject> partsList;
    //机器人
    public GameObject robot;
    public UILabel partsName;
    public UILabel partsName1;
    public GameObject payUI;
    public GameObject rewardParts;
    public UISprite partsQutily;
    //显示的零件计数
    private int count = 0;
    //算上其他零件计数
    private int contCount = 0;
    public GameObject downButton;
    private bool isEnd = false;
    private GameObject loadingParts;
    private GameObject temp;
    private Parts parts;
    private RewardData data;
    //******顶部数据
    public GameObject topObj;
    public List<GameObject> startList;
    public GameObject off;
    public GameObject startObj;
    public UISprite reNewS;
    public GameObject renewObject;
    //下部分头
    public GameObject tempHead;
    /**存放特效的容器 */
    public List<GameObject> txlist;
    /// <summary>
    /// Local position that the current reward's container moves to.
    /// </summary>
    private Vector3 v = new Vector3(0, 0, -1000);
    /// <summary>
    /// Star-row offsets indexed by rarity - 1. Rarity 1 sits at x 120 and rarity 5 at x 0, 30 less
    /// for each extra star.
    /// </summary>
    private Vector3[] vp = new Vector3[] { new Vector3(120, 0, 0),
        new Vector3(90, 0, 0),new Vector3(60, 0, 0),new Vector3(30, 0, 0),new Vector3(0, 0, 0)};
    
    //是否开启震动
    private bool isStartZd =false;
    /// <summary>
    /// Time.time at which the shake started by startZd stops.
    /// </summary>
    private float zdEnd=0;
    /// <summary>
    /// Starting angle for light2, reapplied on each nilight1ui.
    /// </summary>
    private Vector3 vv = new Vector3(0, 0, -359);
    /**翻新动画 */
    private int sCount = 0;

    //********丢弃零件
    public GameObject lossTishi;
    public UILabel lossMoneyLabel;
    public UILabel lossExpLabel;
    public UILabel lossMoodLabel;
    public UILabel lossPartLabel;
    public UISprite lossPartSprite;
    public UILabel moneyLabel;
    public UILabel moneyLabel2;
    private int moneyLossNum;
    private int expLossNum;
    private int moodLossNum;
    private int partNum;
    private int partId;
    private string sname = string.Empty;
    /**初始化 */
    public void init()
    {
        data = Player.Instance.rewardData.totalList[count];
        parts = null;
        // Draw type 2 shows the robot with all its parts, so every container is parked. Because
        // type 2 always ends after one step, count is back to 0 there.
        if (RewardParts.type == 2)
        {
            UITool.OpenUI(robot);
            for (int i = 0; i < partsList.Count; i++)
            {
                // Parking at y 100000 hides a container without deactivating it; x and z are read
                // from the world position.
                partsList[i].transform.localPosition = new Vector3(partsList[i].transform.position.x, 100000, partsList[i].transform.position.z);
            }
            robot.transform.localPosition = new Vector3(0, -100, -1000);
            parts = Player.Instance.rewardData.partsMap[count];
            UITool.CloseUI(downButton);
        }
        else
        {
            robot.transform.localPosition = new Vector3(0, 10000, -1000);
            for (int i = 0; i < partsList.Count; i++)
            {
                if (count != i)
                {
                    //设置某几个部分看不到
                    partsList[i].transform.localPosition = new Vector3(partsList[i].transform.position.x, 100000, partsList[i].transform.position.z);
                }
                else
                {
                    partsList[i].transform.localPosition = v;
                    // Entry types 0 and 1 are parts, shown at double scale with a Parts object
                    // from partsMap. Types 2, 3 and 4 label mood chips, a berg item and money.
                    if (data.type <= 1)
                    {
                        partsList[i].transform.localScale = new Vector3(2, 2, 2);
                    }
                    else
                    {
                        partsList[i].transform.localScale = Vector3.one;
                    }
                }
            }
            if (data.type <= 1)
            {
                parts = Player.Instance.rewardData.partsMap[count];
                UITool.OpenUI(downButton);
            }
            else
            {
                UITool.CloseUI(downButton);
            }
        }
        // Stores the first drawn part's name in FBShareLogic.shopReward.
        if ( count == 0 && data.type <= 1 && RewardParts.type != 2)
        {
            FBShareLogic.shopReward = parts.getPartsName();
        }
        isEnd = false;
        if (RewardParts.type == 2)
        {
            UITool.CloseUI(partsName.gameObject);
            UITool.OpenUI(partsName1.gameObject);
            // For type 2, the label joins the localized entries 2 and 0 of the part's nameList.
            partsName1.text = Localization.instance.Get(parts.nameList[2]) + " " + Localization.instance.Get(parts.nameList[0]);
        }
        else
        {
            if (data.type <= 1)
            {
                UITool.OpenUI(partsName.gameObject);
                UITool.CloseUI(partsName1.gameObject);
                partsName.text = parts.getPartsName();
            }
            else if (data.type == 2)
            {
                UITool.CloseUI(partsName.gameObject);
                UITool.OpenUI(partsName1.gameObject);
                partsName1.text = Localization.instance.Get(data.moodName) + " " + Localization.instance.Get("chips") + " X" + data.moodNum;
            }
            else if (data.type == 3)
            {
                UITool.CloseUI(partsName.gameObject);
                UITool.OpenUI(partsName1.gameObject);
                Berg berg = Player.Instance.bergGame.getBerg(Player.Instance.rewardData.totalList[count].bergId);
                partsName1.text = berg.bergName() + " X" + data.bergNum;
            }
            else if (data.type == 4)
            {
                UITool.CloseUI(partsName.gameObject);
                UITool.OpenUI(partsName1.gameObject);
                partsName1.text = "X" + data.moneyNum;
            }
        }
        this.light1ui();
        this.nilight1ui();

        // Parts of type EXP hide the quality sprite; quality is shown only for part entries
        // outside type 2 draws.
        if (data.type <= 1 && RewardParts.type != 2)
        {
            //设置质量等级
            if (parts.type == Constant.PartsTYPE.EXP)
            {
                UITool.CloseUI(partsQutily.gameObject);
            }else
            {
                UITool.OpenUI(partsQutily.gameObject);
                partsQutily.SendMessage("init", parts);
            }
        }
        else
        {
            UITool.CloseUI(partsQutily.gameObject);
        }
        if (data.type <= 1)
        {
            // The sell-off values are computed here so that sellClick only displays them. lossPart
            // supplies a part id, a count and a sprite name, in that order.
            moneyLossNum = parts.getSellPrice();
            expLossNum = parts.useExp;
            moodLossNum = Player.Instance.moodGame.getLevelFMoodNum(parts);
            QualityData q = Player.Instance.partsDadaManage.getQualityData(parts.getQualityType());
            partId = int.Parse(q.lossPart[0]);
            partNum = int.Parse(q.lossPart[1]);
            this.sname = q.lossPart[2];
        }
        //保证正确显示
        contCount = count;
        count++;
        // Example with 3 entries: after index 2 is shown, count becomes 3, isEnd is set and count
        // wraps to 0 for the next draw.
        if (RewardParts.type == 2 || count >= Player.Instance.rewardData.totalList.Count)
        {
            isEnd = true;
            count = 0;
         
        }
        //加载零件
        if (this.loadingParts == null)
        {
            temp = Resources.Load("UI/prefab/partstLoading") as GameObject;
            loadingParts = NGUITools.AddChild(this.gameObject, temp);
            temp = null;
        }
        // If the container already holds children, or the robot is shown, no placeholder is
        // needed.
        if (partsList[contCount].transform.childCount > 0 || RewardParts.type == 2)
        {
            UITool.CloseUI(loadingParts);
        }
        else
        {
            UITool.OpenUI(loadingParts);
        }
        
        //******顶部逻辑
        this.initTop();
        AudioManager.PlaySoundOnce("Sound44_shouhuolingjian");
    }
    void Update()
    {
        //********零件加载判断
        if (data!=null && data.type <= 1)
        {
            if (NGUITools.GetActive(loadingParts))
            {
                //第一个是气泡
                if (partsList[contCount].transform.childCount > 1)
                {
                    UITool.CloseUI(loadingParts);
                }
            }
            else
            {
                if (partsList[contCount].transform.childCount == 1 && RewardParts.type != 2)
                {
                    UITool.OpenUI(loadingParts);
                }
            }
        }
        /*****顶部逻辑** */
        if (isStartZd)
        {
            // The shake lasts 0.4 s from startZd.
            if (Time.time >= zdEnd)
            {
                this.stopZd();
            }
        }
        this.renewDh();
    }
    /*******顶部逻辑*********/
    //进入更新顶部
    public void initTop()
    {
        // stopZd resets the shake offset and the top scale first, so the previous reward's
        // animation does not carry over.
        this.stopZd();
        if (parts == null)
        {
            UITool.CloseUI(topObj);
            return;
        }
        UITool.OpenUI(topObj);
        //处理开
        for (int i = 0; i < startList.Count; i++)
        {
            UITool.CloseUI(startList[i]);
        }
        // Opens the first rarity stars. rarity must lie between 1 and both the star count and the
        // 5 entries of vp.
        for (int i = 0; i < parts.rarity; i++)
        {
            UITool.OpenUI(startList[i]);
        }
        this.startObj.transform.localPosition = vp[parts.rarity-1];

        // At rarity 5 or more, topObj starts at 2.8 scale and shrinks to 1 over 0.6 s; iTween then
        // calls startZd to shake it.
        if (parts.rarity >= 5)
        {
            topObj.transform.localScale = new Vector3(2.8f,2.8f,2.8f);
            iTween.ScaleTo(topObj, iTween.Hash("x", 1f,"y", 1f, "z", 1f,
            "easetype", iTween.EaseType.easeInQuart, "time", 0.6f, "islocal", true,
          "oncomplete", "startZd", "oncompletetarget", this.gameObject));
        }
        // Rarity 4 and above turns on every effect in txlist, and lower rarity turns them all off.
        if (parts.rarity >= 4)
        {
            for (int i = 0; i < txlist.Count; i++)
            {
                UITool.OpenUI(txlist[i]);
            }
        }
        else
        {
            for (int i = 0; i < txlist.Count; i++)
            {
                UITool.CloseUI(txlist[i]);
            }
        }
    }
    /**震动 */
    public void startZd()
    {
        TweenPosition t = off.GetComponent<TweenPosition>();
        t.enabled = true;
        TweenPosition.MyStart(t);
        this.isStartZd = true;
        zdEnd = Time.time + 0.4f;
    }
    /**停止震动 */
    public void stopZd()
    {
        this.isStartZd = false;
        off.transform.localPosition = Vector3.zero;
        TweenPosition t = off.GetComponent<TweenPosition>();
        t.enabled = false;
        topObj.transform.localScale  = Vector3.one;
    }
    /*******光***********/
    public void light1ui()
    {
        // light1ui and light2ui call each other on completion, turning light to -179 and then -359
        // in 2.5 s steps without end. The nilight pair turns light2 from -359 to -179 to 0 in 4 s
        // steps.
        iTween.RotateTo(light, iTween.Hash("z", -179f, "easetype", iTween.EaseType.linear,
            "time", 2.5f, "islocal", true,
            "oncomplete", "light2ui", "oncompletetarget", this.gameObject));
    }
    public void light2ui()
    {
        iTween.RotateTo(light, iTween.Hash("z", -359f, "easetype", iTween.EaseType.linear,
        "time", 2.5f, "islocal", true,
        "oncomplete", "light1ui", "oncompletetarget", this.gameObject));
    }
    public void nilight1ui()
    {
        this.light2.transform.localEulerAngles = this.vv;
        iTween.RotateTo(light2, iTween.Hash("z", -179f, "easetype", iTween.EaseType.linear,
        "time", 4f, "islocal", true,
        "oncomplete", "nilight2ui", "oncompletetarget", this.gameObject));
    }
    public void nilight2ui()
    {
        iTween.RotateTo(light2, iTween.Hash("z", 0f, "easetype", iTween.EaseType.linear,
         "time", 4f, "islocal", true,
         "oncomplete", "nilight1ui", "oncompletetarget", this.gameObject));

    }
    /********* 点击查看详情*********/
    public void checkClick()
    {
        // contCount is wrapped to 0 if it is out of range before being passed as the partsMap
        // index.
        if (contCount >= Player.Instance.rewardData.totalList.Count)
        {
            contCount = 0;
        }
        partReward2D.SendMessage("OpenIconContUI", contCount);
        TotalLogic.isReturnHome = false;
    }
    /**点击完成 */
    public void cancelClick()
    {
        //回归到位置
        this.tempHead.transform.localPosition = Vector3.zero;
        // During the tutorial, until the reward talk ends, the containers stay in place and the
        // panel stays open.
        if (TeacherData.isRewardTalkEnd() || !TeachManage.isTeachStart)
        {
            for (int i = 0; i < partsList.Count; i++)
            {
                partsList[i].transform.localPosition = new Vector3(partsList[i].transform.position.x, 100000, partsList[i].transform.position.z);
            }
        }
        // Before the last entry, control passes to payUI through openWhite2. On the last entry,
        // the panel closes and the draw panel is told the reveal is over.
        if (!isEnd)
        {
            payUI.SendMessage("openWhite2");
        }
        else
        {
            if (TeacherData.isRewardTalkEnd() || !TeachManage.isTeachStart)
            {
                UITool.CloseUI(this.gameObject);
                rewardParts.SendMessage("closeRewardEndClick");
            }
            TeacherData.isRewardOver = true;
            TotalLogic.isReturnHome = false;
            // Parks the robot off screen again for the next draw.
            robot.transform.localPosition = new Vector3(0, 10000, -1000);
        }
    }
    /*********丢弃零件********/
    public void sellClick()
    {
        UITool.OpenUI(lossTishi);
        lossMoneyLabel.text = this.moneyLossNum.ToString();
        lossExpLabel.text = this.expLossNum.ToString();
        lossMoodLabel.text = this.moodLossNum.ToString();
        lossPartLabel.text = this.partNum.ToString();
        lossPartSprite.spriteName = this.sname;
        lossTishi.GetComponent<AnimUILogic>().start();
        // The back key runs lossTishiclickKeyBack, which closes the sell dialog with its
        // animation.
        CloseManager.BackEvent be = new CloseManager.BackEvent(lossTishiclickKeyBack);
        CloseManager.PushEvent(be);
        TotalLogic.isReturnHome = false;
    }
    /**退货零件 */
    public void lossTishiclick()
    {
        this.lossTishi.GetComponent<AnimUILogic>().close();
        CloseManager.DoTuchClose();
        TotalLogic.isReturnHome = true;
    }
    /**取消退货零件 */
    public void cancelLossTishClick()
    {
        lossTishi.GetComponent<AnimUILogic>().ResetScale();
        UITool.CloseUI(lossTishi);
    }
    /**返回键 */
    public void lossTishiclickKeyBack()
    {
        TotalLogic.isReturnHome = true;
        this.lossTishi.GetComponent<AnimUILogic>().close();
    }
    /***退货零件结束 */
    public void lossTishOkClick()
    {

        // Order: remove the part, grant the money, exp and mood values set in init and any
        // returned parts, refresh both money labels, notify the server by gameId, then move on
        // exactly as the Done button does.
        Player.Instance.partsPlayer.removeParts2(parts.type, parts.gameId);
        Player.Instance.addMoney(moneyLossNum);
        Player.Instance.addExp(expLossNum);
        Player.Instance.moodGame.addMood("samename",moodLossNum);
        // partNum 0 means the quality returns no parts.
        if (partNum > 0)
        {
            Parts m1 =Player.Instance.partsDadaManage.addPartsGame1(7, partId, 1, 0, null);
            Player.Instance.partsPlayer.addMyPartsNum(m1, partNum);
        }
        this.moneyLabel.text = Player.Instance.money.ToString();
        this.moneyLabel2.text = Player.Instance.money.ToString();
        PartsMessage.INSTANCE.SendCastOff(parts.gameId);
        UITool.CloseUI(this.lossTishi);
        cancelClick();
        CloseManager.DoTuchClose();
        TotalLogic.isReturnHome = true;
    }
    /*******零件更新 RenewUI***********/
    public void renewDh()
    {
        this.sCount++;
        // sCount rises every frame and sCount / 10 picks the sprite: frames 1–9 give "8", 10–19
        // "6", and so on up to 40–49 "12". At 50 it resets to 0, and on that frame the previous
        // sprite stays.
        if (sCount / 10 == 0)
        {
            reNewS.spriteName = "8";
        }
        else if (sCount / 10 == 1)
        {
            reNewS.spriteName = "6";
        }
        else if (sCount / 10 == 2)
        {
            reNewS.spriteName = "2";
        }
        else if (sCount / 10 == 3)
        {
            reNewS.spriteName = "10";
        }
        else if (sCount / 10 == 4)
        {
            reNewS.spriteName = "12";
        }
        else
        {
            this.sCount = 0;
        }
    }
    /**打开换零件界面 */
    public void reNewClick()
    {
        UITool.OpenUI(renewObject);
        renewObject.SendMessage("init", parts);
        // tempHead moves off screen while the swap popup is open; cancelClick puts it back at
        // zero.
        this.tempHead.transform.localPosition = new Vector3(0, 100000, 0);
    }
}
