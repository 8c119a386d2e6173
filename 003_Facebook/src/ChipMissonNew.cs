/*
 * Shows a single chip mission and always reads the first entry of Player.chipsMissionList. Init
 * fills the labels from that entry and registers DoReturn as the back handler. ButtonClick checks
 * the remaining attempts, then calls StartWar. StartWar either shows the war overlay when
 * activChipWear is positive and fewer than three robots can attack, or builds a boss Robot from
 * the entry, registers it with pointManage and enters the fight. Reset spends resetRmb and asks
 * the server for a new pick, or opens the shop when rmb is short.
 */
using UnityEngine;
using System.Collections.Generic;

//欧神秘境玩法
public class ChipMissonNew : MonoBehaviour
{
    /// <summary>
    /// The rmb amount Reset compares against and deducts.
    /// </summary>
    public static int resetRmb;

    public static ChipMissonNew instance;
    //全部挂件的父节点
    private GameObject rootObj;
    public UISprite spinObj;
    public GameObject loading;
    public UILabel rmbLabel;

    /// <summary>
    /// 剩余挑战次数/总次数
    /// </summary>
    public UILabel fightTimes;

    /// <summary>
    /// 难度
    /// </summary>
    public UILabel levelLabel;
    /// <summary>
    /// 战力积分
    /// </summary>
    public UILabel rankLabel;

    /// <summary>
    /// BOSS名称
    /// </summary>
    public UILabel bossLabel;

    /// <summary>
    /// 试炼获得零件
    /// </summary>
    public UILabel chipsLabel;

    /// <summary>
    /// 试炼场地
    /// </summary>
    public UILabel backgroundLabel;

    /// <summary>
    /// BUFF效果
    /// </summary>
    public UILabel effectLabel;

    //券背景图
    public UISprite backIcon;

    private CMData cmdata;

    public GameObject warTishi;//开始战斗遮罩


    private static Dictionary<string, int> he;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        rootObj = GameObject.Find("GameActivityRoot");
        Init();
    }
    void Update()
    {

    }

    ///<summary>
    ///初始化
    ///</summary>
    public void Init()
    {
        // The back handler is pushed each time Init runs.
        CloseManager.PushEvent(new CloseManager.BackEvent(DoReturn));
        cmdata = Player.Instance.chipsMissionList[0];
        rmbLabel.text = UITool.getLongToString(Player.Instance.rmb);
        loading.SetActive(false);

        fightTimes.text = Localization.Localize("pointCont1") + string.Format(" {0}/{1} ", cmdata.passTimes , cmdata.totalTimes) + Localization.Localize("pointCont2");

        // The stored level is 0-based; the difficulty key uses level + 1.
        levelLabel.text = Localization.Localize("chipdifficulty" + (cmdata.level + 1));
        rankLabel.text = cmdata.rankScore.ToString();
        bossLabel.text = Localization.Localize(cmdata.chipName);
        chipsLabel.text = " X " + cmdata.chipNum;
        backgroundLabel.text = Localization.Localize("chip_bj_" + cmdata.backgroundName);
        int spriteNameId = 0;
        // Maps the two-letter key to the same mission sprite numbers as ChipMissionRow.fieldNames;
        // an unknown key leaves 0, giving "mission0".
        switch (cmdata.backgroundName)
        {
            case "fo":
                spriteNameId = 1;
                break;
            case "st":
                spriteNameId = 2;
                break;
            case "de":
                spriteNameId = 3;
                break;
            case "vo":
                spriteNameId = 4;
                break;
            case "ic":
                spriteNameId = 5;
                break;
            case "pl":
                spriteNameId = 6;
                break;
            case "tu":
                spriteNameId = 7;
                break;
            default:
                break;
        }
        backIcon.spriteName = "mission" + spriteNameId;

        // Parsed the same way as in ChipMissionRow.Init: the first part is the condition key, and
        // an optional second part times 100 replaces "<a>".
        string[] cs = cmdata.fieldOther.Split(',');
        string s = Localization.Localize("chipcondition" + cs[0]);
        if (cs.Length > 1)
        {
            int a = Mathf.RoundToInt(float.Parse(cs[1]) * 100);
            s = s.Replace("<a>", a.ToString());
        }
        effectLabel.text = s;

        //背景图处理处理
        if (cmdata.passTimes >= cmdata.totalTimes)
        {
            spinObj.color = Color.gray;
        }
        else
        {
            spinObj.color = Color.white;
        }
    }

	///<summary>
    ///抽球按钮处理
    ///</summary>
    public void ButtonClick()
    {
        if (cmdata.passTimes >= cmdata.totalTimes)
        {
            if (TipsLogic.getTipsLogic() != null)
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("treasureislandhaved"));
            return;
        }
        else
        {
            Player.Instance.robotPlayer.InitAtkListAll();
            Player.Instance.robotPlayer.setWarBufferList();
            StartWar();
        }
    }
    ///<summary>
    ///实现Action这个类的无参数方法
    ///</summary>
    public void DoReturn()
    {
        rootObj.SendMessage("OpenGameActivityUI");
        CloseManager.DoTuchClose();
    }
	///<summary>
	///关闭界面
	///</summary>
	public void Close()
	{
		DoReturn();
	}
    
    //开始战斗
    public void StartWar()
    {
        int id = cmdata.level;
        // The team size is checked only when activChipWear is positive: fewer than three robots in
        // atklist shows the overlay and stops. Otherwise the boss is built.
        if (Player.Instance.activChipWear > 0 )
        {
            Player.Instance.robotPlayer.initAtkList(0, 0);
            Player.Instance.robotPlayer.initWarHp();
            List<Robot> atklist = Player.Instance.robotPlayer.atklist;
            if (atklist.Count < 3)
            {
                UITool.OpenUI(warTishi);
                warTishi.SendMessage("startDH");
                return;
            }
        }
        CMData bossData = Player.Instance.chipsMissionList[0];

        // The list is cleared so this boss is the only one registered.
        Player.Instance.pointManage.ClearBossRobotList();


        Robot bossRobot = new Robot();
        // The boss gets playerId -1, and its id is the mission level, which also indexes
        // GameTool.qualitys below.
        bossRobot.playerId = -1;
        bossRobot.id = id;
        bossRobot.bossName = bossData.chipName;
        bossRobot.initBaseData(bossData.bossAtk, bossData.bossDef, bossData.bossHp, bossData.bossCrit,bossData.bossScale);

        // Five parts in PartsTYPE order 0 to 4: head, arm, leg, body, weapon. For example, the
        // head becomes "<chipName>_head_<quality>", and a weaponType of 1 picks
        // GameTool.weapons[0] for the weapon.
        for (int j = 0; j < 5; j++)
        {
            Parts parts = new Parts();
            //boss都是随机出的必定颜色都为白色
            parts.colorType = 0;
            switch (j)
            {
                case 0: parts.name = bossData.chipName + "_head_" + GameTool.qualitys[id]; break;
                case 1: parts.name = bossData.chipName + "_arm_" + GameTool.qualitys[id]; break;
                case 2: parts.name = bossData.chipName + "_leg_" + GameTool.qualitys[id]; break;
                case 3: parts.name = bossData.chipName + "_body_" + GameTool.qualitys[id]; break;
                case 4: parts.name = GameTool.weapons[bossData.weaponType-1] + "_weapon@" + bossData.chipName + "_" + GameTool.qualitys[id]; break;
            }
            parts.initNameList();
            bossRobot.addParts((Constant.PartsTYPE)j, parts);
        }
        bossRobot.initWeaponType();

        //添加用机器人战斗模型的方式来设定boss数据
        bossRobot.bossData = bossData.bossData;
        
        // fieldName must be a key of fieldEffectTypesDic; the fight receives
        // "<fieldName>|<fieldEffect>".
        string bossField = bossData.fieldName + "|" + Player.Instance.pointManage.fieldEffectTypesDic[bossData.fieldName].fieldEffect;

        Player.Instance.pointManage.AddBossRobot(bossRobot);

        // The mission id is stored before inFight starts the ACTIVITY_CHIP fight.
        GameState.ChipMissionId = id;
        UITool.inFight(true, bossField, GameState.FightMode.ACTIVITY_CHIP);
    }

	
	///<summary>
	///重新随机球
	///</summary>
	public void Reset()
    {
        if (Player.Instance.rmb >= resetRmb)
        {
            // Rmb is deducted locally before the reset request is sent, and the loading mask is
            // shown during the request.
            Player.Instance.addRmb(-resetRmb, "RESET_DEATHWHEEL");

            loading.SetActive(true);
            //请求协议，请求重置
            MissionMessage.INSTANCE.ChipsMissionReChioce();
        }
        else
        {
            millClick();
        }
	}
	///<summary>
	///商城
	///</summary>
	public void millClick()
    {	
		Debug.LogError("mill");
		// The shop is opened through the activity root, not directly.
		rootObj.SendMessage("OpenShopClick");
    }
	
}
