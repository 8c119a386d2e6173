/*
 * Shows the selected robot's union energy panel and lets the player spend union money and exp to
 * raise that energy by 5%, capped at 100. init fills every label from Player.Instance and is
 * re-run after each charge to refresh the panel. okLogic checks the union-war gate and resources,
 * then updates the robot, calls init and sends the result. After the charge, a dial tween plays
 * and a rank tip opens, which Update hides about 1.5 seconds later. The shared robot field r is
 * set only by init, so init must run before okLogic.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using System.Linq;

public class EnergyUI : MonoBehaviour
{
    /**金币数量*/
    public UILabel moneyNum;
    /**经验数量*/
    public UILabel expNum;
    /**机器人ID*/
    public UILabel robotIDLabel;
    /**属性*/
    public UILabel currentLabel;
    /**部队数*/
    public UILabel fraNum;
    /**攻击力*/
    public UILabel atkNum;
    /**生命值*/
    public UILabel hpNum;
    /**需要的金币数*/
    public UILabel needMoneyLabel;
    /**需要的经验数*/
    public UILabel needExpLabel;
    /**充能按钮*/
    public GameObject okButton;
    /**经验块*/
    public GameObject exp;
    /**经验块图片*/
    public UISprite expSprite;
    /**提示显示提示*/
    public GameObject tishiObj;
    /**部队提示*/
    public UILabel fraTishi;        

    /// <summary>
    /// Found by name in Start, so nextRobot only works after Start has run.
    /// </summary>
    private GameObject logic;   //逻辑
    private Robot r;    //当前机器人
    private TweenRotation tr;   //经验旋转
    /// <summary>
    /// Fraction saved just before initData(2) recomputes it, so the tip can show the before and
    /// after values.
    /// </summary>
    private int oldfra; //原始部队数
    private float endTime; //结束时间

    /// <summary>
    /// Dial rotations for energy levels 0, 5, …, 100: 21 entries indexed by unionEnergy / 5.
    /// </summary>
    private Vector3[] elist = new Vector3[] {
        new Vector3(0,0,40),
        new Vector3(0,0,30),
        new Vector3(0,0,23),
        new Vector3(0,0,15),
        new Vector3(0,0,7),
        new Vector3(0,0,-2),
        new Vector3(0,0,-10),
        new Vector3(0,0,-20),
        new Vector3(0,0,-29),
        new Vector3(0,0,-38),
        new Vector3(0,0,-48),
        new Vector3(0,0,-58),
        new Vector3(0,0,-66),
        new Vector3(0,0,-77),
        new Vector3(0,0,-85),
        new Vector3(0,0,-94),
        new Vector3(0,0,-103),
        new Vector3(0,0,-113),
        new Vector3(0,0,-122),
        new Vector3(0,0,-131),
        new Vector3(0,0,-139)
    };

    /// <summary>
    /// Fill amounts paired index for index with elist. For example, energy 45 maps to index 9,
    /// which is 0.225.
    /// </summary>
    private float[] fillList = new float[] {
        0f,
        0.03f,
        0.043f,
        0.075f,
        0.095f,
        0.125f,
        0.145f,
        0.175f,
        0.195f,
        0.225f,
        0.25f,
        0.278f,
        0.3f,
        0.33f,
        0.35f,
        0.375f,
        0.4f,
        0.425f,
        0.45f,
        0.475f,
        0.5f
    };
      
    void Start() {
        logic = GameObject.Find("Logic");
    }

    public void init() {
        r = Player.Instance.robotPlayer.selectRobot;

        moneyNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.money);
        expNum.text = UITool.getLongToString(Player.Instance.myunion.myUnion.exp);        
        // Shows the robot id counted from one, so id 0 appears as No.1.
        robotIDLabel.text = "No." + (r.id+1) + Localization.instance.Get("robotsstore");
        currentLabel.text = Localization.instance.Get("guildtips28").Replace("<a>", r.unionEnergy.ToString());
        if (r.unionEnergy < 100)
        {
            // Previews the level after one charge. For example, 40 shows (-->45%).
            currentLabel.text = currentLabel.text.Replace("<b>", "(-->" + (r.unionEnergy + 5) + "%)");
        }
        else
        {
            currentLabel.text = currentLabel.text.Replace("<b>", string.Empty);
        }
        // At full energy, or when the war manager forbids charging, the panel shows the current
        // stats and hides the charge button.
        if (r.unionEnergy >= 100 || !GameUnionWarManager.instance.CanRobotChargePower)
        {
            fraNum.text = r.Fraction.ToString();
            atkNum.text = r.Atk.ToString();
            hpNum.text = r.Hp.ToString();
            UITool.CloseUI(okButton);
        }
        else
        {
            // Each stat shows its current value followed by the text from getNextEnergyData for
            // stat index 0, 1 or 2.
            fraNum.text = r.Fraction + r.getNextEnergyData(0);
            atkNum.text = r.Atk + r.getNextEnergyData(1);
            hpNum.text = r.Hp + r.getNextEnergyData(2);
            UITool.OpenUI(okButton);
            needMoneyLabel.text = UITool.getLongToString(r.getEnergyMoney());
            needExpLabel.text = UITool.getLongToString(r.getEnergyExp());
            // Red marks a cost the union cannot pay. Black means it is affordable.
            if (Player.Instance.myunion.myUnion.money >= r.getEnergyMoney())
            {
                needMoneyLabel.color = Color.black;
            }
            else
            {
                needMoneyLabel.color = Color.red;
            }
            if (Player.Instance.myunion.myUnion.exp >= r.getEnergyExp())
            {
                needExpLabel.color = Color.black;
            }
            else
            {
                needExpLabel.color = Color.red;
            }
        }        
        r = Player.Instance.robotPlayer.selectRobot;
        // Integer division maps a level that is not a multiple of 5 down to the step below it. For
        // example, 42 uses index 8.
        exp.transform.localEulerAngles = elist[r.unionEnergy / 5];        
        expSprite.fillAmount = fillList[r.unionEnergy / 5];
        tr = exp.GetComponent<TweenRotation>();
		GameObject topMenu = UnityEngine.GameObject.Find("TopMenu(Clone)");
        if (topMenu != null) {
            topMenu.GetComponent<TopMenu>().initMoneyNum(1);
		}
    }

    //按了切换按扭
    public void nextRobot()
    {
        logic.SendMessage("next");
    }

    //按了充能
    public void okLogic() {
        // isAddWar(true) can block the charge outright before any resources are checked.
        if (!Player.Instance.myunion.isAddWar(true))
        {
            return;
        }
        if (Player.Instance.myunion.myUnion.money >= r.getEnergyMoney() && Player.Instance.myunion.myUnion.exp >= r.getEnergyExp())
        {
            Player.Instance.myunion.myUnion.addMoney(-r.getEnergyMoney());
            Player.Instance.myunion.myUnion.addExp(-r.getEnergyExp());
            // The cost is paid before the clamp, so a charge at 100 still costs money and exp.
            r.unionEnergy += 5;
            if (r.unionEnergy > 100)
            {
                r.unionEnergy = 100;
            }
            oldfra = r.Fraction;
            // init runs after initData(2) so the labels and the dial show the new values.
            r.initData(2);            
            init();
            UnionMessage.INSTANCE.sendEnergy(r);
            if (tr != null)
            {
                // The dial is snapped back one step and then tweened forward. For example, 40
                // becomes 45, which animates elist[8] to elist[9].
                exp.transform.localEulerAngles = elist[r.unionEnergy / 5 - 1];                
                tr.from = elist[r.unionEnergy / 5 - 1];
                tr.to = elist[r.unionEnergy / 5];
                TweenRotation.MyStart(tr, -1f);                
            }
            tishiOpen();
        }
        else if (Player.Instance.myunion.myUnion.money < r.getEnergyMoney())
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noMoney"));
        }
        else
        {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("noExp1"));
        }
    }


    /**打开提示*/
    public void tishiOpen()
    {
        UITool.OpenUI(tishiObj);        
        fraTishi.text = Localization.instance.Get("UnionWarTotalRank") + "  " + oldfra + " --> [12f442]" + r.Fraction;
        // Update compares against this time every frame to close the tip.
        endTime = UnityEngine.Time.time + 1.5f; //1.5秒后消失
        TweenScale.MyStart(tishiObj.GetComponent<TweenScale>(), -1f);
    }

    /**定时关闭提示*/
    void Update()
    {
        // Checks the clock only while the tip is visible, so a closed tip costs nothing.
        if (NGUITools.GetActive(tishiObj))
        {
            if (UnityEngine.Time.time >= endTime)
            {
                UITool.CloseUI(tishiObj);
            }
        }
    }
}
