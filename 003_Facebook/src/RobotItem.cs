/*
 * Handles one entry in the collection list. SetItem fills in the labels from a robot, and clicking
 * marks it as the single selected entry through the static onlyBack, then asks the Illustration
 * screen to show it. The entry's red dot also drives the screen's check-button dot.
 */
using UnityEngine;

public class RobotItem :MonoBehaviour{
	public Illustration instance;
	public int id;
	public string robotName;
	public UILabel numLabel;//No.0-add new state
	public UILabel nameLabel;
	public UILabel rateLabel;
	public GameObject normal;
	public GameObject selected;
	public static RobotItem onlyBack;
	public UISprite redPoint;
	IllustrationsManager.IllustrationsRobot robot;

	public void SetItem(int id,IllustrationsManager.IllustrationsRobot r,Transform parent){
		robot = r;
		setSelected(false);
		this.id = id;
		robotName=robot.name;
		// Id 0 is the collect-reward entry. It gets a yellow localized label and no rate, since
		// its robot record has no part masks.
		if(id == 0){
			numLabel.text = Localization.instance.Get("illreward");
			numLabel.color = new Color(252f/255f,1,4f/255f);
		}else{
			numLabel.text = "No."+id;
			numLabel.color = Color.white;
		}
		nameLabel.text = Localization.Localize(robotName);
		if(id > 0){
			
			// The rate is a rounded whole percentage. For example, 0.36 gives "36%".
			rateLabel.text = (Mathf.RoundToInt(robot.collectRate*100))+"%";
			
		}else{
			rateLabel.gameObject.SetActive(false);
		}
		gameObject.transform.parent = parent;
		gameObject.transform.localScale = Vector3.one;
		
		CheckRedPoint();
	}
	
	
	/// <summary>
	/// Shows the dot when any of the eleven bonuses is earned but unclaimed. Entry 0 never shows
	/// one.
	/// </summary>
	public void CheckRedPoint(){
		redPoint.gameObject.SetActive(false);
		if(id<=0)return;
		for(int i=0;i<11;i++){
			if(!robot.GetedBonus(i) && robot.HasBouns(i)){
				redPoint.gameObject.SetActive(true);
				return;
			}
		}
	}
	
	public void ClickItem(){

		// The previous selection is cleared first, so only one entry is highlighted.
		if(onlyBack!=null)
		onlyBack.setSelected(false);
		setSelected(true);
		onlyBack=this;
		instance.ClickItem(id);
		// Runs after the screen update so the check button's dot matches this entry's dot.
		SetCheckBtnRedPoint();
	}
	
	private void SetCheckBtnRedPoint()
	{
		if(redPoint.gameObject.activeSelf)
		{
			instance.SetCheckRedPoint(true);
		}
		else
		{
			instance.SetCheckRedPoint(false);
		}
	}

	public void setSelected(bool s){
		if(s){
			selected.SetActive(true);
			normal.SetActive(false);
		}else{
			selected.SetActive(false);
			normal.SetActive(true);
		}
	}
}
