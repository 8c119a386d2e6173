/*
 * Builds a tutorial mask: four box colliders block input around a target button, leaving only that
 * button's rectangle open, and a hand pointer is placed beside it. Clicking the button ends the
 * step through teachManage.TeachEnd(1). initStart first blocks the whole screen with collider 0.
 * LateUpdate then calls init every frame until init finds the button and sets the static isLoad.
 * The step's eventContStr holds the hand direction and the button name, separated by '|'.
 */
using UnityEngine;

public class KeepOut : MonoBehaviour
{
    /// <summary>
    /// 小手
    /// </summary>
    public static int teachId;

    public GameObject tishiObject;
    /// <summary>
    /// 四个collider的数组
    /// </summary>
    public BoxCollider[] colliderList;
    /// <summary>
    /// 创建屏障的物体
    /// </summary>
    public GameObject colliderObject;
    /// <summary>
    /// These Euler angles mirror the hand around Y, Z, or both; init uses them for directions 1, 2
    /// and any other value.
    /// </summary>
    private Vector3 v1 = new Vector3(0,180,0);
    private Vector3 v2 = new Vector3(0, 0, 180);
    private Vector3 v3 = new Vector3(0, 180, 180);
    /// <summary>
    /// 开放路径的按钮
    /// </summary>
    private GameObject button;

    private Vector3 buttonleftTop;
    private float xi;
    private float w;
    private float h;
    private int tishi;

    private GameObject temp1;
    private GameObject hand;

    private string buttonName = "cj";

    public static bool isLoad = false;

    /// <summary>
    /// 脚本在初始化生命周期的末尾装备他们的相应属性的时候，awake和onenable函数在此后被调用。
    /// 当先前没有激活(active)的对象被激活时，该方法将在该对象的第一个Update方法调用之前被调用
    /// </summary>
    void Awake()
    {
        colliderList = colliderObject.GetComponents<BoxCollider>();
        // xi, the object's x scale, divides world positions in leftTopPoint to turn them into this
        // panel's local units.
        xi = gameObject.transform.localScale.x;

        temp1 = Resources.Load("UI/prefab/teach/hand", typeof(GameObject)) as GameObject;
        hand = NGUITools.AddChild(tishiObject, temp1);
        temp1 = null;
    }

    /// <summary>
    /// 当一个脚本实例被执行时，Start被调用一次，Start仅在Update函数第一次被调用前被调用
    /// </summary>
    void Start()
    {
    }

    public void initStart()
    {
        if(!isLoad)
        {
            // While nothing is loaded, collider 0 is a 10000 by 10000 box centred at the origin,
            // which blocks every click until init places the real mask.
            if (colliderList == null)
            {
                colliderList = colliderObject.GetComponents<BoxCollider>();
            }
            //开始时将背景盖住
            colliderList[0].center = new Vector3(0, 0, 0);
            colliderList[0].size = new Vector3(10000, 10000, 0);
        }
        
    }

    public void init()
    {
        if(hand == null)
        {
            // Repeats Awake's setup when no hand exists yet, so init still has colliders, scale
            // and a hand to work with.
            colliderList = colliderObject.GetComponents<BoxCollider>();
            xi = gameObject.transform.localScale.x;

            temp1 = Resources.Load("UI/prefab/teach/hand", typeof(GameObject)) as GameObject;
            hand = NGUITools.AddChild(tishiObject, temp1);
            temp1 = null;
        }
        xi = gameObject.transform.localScale.x;
        TeachEvent teachEvent = Player.Instance.teachManage.teachMap[teachId];
        string[] cont = teachEvent.eventContStr.Split('|');
        // cont[0] must parse as an integer, and cont[1] must exist. Direction 0 keeps the default
        // rotation, 1 and 2 use v1 and v2, and any other value uses v3.
        tishi = int.Parse(cont[0]);
        //设置手的方向
        UILabel labelHand = hand.GetComponentInChildren<UILabel>();
        if(tishi ==0)
        {
            tishiObject.transform.localEulerAngles = Vector3.zero;
            labelHand.gameObject.transform.localEulerAngles = Vector3.zero;
        }
        else if(tishi ==1)
        {
            tishiObject.transform.localEulerAngles = v1;
            labelHand.gameObject.transform.localEulerAngles = v1;
        }
        else if(tishi ==2)
        {
            tishiObject.transform.localEulerAngles = v2;
            labelHand.gameObject.transform.localEulerAngles = v2;
        }
        else 
        {
            tishiObject.transform.localEulerAngles = v3;
            labelHand.gameObject.transform.localEulerAngles = v3;
        }

        buttonName = cont[1];
        // GameObject.Find matches active objects only. "worldguild" falls back to "myguild". If no
        // target is found, init returns without setting isLoad, so LateUpdate tries again next
        // frame.
        button = GameObject.Find(buttonName);

        //当指向的按钮不存在时
        if (button == null)
        {
            //訓練場單獨處理 需要找到兩個名字的按鈕 檢查
            if (buttonName.Equals("worldguild"))
            {
                button = GameObject.Find("myguild");
                if (button == null)
                {
                    return;
                }
            }
            else
            {
                return;
            }
        }

        // A click on the open button ends the step, beside the button's own handler.
        UIEventListener.Get(button).onClick += teachClick;

        // leftTopPoint must run first, because it sets buttonleftTop, w and h, which the collider
        // layout reads.
        leftTopPoint();

        initBoxCollider(0);
        initBoxCollider(1);
        initBoxCollider(2);
        initBoxCollider(3);

        isLoad = true;
    }

    /// <summary>
    /// 计算上左的位置以及手出现的位置
    /// </summary>
    void leftTopPoint()
    {
        Vector3 v = button.transform.position;
        BoxCollider box = button.GetComponent<BoxCollider>();
        w = box.size.x;
        h = box.size.y;
        //上边的colliderList 上面的Y
        buttonleftTop = new Vector3(v.x / xi - w / 2, v.y / xi + h / 2, 0);

        //设置提示的位置
        //小手下
        if(tishi ==0)
        {
            // The hand is offset diagonally from the button centre: 30 units for directions 0 and
            // 1, 25 for 3 and the rest.
            tishiObject.transform.localPosition = new Vector3(v.x / xi + 30, v.y / xi - 30, 0);
        }
        //左
        else if(tishi ==1)
        {
            tishiObject.transform.localPosition = new Vector3(v.x / xi - 30, v.y / xi - 30, 0);
        }
        //右上
        else if(tishi ==3)
        {
            tishiObject.transform.localPosition = new Vector3(v.x / xi + 25, v.y / xi + 25, 0);
        }
        else//左上
        {
            tishiObject.transform.localPosition = new Vector3(v.x / xi - 25, v.y / xi + 25, 0);
        }
    }

    /// <summary>
    /// init上下左右的collider
    /// </summary>
    /// <param name="i"></param>
    void initBoxCollider(int i)
    {
        //上
        if (i == 0)
        {
            
            // Collider 0 covers from the button's top edge upward. Collider 1 covers left of the
            // button and down from its top. Collider 2 covers a strip exactly w wide below the
            // button's bottom edge. Collider 3 covers right of the button and down from its top.
            // With buttonleftTop (150,120), w 100 and h 40, collider 2 is centred at (200,-4920)
            // and sized 100 by 10000.
            colliderList[i].center = new Vector3(0, (buttonleftTop.y + buttonleftTop.y + 10000) / 2, 0);
            colliderList[i].size = new Vector3(10000, 10000, 0);
        }
        //左
        else if (i == 1)
        {
            colliderList[i].center = new Vector3((buttonleftTop.x + buttonleftTop.x - 10000) / 2,
                                                     (buttonleftTop.y + buttonleftTop.y - 10000) / 2, 0);
            colliderList[i].size = new Vector3(10000, 10000, 0);
        }
        //下
        else if (i == 2)
        {
            colliderList[i].center = new Vector3((buttonleftTop.x + buttonleftTop.x + w) / 2,
                                                    (buttonleftTop.y - h + buttonleftTop.y - h - 10000) / 2, 0);
            colliderList[i].size = new Vector3(w, 10000, 0);
        }
        else if (i == 3)
        {
            colliderList[i].center = new Vector3((buttonleftTop.x + w + buttonleftTop.x + w + 10000) / 2,
                                                (buttonleftTop.y + buttonleftTop.y - 10000) / 2, 0);
            colliderList[i].size = new Vector3(10000, 10000, 0);
        }
    }

    void teachClick(GameObject go)
    {
        // Ending with argument 1 is the only effect of clicking the target.
        Player.Instance.teachManage.TeachEnd(1);
    }

    /// <summary>
    /// The keep-out closes with its step, so the button ends nothing more.
    /// </summary>
    void OnDisable()
    {
        // button stays null when init never found a target, and then there is no handler to
        // remove.
        if (button != null)
        {
            UIEventListener.Get(button).onClick -= teachClick;
        }
    }

    void LateUpdate()
    {
        // isLoad is static and this class never sets it back to false, so once any instance loads,
        // every instance stops polling.
        if(!isLoad)
        { 
            init();
        }
    }
}
