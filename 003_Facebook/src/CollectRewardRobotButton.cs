/*
 * Shows one part reward slot. Init draws the part's icon rotated 90 degrees, shows the integer
 * rate as a percentage and applies the slot state. A click passes the slot's id back to the
 * manager, which opens the reward dialog.
 */
using UnityEngine;
public class CollectRewardRobotButton : MonoBehaviour {
	public UILabel percentum;
	public UISprite backFrame;
	public UISprite light;
 	public PartsSkinCreator partsParent;
	private CollectRewardRobotManager manager;
	private int id;
	public enum ButtonState{CAN_NOT_GET,CAN_GET_REWARD,GETED};
 	public ButtonState state;
	void Start () {
	
	}
	
	void Update () {
	
	}
	public void Init(ButtonState state,Parts parts,CollectRewardRobotManager manager,int id,int rate){
		this.manager = manager;
		this.id = id;
		IconTrans trans = Player.Instance.iconTrans;
		partsParent.CreateSkin(parts,"NGUI",trans);
		partsParent.transform.localEulerAngles = new Vector3(0,0,90);
		percentum.text = rate.ToString() + "%";
		ChangeState(state);
	}
	/// <summary>
	/// Each state sets the frame sprite and the glow. GETED hides the whole frame instead, so the
	/// frame is switched back on first to undo an earlier GETED.
	/// </summary>
	public void ChangeState(ButtonState state){
		backFrame.gameObject.SetActive(true);
		this.state = state;
		switch(state){
			case ButtonState.CAN_NOT_GET:
				backFrame.spriteName = "7_1";
				light.gameObject.SetActive(false);
				break;
			case ButtonState.CAN_GET_REWARD:
				backFrame.spriteName = "7";
				light.gameObject.SetActive(true);
				break;
			case ButtonState.GETED:
				backFrame.gameObject.SetActive(false);
				break;
		}
	}
	public void ButtonClick(){
		manager.ButtonClick(id);
	}
}
