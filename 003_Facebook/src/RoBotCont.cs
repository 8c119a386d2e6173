/*
 * Shows a robot's stats panel. initRobotCont fills five stat labels, four part quality sprites,
 * the same-quality, same-name and two-buff buttons, and the weapon with up to three buff icons,
 * then closes every tip. Each buff click copies a string cached during initRobotCont into its tip
 * label, closes the other tips, scales the tip in and schedules HindleTips after 3 seconds.
 * CheckSame sends sameBall objects from the part slots to a buff button, and BallEnd reopens that
 * button. The TweenPosition components collected in Awake drive the panel's start and finish
 * moves.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoBotCont : MonoBehaviour {
	public List<UILabel> contList;//labelText--fraction,Atk,Def,Hp,Crit
	public List<UILabel> addList;//labelText--add,add,add,add,%add

	public GameObject tweenObject;
	/// <summary>
	/// startDH and myStartDH play index 0, and startFinish and startFinish1 play index 1, so at
	/// least two TweenPosition children are needed.
	/// </summary>
	private TweenPosition[] tween;

	public List<UISprite> qualityList;//head,body,arm,leg, parts in the robot

	public GameObject sameNameBuffBtn;
	public UISprite sameNameBuff;//sameName buffer
	public GameObject sameNameBuffTip;
	public UILabel sameNameBuffTipLabel;

	public List<GameObject> weaponBuffBtns;
	public List<UISprite> weaponBuffs;//weaponQuality buffer
	public List<GameObject> weaponBuffTips;
	public List<UILabel> weaponBuffTipLabels;
	public UISprite weaponQualitySprite;
	public UILabel weaponName;
	private string sameNameBuffLabel;
	private string sameQualityBuffLabel;
	/// <summary>
	/// Three slots that line up with weaponBuffs and weaponBuffBtns. A weapon with more than three
	/// buff ids would index past them.
	/// </summary>
	private string[] weaponBuffLabels = new string[3];//weaponQurlity buffer


	public GameObject sameQualityBuffBtn;
	public UISprite sameQualityBj;
	public GameObject sameQualityBuffTip;
	public UILabel sameQualityBuffTipLabel;

	public GameObject levelQuality;//rarity buffer object which has child parent
	public GameObject sameQualityBuffParent;
	public GameObject sameNameBuffParent;

	public GameObject namePartical;
	public GameObject qualityPartical;

	/// <summary>
	/// Set by CheckSame and cleared by the first BallEnd that sees them, so only the first ball to
	/// arrive reopens the buttons.
	/// </summary>
	private bool isSameName=false;
	private bool isSameQuality=false;

	public UILabel rightNameLabel;
	public UILabel rightQualityLabel;//same rarity

	public GameObject weaponObject;

	public GameObject dataObject;
	public GameObject tishiLabel;
	public GameObject buffer;

	public GameObject box;
	// for ball anim to cell quality

	public UISprite sameQBj;
	public UISprite sameQBj1;
	public UISprite sameQBj2;

	private string twoLabel1;
	private string twoLabel2;
	private string weaponStr;

	public GameObject sameTwoBuff1;
	public UISprite twoBuffSp;
	public UILabel twoNameLabel1;
	public UILabel twoBuffTipLabel;
	public GameObject twoTip;

	public GameObject sameTwoBuff2;
	public UISprite twoBuffSp2;
	public UILabel twoNameLabel2;
	public UILabel twoBuffTipLabel2;
	public GameObject twoTip2;

	public GameObject offset;

	/// <summary>
	/// Start position that myStartDH restores before replaying the tween.
	/// </summary>
	private Vector3 v=new Vector3(-200f,30f,0);
	void Awake(){
		tween=gameObject.GetComponentsInChildren<TweenPosition>();

	}

	public void startDH(){
		TweenPosition.MyStart(tween[0],0.3f);
	}

	public void startFinish(){
		// Plays the exit tween and also closes the four buff buttons, which startFinish1 leaves
		// open.
		TweenPosition.MyStart(tween[1],-1);
		CloseSameBtn();
	}
	public void startFinish1(){
		TweenPosition.MyStart(tween[1],0.3f);
	}

	public void myStartDH(){
		// The position is reset first, so each replay begins from v rather than from where the
		// last tween stopped.
		tweenObject.transform.localPosition=v;
		TweenPosition.MyStart(tween[0],0.35f);
	}

	//refresh the player's robot
	public void initRobotCont(Robot robot){
		// In union mode the stats block and buffer are hidden. tishiLabel then shows "union100"
		// with "<a>" replaced by unionEnergy.
		if(Logic.isUnion==1){
			UITool.CloseUI(dataObject);
			UITool.CloseUI(buffer);
			UITool.OpenUI(weaponName.gameObject);
			if(tishiLabel!=null){
				UITool.OpenUI(tishiLabel);
				tishiLabel.GetComponent<UILabel>().text=Localization.instance.Get("union100").Replace("<a>",robot.unionEnergy.ToString());
			}
		}else{
		
		}
		UITool.setLabelText(contList[0],robot.Fraction.ToString());
		UITool.setLabelText(contList[1],robot.Atk.ToString());
		UITool.setLabelText(contList[2],robot.Def.ToString());
		UITool.setLabelText(contList[3],robot.Hp.ToString());
		
		// Crit is kept in tenths of a percent: 125 becomes 12.5 and shows as "12.5%".
		float crit=robot.Crit/10.0f;
		UITool.setLabelText(contList[4],crit+"%");
		
		// Slots 0 to 3 hold head, body, arm and leg. An empty part hides its slot, and any other
		// part opens the slot and is sent to init.
		if(robot.isEmptyParts(Constant.PartsTYPE.HEAD)){
			UITool.CloseUI(qualityList[0].gameObject);
		}else{
			UITool.OpenUI(qualityList[0].gameObject);
			qualityList[0].SendMessage("init",robot.getParts(Constant.PartsTYPE.HEAD));

		}

		if(robot.isEmptyParts(Constant.PartsTYPE.BODY)){
			UITool.CloseUI(qualityList[1].gameObject);
		}else{
			UITool.OpenUI(qualityList[1].gameObject);
			qualityList[1].SendMessage("init",robot.getParts(Constant.PartsTYPE.BODY));
			
		}
		if(robot.isEmptyParts(Constant.PartsTYPE.ARM)){
			UITool.CloseUI(qualityList[2].gameObject);
		}else{
			UITool.OpenUI(qualityList[2].gameObject);
			qualityList[2].SendMessage("init",robot.getParts(Constant.PartsTYPE.ARM));
			
		}	
		if(robot.isEmptyParts(Constant.PartsTYPE.LEG)){
			UITool.CloseUI(qualityList[3].gameObject);
		}else{
			UITool.OpenUI(qualityList[3].gameObject);
			qualityList[3].SendMessage("init",robot.getParts(Constant.PartsTYPE.LEG));
			
		}

		// The button opens if either the quality or the name matches. When only names match, its
		// sprites are grayed and the tip shows "weaponset2".
		if(!robot.isSameQuality()&&!robot.isSameName()){
			UITool.CloseUI(sameQualityBuffBtn);
		}else{
			UITool.OpenUI(sameQualityBuffBtn);
			if(robot.isSameQuality()){
				sameQualityBj.color=Color.white;
				sameQBj.color=Color.white;
				sameQBj1.color = Color.white;
				UITool.OpenUI(sameQualityBj.gameObject);
				UITool.OpenUI(rightQualityLabel.gameObject);
				// The sprite name and the content key both come from the weapon part's quality
				// type, lowercased. "<a>" in the text becomes that quality's sameQualityNum.
				string qualityname=robot.getParts(Constant.PartsTYPE.WEAPON).getQualityType().ToString().ToLower();
				sameQualityBj.spriteName=qualityname;
				if(sameQualityBj!=null){
					sameQualityBj.SpritWH();
				}
				rightQualityLabel.text=Localization.instance.Get(robot.getParts(Constant.PartsTYPE.WEAPON).getActorQuality());

				QualityData data=Player.Instance.partsDadaManage.getQualityData(robot.getParts(Constant.PartsTYPE.WEAPON).getQualityType());
				int num=data.sameQualityNum;
				string content=Localization.instance.Get(qualityname+"qualitycontent");
				sameQualityBuffLabel=content.Replace("<a>",num.ToString());
				// The particle stays closed until BallEnd reopens it after CheckSame's animation.
				UITool.CloseUI(qualityPartical);
				sameQualityBj.color = Color.white;
				sameQBj.color=Color.white;
				sameQBj1.color=Color.white;
				UITool.OpenUI(sameQBj2.gameObject);
			}else{
				sameQualityBj.color=Color.gray;
				sameQBj.color=Color.gray;
				sameQBj1.color=Color.gray;
				UITool.CloseUI(sameQualityBj.gameObject);
				UITool.CloseUI(sameQBj2.gameObject);
				UITool.CloseUI(rightQualityLabel.gameObject);
				sameQualityBuffLabel=Localization.instance.Get("weaponset2");
			}
		}

		if(robot.isSameName()){
			// The same-name tip and icon come from the first entry of the team buffer list only.
			int id=robot.getTeamBufferList()[0].id;
			sameNameBuffLabel=Player.Instance.bufferDataManage.getSameNameBufferCont(id);
			sameNameBuff.spriteName=Player.Instance.bufferDataManage.getBufferIcon(id).ToString();
			rightNameLabel.text=Localization.instance.Get(robot.getParts(Constant.PartsTYPE.BODY).getActorName());
			UITool.OpenUI(sameNameBuffBtn);
			UITool.CloseUI(namePartical);
		}else{
			UITool.CloseUI(sameNameBuffBtn);
		}
		OpenTwoBuffBtn(robot);
		// A weapon counts as present only when the part exists and its id is not -1.
		if(robot.getParts(Constant.PartsTYPE.WEAPON)!=null&&robot.getParts(Constant.PartsTYPE.WEAPON).id!=-1){
			if(weaponObject!=null){
				UITool.OpenUI(weaponObject);
			}
			weaponQualitySprite.SendMessage("init",robot.getParts(Constant.PartsTYPE.WEAPON));
			weaponName.text=robot.getParts(Constant.PartsTYPE.WEAPON).getPartsName();
			weaponName.color=Color.white;
			short[] ids = robot.getParts(Constant.PartsTYPE.WEAPON).bufferId;
			// Restores all three icons to full alpha and stops their fades, undoing what
			// ChangeWeaponBuff turns on.
			for(int i=0;i<weaponBuffs.Count;i++){
				weaponBuffs[i].alpha=1;
				weaponBuffs[i].gameObject.GetComponent<TweenAlpha>().enabled=false;
			}
			for(int i=0;i<ids.Length;i++){
				weaponBuffs[i].spriteName=Player.Instance.bufferDataManage.getBufferIcon(ids[i]).ToString();
				weaponBuffLabels[i]=Player.Instance.bufferDataManage.getBufferCont1(robot.getParts(Constant.PartsTYPE.WEAPON),i,ids[i]);
				UITool.OpenUI(weaponBuffBtns[i]);
			}
			// Closes the buttons past the id count. For example, one id leaves button 0 open and
			// closes 1 and 2.
			HindleMoreWeaponBuff(ids.Length);
		}else{
			if(weaponObject!=null){
				UITool.CloseUI(weaponObject);
			}
		}

		
		// Every add label is closed on refresh.
		for(int i=0;i<addList.Count;i++){
			UITool.CloseUI(addList[i].gameObject);
		}

		HindleTips();
	}

	/// <summary>
	/// Each open tip is shrunk to zero scale before it closes, so the next ScaleTo grows it from
	/// nothing.
	/// </summary>
	private void HindleTips(){
		if(sameNameBuffTip.activeSelf){
			sameNameBuffTip.transform.localScale=Vector3.zero;
			UITool.CloseUI(sameNameBuffTip);
		}
		foreach(GameObject go in weaponBuffTips){
			if(go.activeSelf){
				go.transform.localScale=Vector3.zero;
				UITool.CloseUI(go);
			}
		}
		if(sameQualityBuffTip.activeSelf){
			sameQualityBuffTip.transform.localScale=Vector3.zero;
			UITool.CloseUI(sameQualityBuffTip);
		}
		if(twoTip.activeSelf){
			twoTip.transform.localScale=Vector3.zero;
			UITool.CloseUI(twoTip);
		}
		if(twoTip2.activeSelf){
			twoTip2.transform.localScale=Vector3.zero;
			UITool.CloseUI(twoTip2);
		}

	}

	/// <summary>
	/// Same pattern for every tip: set the text, close all tips, then cancel the pending hide. The
	/// 3-second timer therefore restarts from this click instead of closing the new tip early.
	/// </summary>
	public void SameNameBuffClick(){
		sameNameBuffTipLabel.text=sameNameBuffLabel;
		HindleTips();
		CancelInvoke("HindleTips");
		UITool.OpenUI(sameNameBuffTip);
		iTween.ScaleTo(sameNameBuffTip,iTween.Hash("Scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.5f,"islocal",true));
		Invoke("HindleTips",3);
	}

	public void SameQualityBuffClick(){
		sameQualityBuffTipLabel.text=sameQualityBuffLabel;
		HindleTips();
		CancelInvoke("HindleTips");
		UITool.OpenUI(sameQualityBuffTip);
		iTween.ScaleTo(sameQualityBuffTip,iTween.Hash("Scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.5f,"islocal",true));
		Invoke("HindleTips",3);
	}

	public void twoBuffClick(){
		twoBuffTipLabel.text=twoLabel1;
		HindleTips();
		CancelInvoke("HindleTips");
		UITool.OpenUI(twoTip);
		iTween.ScaleTo(twoTip,iTween.Hash("Scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.5f,"islocal",true));
		Invoke("HindleTips",3);
	}

	public void twoBuffClick2(){
		twoBuffTipLabel2.text=twoLabel2;
		HindleTips();
		CancelInvoke("HindleTips");
		UITool.OpenUI(twoTip2);
		iTween.ScaleTo(twoTip2,iTween.Hash("Scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.5f,"islocal",true));
		Invoke("HindleTips",3);
	}

	public void HindleSameNameBuffBtn(){
		UITool.CloseUI(sameNameBuffBtn);
	}
	/// <summary>
	/// Changes only the icon and name. The tip text stays as the last initRobotCont set it.
	/// </summary>
	public void OpenSameNameBuffBtn(int id,string name){
		sameNameBuff.spriteName=Player.Instance.bufferDataManage.getBufferIcon(id).ToString();
		rightNameLabel.text=Localization.instance.Get(name);
		UITool.OpenUI(sameNameBuffBtn);
	}

	/// <summary>
	/// Entries 0 and 1 of getTwoBuffer feed sameTwoBuff1 and sameTwoBuff2, with names taken from
	/// nameL at the same index. With one entry, only the first button opens.
	/// </summary>
	public void OpenTwoBuffBtn(Robot robot){
		if(robot.getTwoBuffer().Count<1){
			UITool.CloseUI(sameTwoBuff1);
		}else{
			UITool.OpenUI(sameTwoBuff1);
			int id=robot.getTwoBuffer()[0].id;
			twoBuffSp.spriteName=Player.Instance.bufferDataManage.getBufferIcon(id).ToString();
			twoNameLabel1.text=Localization.instance.Get(robot.nameL[0]);
			twoLabel1=Player.Instance.bufferDataManage.getSameNameBufferCont(id);
		}
		if(robot.getTwoBuffer().Count<2){
			UITool.CloseUI(sameTwoBuff2);
		}else{
			UITool.OpenUI(sameTwoBuff2);
			int id=robot.getTwoBuffer()[1].id;
			twoBuffSp2.spriteName=Player.Instance.bufferDataManage.getBufferIcon(id).ToString();
			twoNameLabel2.text=Localization.instance.Get(robot.nameL[1]);
			twoLabel2=Player.Instance.bufferDataManage.getSameNameBufferCont(id);
		}
	}

	public void HindleSameQualityBuffBtn(){
		UITool.CloseUI(sameQualityBuffBtn);
	}
	/// <summary>
	/// When isSame is false, the sprites are grayed and the quality sprite and label are hidden.
	/// When it is true, qualityname is used both as the sprite name and as the localization key.
	/// </summary>
	public void OpenSameQualityBuffBtn(bool isSame,string qualityname){
		UITool.OpenUI(sameQualityBuffBtn);
		if(!isSame){
			sameQualityBj.color=Color.gray;
			sameQBj.color=Color.gray;
			sameQBj1.color = Color.gray;
			UITool.CloseUI(sameQualityBj.gameObject);
			UITool.CloseUI(sameQBj2.gameObject);
			UITool.CloseUI(rightQualityLabel.gameObject);
		}else{
			sameQualityBj.color = Color.white;
			sameQBj.color=Color.white;
			sameQBj1.color = Color.white;
			UITool.OpenUI(sameQBj2.gameObject);
			UITool.OpenUI(sameQualityBj.gameObject);
			UITool.OpenUI(rightQualityLabel.gameObject);
			sameQualityBj.spriteName=qualityname;
			if(sameQualityBj!=null){
				sameQualityBj.SpritWH();
			}
			rightQualityLabel.text=Localization.instance.Get(qualityname);
		}
	}
	
	/// <summary>
	/// WeaponBuffClick1 to WeaponBuffClick3 show the tips for weapon buff slots 0 to 2.
	/// </summary>
	public void WeaponBuffClick1(){
		weaponBuffTipLabels[0].text=weaponBuffLabels[0];
		HindleTips();
		CancelInvoke("HindleTips");
		UITool.OpenUI(weaponBuffTips[0]);
		iTween.ScaleTo(weaponBuffTips[0],iTween.Hash("Scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.5f,"islocal",true));
		Invoke("HindleTips",3);

	}
	public void WeaponBuffClick2(){
		weaponBuffTipLabels[1].text=weaponBuffLabels[1];
		HindleTips();
		CancelInvoke("HindleTips");
		UITool.OpenUI(weaponBuffTips[1]);
		iTween.ScaleTo(weaponBuffTips[1],iTween.Hash("Scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.5f,"islocal",true));
		Invoke("HindleTips",3);
	}
	public void WeaponBuffClick3(){
		weaponBuffTipLabels[2].text=weaponBuffLabels[2];
		HindleTips();
		CancelInvoke("HindleTips");
		UITool.OpenUI(weaponBuffTips[2]);
		iTween.ScaleTo(weaponBuffTips[2],iTween.Hash("Scale",Vector3.one,"easetype",iTween.EaseType.easeOutBack,"time",0.5f,"islocal",true));
		Invoke("HindleTips",3);
	}

	/// <summary>
	/// Sets icons for the new ids and opens their buttons. It also turns on each icon's TweenAlpha
	/// and colors the weapon name green. initRobotCont resets the fades and the name color.
	/// </summary>
	public void ChangeWeaponBuff(short[] ids,Parts parts ,short level){
		for(int i=0;i<ids.Length;i++){
			weaponBuffs[i].spriteName=Player.Instance.bufferDataManage.getBufferIcon(ids[i]).ToString();
			if(!weaponBuffBtns[i].activeSelf){
				UITool.OpenUI(weaponBuffBtns[i]);
			}

			weaponName.text=parts.getPartsName();
			weaponName.color=Color.green;
			weaponBuffs[i].gameObject.GetComponent<TweenAlpha>().enabled=true;
		}
		HindleMoreWeaponBuff(ids.Length);
		weaponQualitySprite.SendMessage("init",parts);
	}
	/// <summary>
	/// Counts of 3 or more match no case, so all three buttons stay as they are.
	/// </summary>
	private void HindleMoreWeaponBuff(int count){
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
		}
	}

	/// <summary>
	/// An id at or beyond qualityList.Count is ignored. Both branches send init; the second opens
	/// the slot first.
	/// </summary>
	public void ChangeQualityAndRarity(Parts part,int id){
		if(id<qualityList.Count){
			if(NGUITools.GetActive(qualityList[id].gameObject)){
				qualityList[id].SendMessage("init",part);
			}else{
				UITool.OpenUI(qualityList[id].gameObject);
				qualityList[id].SendMessage("init",part);
			}
		}
	}

	public void CloseSameBtn(){
		UITool.CloseUI(sameNameBuffBtn);
		UITool.CloseUI(sameQualityBuffBtn);
		UITool.CloseUI(sameTwoBuff1);
		UITool.CloseUI(sameTwoBuff2);
	}
	// select btn to scale
	public void SelectPartBtn(int index){
		switch(index){
		case 0:
			iTween.ScaleTo(qualityList[0].gameObject,iTween.Hash("scale",new Vector3(1.3f,1.3f,1.3f),"time",0.5f,"oncomplete","ScaleEnd","oncompletetarget",gameObject));
			break;
		case 1:
			iTween.ScaleTo(qualityList[1].gameObject,iTween.Hash("scale",new Vector3(1.3f,1.3f,1.3f),"time",0.5f,"oncomplete","ScaleEnd","oncompletetarget",gameObject));
			break;
		case 2:
			iTween.ScaleTo(qualityList[2].gameObject,iTween.Hash("scale",new Vector3(1.3f,1.3f,1.3f),"time",0.5f,"oncomplete","ScaleEnd","oncompletetarget",gameObject));
			break;
		case 3:
			iTween.ScaleTo(qualityList[3].gameObject,iTween.Hash("scale",new Vector3(1.3f,1.3f,1.3f),"time",0.5f,"oncomplete","ScaleEnd","oncompletetarget",gameObject));
			break;
		case 4:
			iTween.ScaleTo(weaponQualitySprite.gameObject,iTween.Hash("scale",new Vector3(1.3f,1.3f,1.3f),"time",0.5f,"oncomplete","ScaleEnd","oncompletetarget",gameObject));
			break;
		}
	}

	private void ScaleEnd(){
		weaponQualitySprite.gameObject.transform.localScale=new Vector3(1,1,1);
		for(int i=0;i<qualityList.Count;i++){
			qualityList[i].gameObject.transform.localScale=new Vector3(1,1,1);
			
		}
	}

	/// <summary>
	/// Sends the clicked object's name to Logic's ShowQualityCont.
	/// </summary>
	public void QualityClick(GameObject obj){
		string objName=obj.name;
		if(GameObject.Find("Logic")!=null){
			GameObject go=GameObject.Find("Logic");
			go.SendMessage("ShowQualityCont",objName);
		}
	}

	/// <summary>
	/// type 1 runs the quality animation only, 0 the name animation only, and above 1 both; a
	/// negative type does nothing. Each animation creates one ball per qualityList entry.
	/// </summary>
	public void CheckSame(int type){
		if(type>=1){
			for(int i=0;i<qualityList.Count;i++){
				GameObject prefub=Resources.Load("UI/prefab/assemble/sameBall",typeof(GameObject))as GameObject;
				GameObject ball=NGUITools.AddChild(levelQuality,prefub);
				ball.name=i.ToString();
				// Each ball starts at the local position of its sprite's parent.
				ball.transform.localPosition=qualityList[i].gameObject.transform.parent.localPosition;//qaulity.parent   the right place where the ball will move
				ball.transform.localRotation=Quaternion.identity;
				prefub=null;
				// The target is the button's local position plus its parent's local position,
				// minus levelQuality's local position. The sum is passed as a local position for
				// the ball under levelQuality.
				StartBallAnim(ball,sameQualityBuffBtn.transform.localPosition+sameQualityBuffParent.transform.localPosition-levelQuality.transform.localPosition);
			}
			// The button stays hidden until a ball reaches it.
			UITool.CloseUI(sameQualityBuffBtn);
			isSameQuality=true;
		}
		if(type==0||type>1){
			for(int i=0;i<qualityList.Count;i++){
				GameObject prefub=Resources.Load("UI/prefab/assemble/sameBall",typeof(GameObject))as GameObject;
				GameObject ball=NGUITools.AddChild(levelQuality,prefub);
				ball.name=i.ToString();
				ball.transform.localPosition=qualityList[i].gameObject.transform.parent.localPosition;
				ball.transform.localRotation=Quaternion.identity;
				prefub=null;
				StartBallAnim(ball,sameNameBuffBtn.transform.localPosition+sameNameBuffParent.transform.localPosition-levelQuality.transform.localPosition);
			}
			UITool.CloseUI(sameNameBuffBtn);
			isSameName=true;
		}
	}

	private void StartBallAnim(GameObject obj,Vector3 endPosition){
		// Each ball moves for 1.5 seconds with easeInCubic and passes itself to BallEnd. box is
		// opened for each ball.
		iTween.MoveTo(obj,iTween.Hash("position",endPosition,"time",1.5f,"easetype",iTween.EaseType.easeInCubic,"islocal",true,"oncomplete","BallEnd","oncompletetarget",gameObject,"oncompleteparams",obj));

		UITool.OpenUI(box);
	}
	
	/// <summary>
	/// Every ball is destroyed when it arrives and box is closed. Only the first arrival finds the
	/// flags set, so it alone reopens the buttons and particles and sends OpenSameNameShow to
	/// Logic.
	/// </summary>
	private void BallEnd(GameObject ball){
		DestroyImmediate(ball);
		UITool.CloseUI(box);
		if(isSameQuality){
			UITool.OpenUI(sameQualityBuffBtn);
			isSameQuality=false;
			UITool.OpenUI(qualityPartical);
		}
		if(isSameName){
			UITool.OpenUI(sameNameBuffBtn);
			isSameName=false;
			UITool.OpenUI(namePartical);
			if(GameObject.Find("Logic")!=null){
				GameObject go=GameObject.Find("Logic");
				go.SendMessage("OpenSameNameShow");
			}
		}

	}

	public void WeaponSetClick(){
		string str=Localization.instance.Get("weaponset1");
		// No tip is opened here; it only closes the open tips and restarts the 3-second hide.
		HindleTips();
		CancelInvoke("HindleTips");
		Invoke("HindleTips",3);
	}
}
