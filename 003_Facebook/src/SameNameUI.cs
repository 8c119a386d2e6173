/*
 * Shows a result panel after a part change: init clears any earlier actor and fire effect, clones
 * a default actor under robotObject playing "Victory1", adds a fire effect, and fills the labels
 * with the first team buff, the part's actor name and the old-to-new fraction. Update then plays a
 * sound half a second after init and every 2.5 seconds after that. The close button and the back
 * key, registered with CloseManager during init, both end in UITool.CloseUI on this object.
 * FBShareSameName hands sharing to the TotalLogicUI found in the scene.
 */
using UnityEngine;

public class SameNameUI : MonoBehaviour
{

    private Logic logic;

    public GameObject robotObject;

    public GameObject tweenObject;

    private GameObject mydefault;

    private int robotOldFraction;


    private int robotNewFraction;


    private float endTime;



    public UILabel name;



    public UILabel allFractionNum;



    public UILabel sameNameBuffLabel;



    public UISprite sameNameSprite;



    private GameObject txFire;






    private void init()
    {
        
        // Destroys the actor and fire effect left by an earlier init, so calling init again
        // replaces them instead of stacking copies.
        if (mydefault != null)
        {
            Object.Destroy(mydefault);
        }
        if (txFire != null)
        {
            Object.Destroy(txFire);
        }
        logic = GameObject.Find("Logic").GetComponent<Logic>();
        GameObject pf = Resources.Load("UI/prefab/defalut", typeof(GameObject)) as GameObject;
        // Position and layer 5, Unity's built-in UI layer, are set on the loaded prefab asset
        // itself before NGUITools.AddChild clones it under robotObject.
        pf.transform.localPosition = Vector3.zero;
        pf.layer = 5;
        mydefault = NGUITools.AddChild(robotObject, pf);
        mydefault.name = "myDefault";
        mydefault.SendMessage("CreateActor");
        AnimPlayer ap = mydefault.GetComponent<AnimPlayer>();
        ap.PlayAnim("Victory1");
        pf = null;
        GameObject fireObject = Resources.Load("UI/prefab/assemble/txFire", typeof(GameObject)) as GameObject;
        txFire = NGUITools.AddChild(gameObject, fireObject);
        fireObject = null;
        Parts mypart = logic.robot.getParts(logic.selectType);
        robotOldFraction = Logic.oldFraction;
        robotNewFraction = logic.robot.Fraction;
        // Only the first team buffer is shown; an empty list makes this index throw.
        int buffid = logic.robot.getTeamBufferList()[0].id;
        sameNameBuffLabel.text = Player.Instance.bufferDataManage.getSameNameBufferCont(buffid);
        sameNameSprite.spriteName = Player.Instance.bufferDataManage.getBufferIcon(buffid).ToString();
        // The two branches differ only in the space placed between the actor name and the
        // localized suffix.
        if (GameSetting.language.Equals("Chinese"))
        {
            
            name.text = Localization.instance.Get(mypart.getActorName()) + Localization.instance.Get("samenameshow");
        }
        else
        {

            name.text = Localization.instance.Get(mypart.getActorName()) + " " + Localization.instance.Get("samenameshow");
        }
        // Old 120 and new 150 give "120  -->  150".
        allFractionNum.text = getNumString2(robotOldFraction, robotNewFraction);
        // Schedules the first Update sound 0.5 seconds from now; Update then pushes endTime
        // forward by 2.5 seconds each time it plays.
        endTime = Time.time + 0.5f;
        tweenObject.GetComponent<AnimUILogic>().start();
        // The back key then runs cancelClickBackKey, closing the panel the same way CloseClick
        // does.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cancelClickBackKey);
        CloseManager.PushEvent(backEvent);
    }

    void Update()
    {
        if (Time.time > endTime)
        {
            AudioManager.PlaySoundOnce("Sound27_lihua");
            endTime = Time.time + 2.5f;
        }
    }

    public void CloseClick()
    {
        CloseManager.DoTuchClose();
        cancelClickBackKey();
    }

    public void cancelClickBackKey()
    {
        UITool.CloseUI(gameObject);
    }


    private string getNumString(int oldNum, int num)
    {
        string str = oldNum + "  -->  [12f442]" + num;
        return str;

    }
    private string getNumString2(int oldNum, int num)
    {
        string str = oldNum + "  -->  " + num;
        return str;

    }

    public void FBShareSameName()
    {
        // netTotalLogic is looked up by name on each call, so it must exist in the scene or
        // GetComponent throws.
        GameObject totalLogic = GameObject.Find("netTotalLogic");

        totalLogic.GetComponent<TotalLogicUI>().openFbShare();
        totalLogic.GetComponent<TotalLogicUI>().FBShareTip.SendMessage("init",1);



    }
}
