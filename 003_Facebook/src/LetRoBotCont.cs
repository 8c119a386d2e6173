/*
 * Fills the robot stats panel of the hire screen: base stats, part qualities, same-quality,
 * same-name and paired set bonuses, and up to three weapon buffs, each bonus with a button that
 * pops up a tooltip. initRobotCont stores each tooltip text in a field when a robot is shown, so
 * the click handlers only copy a stored string into a label. Every tooltip closes through
 * HindleTips, which initRobotCont calls directly and each click schedules after three seconds.
 * myStartDH and CloseLetSameBtn hide the set-bonus buttons, and OpenLetSameBtn brings them back
 * from the flags that initRobotCont sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class LetRoBotCont: MonoBehaviour {
	public List<UILabel>contList;
	public List<UILabel> addList;
	public GameObject tweenObject;
	/// <summary>
	/// Filled in Awake from child components; startDH and myStartDH play tween[0], while
	/// startFinish and startFinish1 play tween[1].
	/// </summary>
	private TweenPosition[] tween;
	public List<UISprite> qualityList;
	public GameObject headBuffBtn;
	public UISprite headBuff;
	public UILabel headBuffLabel;
	
	public GameObject sameNameBuffBtn;
	public UISprite sameNameBuff;
	public GameObject sameNameBuffTip;
	public UILabel sameNameBuffTipLabel;
	
	
	public List<GameObject> weaponBuffBtns;
	public List<UISprite> weaponBuffs;
	public List<GameObject> weaponBuffTips;
	public List<UILabel> weaponBuffTipLabels;
	/// <summary>
	/// Holds the tooltip text for weapon buffs 0 to 2, filled by initRobotCont.
	/// </summary>
	private string[] weaponBuffLabels = new string[3];
	public UISprite weaponQualitySprite;
	public UILabel weaponName;
	
	private string sameNameBuffLabel;
	private string sameQualityBuffLabel;

	public GameObject sameQualityBuffBtn;
	public UISprite sameQualityBuff;
	public UISprite sameQualityBj;
	public GameObject sameQualityBuffTip;
	public UILabel sameQualityBuffTipLabel;
	
	private Vector3[] sp = new Vector3[]{new Vector3(0,-5,0),new Vector3(0,-5,0),new Vector3(0,-5,0),new Vector3(0,-12,0)
	,new Vector3(0,-12,0)};
	
	public UILabel rightNameLabel;
	public UILabel rightQualityLabel;
	
	/// <summary>
	/// The start position that myStartDH puts tweenObject back to, so each reopening slides in from
	/// the same place.
	/// </summary>
	private Vector3 v  = new Vector3(-200,30,0);
	
	public List<SpriteWh> whlist;
	public GameObject sameTwoBuff1;
	public UISprite twoBuffSp;
	public UILabel twoNameLabel1;
	public UILabel twoBuffTipLabel;
	public GameObject twoTip;
	private string twoLabel1;
	
	public GameObject sameTwoBuff2;
	public UISprite twoBuffSp2;
	public UILabel twoNameLabel2;
	public UILabel twoBuffTipLabel2;
	public GameObject twoTip2;
	private string twoLabel2;
	
	/// <summary>
	/// initRobotCont stores these so that OpenLetSameBtn reopens only the buttons this robot has.
	/// </summary>
	private bool isSameName;
	private bool isSameQuality;
	
	void Awake ()
	{
		tween = gameObject.GetComponentsInChildren<TweenPosition>();
	}
	
	
	public void startDH(){
		TweenPosition.MyStart(tween[0],0.3f);
	}
	
	public void startFinish(){
		TweenPosition.MyStart(tween[1],-1);
	}
	
	public void startFinish1(){
		TweenPosition.MyStart(tween[1],0.3f);
	}
	
	public void myStartDH(){
		tweenObject.transform.localPosition =  v;
		TweenPosition.MyStart(tween[0],0.35f);
		
		CloseLetSameBtn();
	}

	public void initRobotCont(Robot robot)
	{
		
		UITool.setLabelText(contList[0],robot.Fraction.ToString());
		UITool.setLabelText(contList[1],robot.Atk.ToString());
		UITool.setLabelText(contList[2],robot.Def.ToString());
		UITool.setLabelText(contList[3],robot.Hp.ToString());
		
		// Crit is divided by 10 and shown as a percent, so 125 shows as 12.5%.
		float temp = robot.Crit/10f;
		
		UITool.setLabelText(contList[4],temp+"%");
		
		
		qualityList[0].gameObject.SendMessage("init",robot.getParts(Constant.PartsTYPE.HEAD));
		qualityList[1].gameObject.SendMessage("init",robot.getParts(Constant.PartsTYPE.BODY));
		qualityList[2].gameObject.SendMessage("init",robot.getParts(Constant.PartsTYPE.ARM));
		qualityList[3].gameObject.SendMessage("init",robot.getParts(Constant.PartsTYPE.LEG));
		// The weapon's quality name, lowercased, serves as the sprite name, the localization key
		// and the prefix of the tooltip key. The tooltip's <a> is replaced by sameQualityNum, so a
		// value of 3 turns <a> into 3.
		if (robot.isSameQuality()){
			string quality = robot.getParts(Constant.PartsTYPE.WEAPON).getQualityType().ToString().ToLower();
			
			sameQualityBj.spriteName= quality;
			if (sameQualityBj != null){
				sameQualityBj.SpritWH();
			}
			
			rightQualityLabel.text = Localization.instance.Get(quality);
			
			QualityData qualityData = Player.Instance.partsDadaManage.getQualityData(robot.getParts(Constant.PartsTYPE.WEAPON).getQualityType());
			int count = qualityData.sameQualityNum;
			
			string temp2 = Localization.instance.Get(quality+"qualitycontent");
			sameQualityBuffLabel = temp2.Replace("<a>",count.ToString());
			UITool.OpenUI(sameQualityBuffBtn);
			isSameQuality = true;
		}
		else{
			isSameQuality = false;
			UITool.CloseUI(sameQualityBuffBtn);
		}
		
		
		if (robot.isSameName()){
			// Reads the first team buffer, so a same-name robot must have at least one.
			int bufferId = robot.getTeamBufferList()[0].id;
			
			sameNameBuffLabel = Player.Instance.bufferDataManage.getSameNameBufferCont(bufferId);
			
			sameNameBuff.spriteName = Player.Instance.bufferDataManage.getBufferIcon(bufferId).ToString();
			
			rightNameLabel.text = Localization.instance.Get(robot.getParts(Constant.PartsTYPE.BODY).getActorName());
			
			UITool.OpenUI(sameNameBuffBtn);
			isSameName = true;
		}
		else{
			UITool.CloseUI(sameNameBuffBtn);
			isSameName  = false;
		}
		
		OpenTwoBuffBtn(robot);
		
		weaponQualitySprite.SendMessage("init",robot.getParts(Constant.PartsTYPE.WEAPON));
		weaponName.text =robot.getParts(Constant.PartsTYPE.WEAPON).getPartsName();
		
		short[] buffIds = robot.getParts(Constant.PartsTYPE.WEAPON).bufferId;
		// Resets every weapon buff icon to full alpha with its TweenAlpha off, so a fade left over
		// from the previous robot does not carry across.
		for (int i = 0; i< weaponBuffs.Count;i++){
		
			weaponBuffs[i].alpha = 1;
			TweenAlpha tempTween = weaponBuffs[i].gameObject.GetComponent<TweenAlpha>();
			tempTween.enabled = false;
		}
		
		// Each id sets its icon, stores its tooltip text and opens its button;
		// HindleMoreWeaponBuff then hides the buttons that are not used.
		for (int j = 0 ; j<buffIds.Length ; j++){
			
			weaponBuffs[j].spriteName =Player.Instance.bufferDataManage.getBufferIcon(buffIds[j]).ToString();

			weaponBuffLabels[j] = Player.Instance.bufferDataManage.getBufferCont1(robot.getParts(Constant.PartsTYPE.WEAPON),j,buffIds[j]);
			UITool.OpenUI(weaponBuffBtns[j]);
			
		}
		
		HindleMoreWeaponBuff(buffIds.Length);
		
		for (int k = 0; k<addList.Count;k++){
			UITool.CloseUI(addList[k].gameObject);
		}
		
		// Hides any tooltips still open from the previous robot.
		HindleTips();
		
		if (whlist!=null){
			for (int i =0;i<whlist.Count;i++){
				whlist[i].init();
			}
		}
	}
	
	/// <summary>
	/// Setting the scale to zero before closing makes the next iTween.ScaleTo grow the tooltip from
	/// nothing; tooltips that are already hidden are left alone.
	/// </summary>
	private void HindleTips(){
		if (sameNameBuffTip.activeSelf){
			sameNameBuffTip.transform.localScale = Vector3.zero;
			UITool.CloseUI(sameNameBuffTip);
		}
		
		foreach (GameObject go in weaponBuffTips){
			if (go.activeSelf){
				go.transform.localScale = Vector3.zero;
				
				UITool.CloseUI(go);
			}
		}
		
		if (sameQualityBuffTip.activeSelf){
			sameQualityBuffTip.transform.localScale = Vector3.zero;
			UITool.CloseUI(sameQualityBuffTip);
		}
		
		if (twoTip.activeSelf){
			twoTip.transform.localScale = Vector3.zero;
			UITool.CloseUI(twoTip);
		}
		if (twoTip2.activeSelf){
			twoTip2.transform.localScale = Vector3.zero;
			UITool.CloseUI(twoTip2);
		}
	}
	
	public void SameNameBuffClick(){
	
		
		sameNameBuffTipLabel.text = sameNameBuffLabel;
		
		HindleTips();
		
		// Cancelling the pending hide stops an earlier tooltip's timer from closing this one too
		// soon: with one click at 0 s and another at 2 s, the tooltip hides at 5 s, not at 3 s.
		CancelInvoke("HindleTips");
		UITool.OpenUI(sameNameBuffTip);
		
		// Grows the tooltip from the zero scale that HindleTips left, over 0.5 s with an
		// overshooting ease.
		iTween.ScaleTo(sameNameBuffTip, iTween.Hash("Scale",Vector3.one,"easetype", iTween.EaseType.easeOutBack,"time",0.5f,"islocal" ,true));
		Invoke("HindleTips",3);
	}
	
	public void SameQualityBuffClick(){
		sameQualityBuffTipLabel.text = sameQualityBuffLabel;
			HindleTips();
		
		// Follows the same steps as SameNameBuffClick: stored text, hide all, cancel the old
		// timer, pop up, then hide after 3 s.
		CancelInvoke("HindleTips");
		UITool.OpenUI(sameQualityBuffTip);
		
		iTween.ScaleTo(sameQualityBuffTip, iTween.Hash("Scale",Vector3.one,"easetype", iTween.EaseType.easeOutBack,"time",0.5f,"islocal" ,true));
		Invoke("HindleTips",3);
	}
	
	/// <summary>
	/// Shows the text that initRobotCont stored for buff 0; WeaponBuffClick2 and WeaponBuffClick3
	/// do the same for buffs 1 and 2.
	/// </summary>
	public void WeaponBuffClick1(){
		weaponBuffTipLabels[0].text = weaponBuffLabels[0];
	
		
		HindleTips();
		
		CancelInvoke("HindleTips");
		UITool.OpenUI(weaponBuffTips[0]);
		
		iTween.ScaleTo(weaponBuffTips[0], iTween.Hash("Scale",Vector3.one,"easetype", iTween.EaseType.easeOutBack,"time",0.5f,"islocal" ,true));
		Invoke("HindleTips",3);
	}
	
	public void WeaponBuffClick2(){
		weaponBuffTipLabels[1].text = weaponBuffLabels[1];
		HindleTips();
		
		CancelInvoke("HindleTips");
		UITool.OpenUI(weaponBuffTips[1]);
		
		iTween.ScaleTo(weaponBuffTips[1], iTween.Hash("Scale",Vector3.one,"easetype", iTween.EaseType.easeOutBack,"time",0.5f,"islocal" ,true));
		Invoke("HindleTips",3);
	}
	
	public void WeaponBuffClick3(){
		
		weaponBuffTipLabels[2].text = weaponBuffLabels[2];
		
		HindleTips();
		
		CancelInvoke("HindleTips");
		UITool.OpenUI(weaponBuffTips[2]);
		
		iTween.ScaleTo(weaponBuffTips[2], iTween.Hash("Scale",Vector3.one,"easetype", iTween.EaseType.easeOutBack,"time",0.5f,"islocal" ,true));
		Invoke("HindleTips",3);
	}
	
	void HindleMoreWeaponBuff(int count)
	{
		// Hides the buttons past count: 0 hides all three, 1 hides buttons 1 and 2, 2 hides button
		// 2, and 3 or more hides none.
		switch(count){
			case 0:
				UITool.CloseUI(weaponBuffBtns[0]);	
				UITool.CloseUI(weaponBuffBtns[1]);	
				UITool.CloseUI(weaponBuffBtns[2]);		
			break;
			
			case 1:
				UITool.CloseUI(weaponBuffBtns[1]);	
				UITool.CloseUI(weaponBuffBtns[2]);	
			break;
			
			case 2:
			UITool.CloseUI(weaponBuffBtns[2]);	
			break;
			
			default :
			break;
		}
	}

	
	/// <summary>
	/// myStartDH calls this while the panel slides in.
	/// </summary>
	public void CloseLetSameBtn(){
		UITool.CloseUI(sameNameBuffBtn);
		UITool.CloseUI(sameQualityBuffBtn);
	}

	public void OpenLetSameBtn(){
		
		if (isSameName){
			UITool.OpenUI(sameNameBuffBtn);
		}
		if (isSameQuality){
			UITool.OpenUI(sameQualityBuffBtn);
		}
	}
	
	/// <summary>
	/// The clicked object's name is the part key that Let.ShowLetQualityCont matches: head, body,
	/// arm, leg or weapon. Nothing happens if let2D is absent.
	/// </summary>
	public void QualityClick(GameObject obj)
	{
		string name =obj.name;
		if (GameObject.Find("let2D")!=null){
			GameObject go = GameObject.Find("let2D");
			go.SendMessage("ShowLetQualityCont",name);
		}
		
	}
	
	public void OpenTwoBuffBtn(Robot robot){
		// With 0 entries in getTwoBuffer() both buttons are hidden, 1 entry shows the first and 2
		// or more show both; nameL needs a name for each button shown.
		if (robot.getTwoBuffer().Count<1){
			UITool.CloseUI(sameTwoBuff1);
		}
		else{
			
			UITool.OpenUI(sameTwoBuff1);
			int bufferId =  robot.getTwoBuffer()[0].id;
			twoBuffSp.spriteName = Player.Instance.bufferDataManage.getBufferIcon(bufferId).ToString();
			twoNameLabel1.text = Localization.instance.Get(robot.nameL[0]);
			
			twoLabel1 =Player.Instance.bufferDataManage.getSameNameBufferCont(bufferId);
			
		}
		
		if (robot.getTwoBuffer().Count<2){
			UITool.CloseUI(sameTwoBuff2);
		}
		else{
			
			UITool.OpenUI(sameTwoBuff2);
			int bufferId =  robot.getTwoBuffer()[1].id;
			twoBuffSp2.spriteName = Player.Instance.bufferDataManage.getBufferIcon(bufferId).ToString();
			twoNameLabel2.text = Localization.instance.Get(robot.nameL[1]);
			
			twoLabel2 =Player.Instance.bufferDataManage.getSameNameBufferCont(bufferId);
		}
	}
	
	/// <summary>
	/// Shows the text that OpenTwoBuffBtn stored for the first entry; twoBuffClick2 does the same
	/// for the second.
	/// </summary>
	public void twoBuffClick(){
		twoBuffTipLabel.text = twoLabel1;
		
		HindleTips();
		
		CancelInvoke("HindleTips");
		UITool.OpenUI(twoTip);
		
		iTween.ScaleTo(twoTip, iTween.Hash("Scale",Vector3.one,"easetype", iTween.EaseType.easeOutBack,"time",0.5f,"islocal" ,true));
		Invoke("HindleTips",3);
	}
	
	public void twoBuffClick2(){
		twoBuffTipLabel2.text = twoLabel2;
		
		HindleTips();
		
		CancelInvoke("HindleTips");
		UITool.OpenUI(twoTip2);
		
		iTween.ScaleTo(twoTip2, iTween.Hash("Scale",Vector3.one,"easetype", iTween.EaseType.easeOutBack,"time",0.5f,"islocal" ,true));
		Invoke("HindleTips",3);
	}
}
