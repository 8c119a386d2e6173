/*
 * Shows a received part: init renders the part's skin into partImage, shows its name, and shows
 * its quality unless it is EXP. It also stores the name in FBShareLogic.winReward, plays a sound
 * and starts two light sprites rotating in chains with no end. A loading placeholder is created
 * once and reused, and Update keeps it visible exactly while partImage has no children, covering
 * the time until the skin's objects exist.
 */
using UnityEngine;

public class TalkDHEnd : MonoBehaviour {

    private bool isDh;
   
    public UISprite partsQutily;
    public GameObject partImage;
    
    private int myPartsNum;
    private GameObject loadingParts;

    public GameObject light;
    public GameObject light2;
    public UILabel partsName;
    public GameObject down;
    private GameObject temp;
    private Vector3 v = new Vector3(0f,0f,-1000f);
    /// <summary>
    /// Starting angle light2 is snapped to before each of its chains begins.
    /// </summary>
    private Vector3 vv = new Vector3(0f,0f,-359f);

    private Parts parts;


	// Use this for initialization
	void Start () {
         
	}

    public void init(Parts pp)
    {
        parts = null;
        parts = pp;
        UITool.OpenUI(partImage);
        PartsSkinCreator pp2 = partImage.GetComponent<PartsSkinCreator>();
        pp2.CreateSkin(parts, "NGUI", Player.Instance.iconTrans);//创建新的机器部件图片

        partsName.text = parts.getPartsName();
        // EXP parts hide the quality sprite; other parts send it an "init" message carrying the
        // part.
        if (parts.type == Constant.PartsTYPE.EXP)//如果返回的包裹是exp，则其物品品质不显示
        {
            UITool.CloseUI(partsQutily.gameObject);
        }
        else
        {
            UITool.OpenUI(partsQutily.gameObject);
            partsQutily.SendMessage("init", parts);
        }
        UITool.OpenUI(partsName.gameObject);
        UITool.OpenUI(down);
        FBShareLogic.winReward = parts.getPartsName();
        

        light1ui();
        nilight1ui();


        // Loaded and instantiated only on the first init; later calls reuse the same placeholder.
        if (loadingParts == null)
        {
            temp = Resources.Load("UI/prefab/partstLoading", typeof(GameObject)) as GameObject;
            loadingParts = NGUITools.AddChild(this.gameObject, temp) as GameObject;
            temp = null;
        }
        if (partImage.transform.childCount > 0)
        {
            UITool.CloseUI(loadingParts);
        }
        else
        {
            UITool.OpenUI(loadingParts);
        }

        AudioManager.PlaySoundOnce("Sound44_shouhuolingjian");
        
    }

    void Update()
    {
        if (NGUITools.GetActive(loadingParts))
        {
            if (partImage.transform.childCount > 0)
            {
                UITool.CloseUI(loadingParts);
            }
        }
        else
        {
            if (partImage.transform.childCount == 0)
            {
                UITool.OpenUI(loadingParts);
            }
        }
    }


    /// <summary>
    /// light1ui and light2ui call each other through iTween's oncomplete, moving light between z
    /// -179 and -359 with 2.5 seconds per leg and no end. Each init call starts another chain.
    /// </summary>
    public void light1ui()
    {
        iTween.RotateTo(light,
            iTween.Hash(
                        "z", -179f,
                        "easetype", iTween.EaseType.linear,
                        "time", 2.5f,
                        "islocal", true,
                        "oncomplete", "light2ui",
                        "oncompletetarget", this.gameObject)



            );
    }

    public void light2ui()
    {
        iTween.RotateTo(light,
            iTween.Hash(
                        "z", -359f,
                        "easetype", iTween.EaseType.linear,
                        "time", 2.5f,
                        "islocal", true,
                        "oncomplete", "light1ui",
                        "oncompletetarget", this.gameObject)



            );
    }

    /// <summary>
    /// Same chained pattern for light2: it snaps to z -359, then moves between -179 and 0 with 4
    /// seconds per leg.
    /// </summary>
    public void nilight1ui()
    {
        light2.transform.localEulerAngles = vv;
        iTween.RotateTo(light2,
            iTween.Hash(
                        "z", -179f,
                        "easetype", iTween.EaseType.linear,
                        "time", 4f,
                        "islocal", true,
                        "oncomplete", "nilight2ui",
                        "oncompletetarget", this.gameObject)



            );
    }

    public void nilight2ui()
    {
        iTween.RotateTo(light2,
            iTween.Hash(
                        "z", 0f,
                        "easetype", iTween.EaseType.linear,
                        "time", 4f,
                        "islocal", true,
                        "oncomplete", "nilight1ui",
                        "oncompletetarget", this.gameObject)



            );
    }

    public void checkClick()
    {
        

    }

    public void cancelClick()
    { 
        UITool.CloseUI(this.gameObject);
        UITool.CloseUI(partImage);
    }
}
