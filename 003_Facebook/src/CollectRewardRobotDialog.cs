/*
 * Runs the reward dialog for a collectable robot. The manager opens it either for a single part or
 * for the whole robot. The part view has a claim button whose look follows the slot's state. Both
 * views go through InitCommonStatus, which hides the main UI and registers CloseDialog with
 * CloseManager. Claiming sends a request. GetRewarded then switches to the reward panel, marks the
 * part type as collected, reads the granted part from the response and adds it to the player's
 * parts.
 */
using UnityEngine;

public class CollectRewardRobotDialog : MonoBehaviour {
	public GameObject mainUi;
	public GameObject normalPanel;
	public GameObject rewardPanel;
	public GameObject parts3D;
	public GameObject robot3D;
	public UILabel titleText;
	public UILabel topText;
	public UILabel bufferText;
	public UILabel otherText;
	public PartsSkinCreator partsCreator;
	public GameObject spiderGo;
	public GameAvatarActor robotAvatarPrefab;
	private GameAvatarActor robotAvatar;
	public UIButton button;
	public UISprite buttonBack;
	public UILabel buttonText;
	private Parts parts;
	//reward
	public UILabel rewardTitleText;
	public PartsSkinCreator rewardPartsCreator;

	private IconCont iconCont;
	//loading
	private GameObject partsLoading;
	public GameObject partsLoadingPanel;
	private CollectRewardRobotButton iconButton;
	public Illustration illustrationUI;
	/// <summary>
	/// The loading overlay and the detail panel are each created once under their parents and start
	/// hidden.
	/// </summary>
	void Start () {
		GameObject partsLoadingObj = Resources.Load("UI/prefab/partstLoading",typeof(GameObject)) as GameObject;
		partsLoading = NGUITools.AddChild(partsLoadingPanel,partsLoadingObj);
		partsLoadingObj = null;
		partsLoadingObj =  Resources.Load("UI/prefab/eggWar/tIconCont", typeof(GameObject)) as GameObject; 
		iconCont = NGUITools.AddChild(gameObject,partsLoadingObj).GetComponent<IconCont>();
		iconCont.gameObject.SetActive(false);
		partsLoadingObj = null;
		partsLoadingPanel.SetActive(false);
	}
	void CloseDialog(){
		gameObject.SetActive(false);
		mainUi.SetActive(true);
	}
	void Update () {
	
	}
	public void OpenPartsDialog(Parts parts,float rate,CollectRewardRobotButton button,string actorName){
		this.parts = parts;
		iconButton = button;
		Debug.LogError(button.state);
		string partsName = parts.getPartsName();
		// rate is a fraction, so multiplying by 100 and rounding up gives the shown percent. For
		// example, 0.5 becomes 50 and then "50%".
		int roundRate =  Mathf.CeilToInt(rate * 10000 / 100);
		string topTxt = string.Format(Localization.Localize("spiderTop1"),roundRate.ToString() + "%");
		InitCommonStatus(actorName,partsName,topTxt);
		parts3D.SetActive(true);
		spiderGo.SetActive(true);
		partsCreator.CreateSkin(parts,"NGUI",Player.Instance.iconTrans);
		this.button.gameObject.SetActive(true);
		// CAN_NOT_GET leaves the button visible but disables it. GETED hides it because the part
		// is already claimed.
		switch(button.state){
			case CollectRewardRobotButton.ButtonState.CAN_NOT_GET:
				buttonBack.spriteName  = "constant15";
				buttonBack.width  = 150;
				buttonBack.height = 60;
				buttonText.text =Localization.Localize("spiderButton1");
				this.button.enabled = false;
				break;
			case CollectRewardRobotButton.ButtonState.CAN_GET_REWARD:
				buttonBack.spriteName  = "constant13";
				buttonBack.width  = 165;
				buttonBack.height = 70;
				buttonText.text = Localization.Localize("spiderButton2");
				this.button.enabled = true;
				break;
			case CollectRewardRobotButton.ButtonState.GETED:
				this.button.gameObject.SetActive(false);
				break;
		}
	}
	public void OpenRobotDialog(Parts[] partsList,string actorName){
		string titleTxt = Localization.Localize(partsList[0].getActorQuality())+Localization.Localize(actorName);
		string topTxt = string.Format(Localization.Localize("spiderTop2"));
		InitCommonStatus(actorName,titleTxt,topTxt);
		robot3D.SetActive(true);
		spiderGo.SetActive(false);
		// The single-part skin is removed so that only the robot model remains.
		partsCreator.delete();
		// The avatar's parts are built only on the first opening. Later openings just reactivate
		// it, even if partsList differs.
		if(robotAvatar != null){
			robotAvatar.gameObject.SetActive(true);
		}else{
			robotAvatarPrefab.CreateActorParts(partsList);
			robotAvatar = robotAvatarPrefab;
		}
		button.gameObject.SetActive(false);
	}
	public void InitCommonStatus(string actorName,string titleText,string topText){
		mainUi.SetActive(false);
		normalPanel.SetActive(true);
		rewardPanel.SetActive(false);
		this.titleText.text = titleText;
		this.topText.text = topText;
		Buffer sameNameBuffer = Player.Instance.bufferDataManage.getSameNameBuffer(actorName);
		int bufferId = sameNameBuffer.id;
		string bufferTxt = Player.Instance.bufferDataManage.getSameNameBufferCont(bufferId);
		bufferText.text = bufferTxt;
		parts3D.SetActive(false);
		robot3D.SetActive(false);
		
		// Registering CloseDialog lets CloseManager.DoClose, called from the close button, hide
		// the dialog and bring back mainUi. Each opening pushes one event.
		CloseManager.PushEvent(new CloseManager.BackEvent(new CloseManager.BackEvent.BackEventHandler(CloseDialog)));
	}
	public void GetRewardClick(){
		// The loading overlay stays visible until GetRewarded turns it off.
		partsLoadingPanel.SetActive(true);
		HomeMessage.INSTANCE.SendCollectRobotReward((int)parts.type,this);
	}
	public void GetRewarded(IGameInput input){
		partsLoadingPanel.SetActive(false);
		normalPanel.SetActive(false);
		rewardPanel.SetActive(true);
		rewardTitleText.text = Localization.Localize("rewardTitle") + parts.getPartsName();
		rewardPartsCreator.CreateSkin(parts,"NGUI",Player.Instance.iconTrans);
		// Sets the bit for this part type. For example, type 2 sets 1 << 2 = 4, and the manager's
		// CountState then reads that type as GETED.
		IllustrationsManager.instance.getedIds |= (byte)(1 << (parts.getTypeToInt()));
		iconButton.ChangeState(CollectRewardRobotButton.ButtonState.GETED);
		// The response is read in a fixed order: game id, quality, attribute count, then that many
		// ints. If the count is 0 or less, attNum stays null.
		long gameId = input.GetLong();
		int quality = input.GetInt();
		int attLen = input.GetInt();
		int[] attNum=null;
		if (attLen > 0)
		{
			attNum = new int[attLen];
			for (int i = 0; i < attLen; i++)
			{
				attNum[i] = input.GetInt();
			}
		}
		// parts is replaced by the newly granted part, so a later DetailsClick shows it with its
		// quality and attributes.
		parts = Player.Instance.partsDadaManage.addPartsGame1(((int)parts.type),quality,1,0,attNum);
		parts.gameId = gameId;
		Player.Instance.partsPlayer.addMyParts(parts);
		illustrationUI.ClickItem(0);
	}
	public void DetailsClick(){
		iconCont.gameObject.SetActive(true);
		iconCont.initPartsCont(parts);
		iconCont.startDh();
	}
	public void CloseButtonClick(){
		CloseManager.DoClose();
	}
}
