/*
 * Shows one won part per call to init. It brings the count-th head slot into view, parks the
 * others, builds the part's skin, sets the name, quality and rarity stars, and starts two rotating
 * lights on first use. Update toggles a loading prefab until the skin object has children.
 * checkClick opens PveEnd's icon detail, and cancelClick flashes to the next part or, after the
 * last one, leaves the screen.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleFramework;

public class WarReardEnd : MonoBehaviour {
	public PveEnd pveEnd;
	private GameObject light;
	private GameObject light2;
	public GameObject light1Prefab;
	public GameObject light2Prefab;


	public List<GameObject> myHeadList;
	public UILabel partsName;
	public UISprite partsQutily;
	private bool isEnd;
	private Parts myPart;
	private GameObject loadingParts;
	private GameObject temp;
	private int count;
	public GameObject topObj;
	public List<GameObject> startList;
	public GameObject startObj;
	private Vector3 v = new Vector3(0,0,-1000f);
	private Vector3 v1 = new Vector3(0,20000f,-1000f);
	/// <summary>
	/// Star-row offsets by rarity: rarity 1 uses x 120 and rarity 5 uses 0. Rarity must be 1 to 5,
	/// and startList needs at least that many entries.
	/// </summary>
	Vector3[] vp = new Vector3[]{new Vector3(120f,0,0),new Vector3(90f,0,0),new Vector3(60f,0,0),new Vector3(30f,0,0),new Vector3(0,0,0)};
    private Vector3 vv = new Vector3(0,0,-359f);
	public void initTop(Parts parts){
		if(parts == null){
			UITool.CloseUI(topObj);
			return;
		}

		UITool.OpenUI(topObj);
		for(int i = 0 ; i < startList.Count ; i ++){
			UITool.CloseUI(startList[i]);
		}
		for(int i = 0 ; i < parts.rarity ; i ++){
			UITool.OpenUI(startList[i]);
		}
		
		startObj.transform.localPosition = vp[parts.rarity-1];
	}

	public void init(Parts part,bool isMyEnd){
		// count is incremented before use, so the first call uses slot 0. myHeadList needs one
		// entry per revealed part.
		count ++;
		for(int i = 0 ; i < myHeadList.Count ; i ++){
			// Hidden slots are parked at y 20000; the current slot sits at v.
			myHeadList[i].transform.localPosition = v1;
		}
		myHeadList[count-1].transform.localPosition = v;
		IconTrans iconTrans = Player.Instance.iconTrans;
		PartsSkinCreator skin = myHeadList[count-1].GetComponent<PartsSkinCreator>();
		skin.CreateSkin(part,"NGUI",iconTrans);
		isEnd = isMyEnd;
		myPart = part;

		partsName.text = part.getPartsName();

		// The lights are created once, and their endless rotation loops start at the same time.
		if(light == null){
			light = NGUITools.AddChild1(gameObject,light1Prefab);
			light2 = NGUITools.AddChild1(gameObject,light2Prefab);
			light1ui();
			nilight1ui();
		}

		// EXP parts have no quality sprite.
		if(part.type == Constant.PartsTYPE.EXP){
			UITool.CloseUI(partsQutily.gameObject);
		}else{
			UITool.OpenUI(partsQutily.gameObject);
			partsQutily.SendMessage("init",part);
		}

		if(loadingParts == null){
			temp = Resources.Load("UI/prefab/partstLoading", typeof(GameObject)) as GameObject;
			loadingParts = NGUITools.AddChild(gameObject, temp);
			temp = null;
		}
		// The skin may add its children later, so Update keeps re-checking and hides or shows the
		// loading prefab to match.
		if(myHeadList[count-1].transform.childCount > 0){
			UITool.CloseUI(loadingParts);
		}else{
			UITool.OpenUI(loadingParts);
		}
		initTop(part);
		AudioManager.PlaySoundOnce ("Sound44_shouhuolingjian");
	}
	void Update(){
		// Update runs before the first init only if the object is active; count 0 would index slot
		// -1.
		if(NGUITools.GetActive(loadingParts)){
			if(myHeadList[count-1].transform.childCount > 0){
				UITool.CloseUI(loadingParts);
			}
		}else{
			if(myHeadList[count-1].transform.childCount == 0){
				UITool.OpenUI(loadingParts);
			}
		}
		
	}
	public void light1ui(){
		iTween.RotateTo(light,iTween.Hash("z",-179f,"easetype",iTween.EaseType.linear,"time", 2.5f, "islocal", true ,"oncomplete","light2ui","oncompletetarget",gameObject));
	}
	public void light2ui(){
		
		iTween.RotateTo(light,iTween.Hash("z",-359f,"easetype",iTween.EaseType.linear,"time", 2.5f, "islocal", true ,"oncomplete","light1ui","oncompletetarget",gameObject));
	}

	public void nilight1ui(){
        // light2 is reset to -359 and then swings to -179 and 0 in 4-second legs, turning against
        // the first light.
        light2.transform.localEulerAngles = vv;
		iTween.RotateTo(light2,iTween.Hash("z",-179f,"easetype",iTween.EaseType.linear,"time", 4f, "islocal", true ,"oncomplete","nilight2ui","oncompletetarget",gameObject));
	}
	public void nilight2ui(){
		iTween.RotateTo(light2,iTween.Hash("z",0f,"easetype",iTween.EaseType.linear,"time", 4f, "islocal", true ,"oncomplete","nilight1ui","oncompletetarget",gameObject));
	}
	public void checkClick(){
		pveEnd.openIconCont(myPart);
	}
	public void cancelClick(){
		// isEnd comes from PveEnd.closeWhite and is true for the last part.
		if(!isEnd)
			pveEnd.openWhite();
		else{
			pveEnd.returnClick();
		}
	}
}
