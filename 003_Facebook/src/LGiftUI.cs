/*
 * Shows the login gifts as a horizontal row of LGiftRecord children. The first call to init builds
 * one prefab child per LoginGift. Every call to init then binds each child to its gift, loads the
 * part view one child per frame, and scrolls the grid toward the current index. Setting the static
 * renewInit lets other code request a rebind on the next Update without rebuilding the children.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LGiftUI : MonoBehaviour {
    
    public GameObject gridObject;
    public GameObject waitObject;
    public GameObject rewardObject;
	
	public static bool renewInit = false;
    
    private List<LoginGift> LGiftList;
    private List<GameObject> objectList = new List<GameObject>();
    
    private UIGrid grid;
    
    private bool isLoad = false;
    
    private GameObject myHome;
	// Use this for initialization
	void Start () {
        myHome = GameObject.Find("homeMain2D");
	}
    
    private void LoadGift()
    {
        
        // Children are built only once. objectList and LGiftList are paired by index, so later
        // binds assume the gift list keeps the count it had at this first load.
        GameObject mill = Resources.Load("UI/prefab/home/LGiftRecord", typeof(GameObject)) as GameObject;
       
        LGiftList = Player.Instance.LGiftGame.getLGiftList();

        for (int i = 0; i < LGiftList.Count; i++) {
            GameObject go = NGUITools.AddChild(gridObject, mill);
            // Children are named from 1, so the gift at index 0 becomes "1".
            go.name = (i+1).ToString();
            objectList.Add(go);
        }
        
        if(grid==null)
        {
            grid = gridObject.GetComponent<UIGrid>();
        }
        
        grid.repositionNow = true;
        isLoad = true;
    }
   
    public void init()
    {
        if(!isLoad)
        {
            LoadGift();
        }
        
        for (int i = 0; i < objectList.Count; i++) {
            objectList[i].GetComponent<LGiftRecord>().init(LGiftList[i], this);
        }
        StartCoroutine(initMySecretMillGoods());
        // Offset is -310 minus 320 per index, floored at -1590. Example: index 2 gives -950; index
        // 5 would give -1910 and is clamped to -1590, the value index 4 reaches exactly.
        float temp = -310 - Player.Instance.LGiftGame.getComputeIndex()*320;
        
        if(temp<-1590)
        {
            temp = -1590;
        }
        
        grid.gameObject.transform.localPosition = new Vector3(temp,0,0);
    }
	
	public void myinit()
    {        
        for (int i = 0; i < objectList.Count; i++) {
            objectList[i].GetComponent<LGiftRecord>().init(LGiftList[i], this);
        }
    }

    /// <summary>
    /// Only gifts with a partId of 0 or more get initPart. The yield spreads this work over one
    /// child per frame.
    /// </summary>
    private IEnumerator initMySecretMillGoods()
    {
        for(int i=0;i<objectList.Count;i++)
        {
            if (LGiftList[i].partId >= 0)
            {
                objectList[i].GetComponent<LGiftRecord>().initPart();
            }            
            yield return null;
        }
    }
    
    
    /// <summary>
    /// Clears the Player flag so that other code sees the gift window as closed.
    /// </summary>
    public void close()
    {
        Player.Instance.isOpenLGift = false;
        UITool.CloseUI(this.gameObject);
    }
    
    public void openReward(LoginGift myLg)
    {
        UITool.OpenUI(rewardObject);
        rewardObject.SendMessage("initLoginReward", myLg);
        
        GameObject tempOb = GameObject.Find("txCamera");
    }
    
    public void closeReward()
    {
        UITool.CloseUI(rewardObject);
    }
    
    /// <summary>
    /// Consumes the renewInit request once, then rebinds the existing children without recreating
    /// them or moving the grid.
    /// </summary>
    private void Update()
    {
        if (renewInit)
        {
            renewInit = false;
            myinit();
        }
    }
}
