/*
 * Manages the panel that lists the player's bergs. It builds one button per berg under the grid,
 * or refreshes the buttons it already has. It also equips a chosen berg into the slot the panel
 * was opened for, and runs the upgrade flow, including a dialog that pays a gold shortfall in rmb.
 * open stores the slot index, rebuilds the list and pushes a back-key handler; each item button
 * then calls ClickToRobot or bergUpdate back here. isRmb, useRmb and tempBerg carry state from the
 * dialog opened in bergUpdate to rmbOk, which re-enters bergUpdate.
 */
using UnityEngine;
using System.Collections.Generic;
public class BergPakage : MonoBehaviour
{
    private BergUI bergUI;
    public GameObject grid;
    public GameObject bregButton;

    /// <summary>
    /// Keyed by berg id so repeated initCont calls reuse existing buttons instead of adding
    /// duplicates; entries are destroyed and removed when a berg is used up or fused away.
    /// </summary>
    private Dictionary<int, GameObject> bergObjectMap = new Dictionary<int,GameObject> ();
    private List<Berg> bergList;

    //点击返回的whichBerg
    private int index;
    void Start()
    {
       
    }
    public int getIndex()
    {
        return index;
    }
    public void initCont()
    {
        // The template is opened before cloning and closed again after the loop, so copies come
        // from an opened template while the template itself ends hidden.
        UITool.OpenUI(bregButton);
        bergUI = GameObject.Find("BergUI").GetComponent<BergUI>();
        bergList = Player.Instance.bergGame.getBergList();

        for (int i = 0; i < bergList.Count; i++)
        {

            try
            {
                if (!bergObjectMap.ContainsKey(bergList[i].id))
                {
                    GameObject btobj = NGUITools.AddChild(grid, bregButton);
                    btobj.name = bergList[i].getName();
                    btobj.SendMessage("initStart", bergList[i]);
                    bergObjectMap.Add(bergList[i].id, btobj);
                }
                else
                {
                    // An id already in the map only gets its button re-initialised with the
                    // current berg data.
                    bergObjectMap[bergList[i].id].SendMessage("initStart", bergList[i]);
                }
            }
            catch (System.Exception)
            {
                // A failure for one berg is logged and the loop carries on with the next one.
                Debug.LogError("errorerrorerrorerrorerrorerror");
            }
        }
        UITool.CloseUI(bregButton);
        // Buttons may have been added, so the table is told to lay itself out again.
        grid.GetComponent<UITable>().repositionNow = true;
    }
    //back键userDefine
    public void open(int myDex)
    {
        // The slot number passed by the caller; ClickToRobot equips into this slot and refreshes
        // that slot's button.
        index = myDex;
        initCont();
        CloseManager.BackEvent cancelAction = new CloseManager.BackEvent(cancelClick);
        CloseManager.PushEvent(cancelAction);
    }
    public void cancelClick()
    {
        UITool.CloseUI(gameObject);
    }
	public void cancelLogic(){
		cancelClick();
		CloseManager.DoTuchClose();
	}
    public void ClickToRobot(Berg berg)
    {
        Robot robot = Player.Instance.robotPlayer.selectRobot;
		// A zero result from bergToRobot shows a tip and returns before any list or server change.
		if (robot.bergToRobot(index, berg) == 0) {
            TipsLogic.getTipsLogic().addTips(Localization.instance.Get("berg3"));
			return;
		}
		// When no copies remain, the button is destroyed and the berg is dropped from both the map
		// and bergList; otherwise the button just shows the new count.
		if (berg.num <= 0)
		{
            Destroy(bergObjectMap[berg.id]);
			bergObjectMap.Remove(berg.id);
			for (int i = 0;i<bergList.Count;i++){
				if(bergList[i].id == berg.id){
					bergList.Remove(bergList[i]);
					break;
				}
			}
			grid.GetComponent<UITable>().repositionNow = true;
		}
		else
		{
			bergObjectMap[berg.id].SendMessage("initStart", berg);
		}
        // Crit is read before initData(0) recomputes the robot, so BergUI can animate crit from
        // the old value to the new one.
        int startCrit = Player.Instance.robotPlayer.selectRobot.Crit;
		Player.Instance.robotPlayer.selectRobot.initData(0);
		bergUI.initRobotLabelDh(startCrit);
		bergUI.BergButtonList[index].SendMessage("init");
		cancelLogic();
		BergMessage.INSTANCE.sendToRobot(index, berg.id);
    }
    //升级
	public void bergUpdate(Berg berg){
		// Proceeds when gold covers fuseMoney, or when rmbOk has set isRmb after the rmb check
		// passed.
		if (Player.Instance.money >= berg.fuseMoney || isRmb)
		{
			// Only when the count equals fuseNum is the button removed; the initCont call after
			// fush then rebuilds from the current list.
			if (berg.num == berg.fuseNum)
			{
                Destroy(bergObjectMap[berg.id]);
				bergObjectMap.Remove(berg.id);
				
			}
			//player数据处理
			if (isRmb)
			{
			    // Rmb is deducted once and the flag is cleared, so the next upgrade needs gold or
			    // a new confirmation.
			    Player.Instance.addRmb(-useRmb, "BERG_UPGRADE");
				isRmb = false;
			}
			Player.Instance.bergGame.fush(berg.id);
			initCont();
			BergMessage.INSTANCE.sendBergUpdate(berg.id);
			// The reward shown is for the berg whose id is one above the upgraded one.
			GiftRewardManager.GetInstance(GameObject.Find("UI")).initOneBergReward(Player.Instance.bergGame.getBerg(berg.id+1), 1);
		}
		else
		{
			//UI处理
			UITool.OpenUI(rmbUI);
			tempBerg = berg;
			rmbTishiMoneyLabel.text = (berg.fuseMoney-Player.Instance.money).ToString();
			// Integer division of the gold shortfall by the exchange rate, raised to at least 1.
			// For example, fuseMoney 1000, money 250 and rate 100 give 750 / 100 = 7.
			useRmb  = (berg.fuseMoney - (int)Player.Instance.money) / Player.Instance.pointManage.getMoneyToRmb();
			if(useRmb<1){
				useRmb=1;
			}
			rmbTishirmbLabel.text = useRmb.ToString();
			// Red marks that rmb is short; rmbOk then opens the shop instead of upgrading.
			if(Player.Instance.rmb>=useRmb){
				rmbTishirmbLabel.color = Color.white;
			}else{
				rmbTishirmbLabel.color = Color.red;
			}
			TweenScale ts = rmbUI.GetComponent<TweenScale>();
			TweenScale.MyStart(ts,-1);
			CloseManager.BackEvent cancelAction = new CloseManager.BackEvent(cancelClickBackKey);
			CloseManager.PushEvent(cancelAction);
		}
	}
	public void cancelClickBackKey(){
		UITool.CloseUI(rmbUI);
	}
	public void rmbTishiCancel(){
		cancelClickBackKey();
		CloseManager.DoTuchClose();
	}
	public void rmbOk()
	{
		// Rechecks rmb, then re-enters bergUpdate with the berg stored in tempBerg and isRmb set,
		// so the paying branch runs.
		if (Player.Instance.rmb >= useRmb)
		{
			UITool.CloseUI(rmbUI);
			CloseManager.DoTuchClose();
			isRmb = true;
			bergUpdate(tempBerg);
		}else
		{
			bergUI.openShop();
		}
	}
    //按钮
    public GameObject rmbUI;
    public UILabel rmbTishiMoneyLabel;
    public UILabel rmbTishirmbLabel;
    private Berg tempBerg;
	public UILabel rmbLabel;
	public UILabel moneyLabel;
	bool isRmb = false;
	int useRmb = 0;
    /// <summary>
    /// Both currency labels are rewritten every frame from Player.
    /// </summary>
    void Update()
    {
		rmbLabel.text = UITool.getLongToString(Player.Instance.rmb);
		moneyLabel.text = UITool.getLongToString(Player.Instance.money);
    }
}
