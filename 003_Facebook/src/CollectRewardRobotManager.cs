/*
 * Builds one part per reward button from the collect robot's data. It works out each button's
 * state from the collected bits and the collection rate. It then opens the shared dialog for one
 * part or for the whole robot.
 */
using UnityEngine;

public class CollectRewardRobotManager : MonoBehaviour {
	public CollectRewardRobotButton[] buttons;
	private Parts[] parts;
	private float[] rates;
	public CollectRewardRobotDialog rewardRobotDialog;
	string actorName;
	void Awake () {
		rewardRobotDialog.gameObject.SetActive(false);
	}
	
	void Update () {
	
	}
	public void Init(){
		rates = new float[IllustrationsManager.instance.collectRewardRobotRates.Length];
		for(int i=0;i<rates.Length;i++){
			// Stored rates are percents. Dividing by 100 turns them into fractions that can be
			// compared with collectRate, so 30 becomes 0.3, while the buttons still show the raw
			// 30.
			rates[i] = ((float)IllustrationsManager.instance.collectRewardRobotRates[i])/100;
		}
		parts = new Parts[buttons.Length];
		for(int i=0;i<parts.Length;i++){
			parts[i] = new Parts();
			parts[i].name = Player.Instance.partsDadaManage.GetPartData(i,IllustrationsManager.instance.collectRewardRobotId).name;
			parts[i].initNameList();
			// The button index, the part type and the collected bit all use the same value i.
			parts[i].type = (Constant.PartsTYPE)i;
			buttons[i].Init(CountState(i),parts[i],this,i,IllustrationsManager.instance.collectRewardRobotRates[i]);
		}
		actorName = parts[0].getActorName();
	}
	private CollectRewardRobotButton.ButtonState CountState(int type){
		// The collected bit is checked before the rate, so a claimed part never shows as claimable
		// again.
		if(((IllustrationsManager.instance.getedIds >> type)&1)>0){
			return CollectRewardRobotButton.ButtonState.GETED;
		}
		if(IllustrationsManager.instance.collectRate >= rates[type]){
			return CollectRewardRobotButton.ButtonState.CAN_GET_REWARD;
		}
		return CollectRewardRobotButton.ButtonState.CAN_NOT_GET;
	}
	public void ButtonClick(int id){
		index = id;
		rewardRobotDialog.gameObject.SetActive(true);
		rewardRobotDialog.OpenPartsDialog(parts[id],rates[id],buttons[id],actorName);
	}
	public void OpenRobotDialog(){
		rewardRobotDialog.gameObject.SetActive(true);
		rewardRobotDialog.OpenRobotDialog(parts,actorName);
	}
	int index;
}
