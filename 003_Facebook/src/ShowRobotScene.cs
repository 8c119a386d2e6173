/*
 * Shows the union's showcased robots. Start clones one row per entry in showRobotList (row index
 * equals list index), hides the detail widgets and selects a robot. ClickItem rebuilds the avatar,
 * part icons and stats for that robot, and the visit and vote buttons act on it through the field
 * r. Update limits votes to one per 60 seconds and hides the avatar while the part detail card is
 * open.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowRobotScene : MonoBehaviour {

    public GameAvatarActor robotAvatarPrefab;
    GameAvatarActor robotAvatar;
    public GameObject lockAvatar;
    public GameObject icons;

    //有某icon品质
    public GameObject[] iconQuality;

    //有某icon公会
    public UISprite[] iconsGuild = new UISprite[3];

    //有某部件
    public UISprite[] iconPart;

    public ShowRobotItem itemPrefab;
    public List<ShowRobotItem> items;

    public GameObject visitButton;
    public UIButton voteButton;
    GameObject rmbTishi;

    public UIDraggablePanel itemPanel;
    public UIGrid grid;

    public UILabel showTimesLabel;
    public UILabel scoreLabel;
    public UILabel levelLabel;

    GameObject tIconCont;

    public GameObject center;

    void Start()
    {
        TeacherData.screen = "showRobotScene";
        //显示部件icon
        GameObject o = (GameObject)Resources.Load("UI/prefab/eggWar/tIconCont", typeof(GameObject));
        // The part detail card is created once under center and kept hidden until ShowQualityCont
        // opens it.
        tIconCont = NGUITools.AddChild(center, o);
        tIconCont.transform.position = Vector3.zero;
        UITool.CloseUI(tIconCont);
        o = null;

        PartSkinLoader.instance.AllClear();

        items = new List<ShowRobotItem>();
        ShowRobotItem p;

        int i = 0;
        // Each clone goes under the template's parent with index i, which matches the position in
        // showRobotList that ClickItem(id) reads.
        foreach (ShowRobot r in Player.Instance.myunion.showRobotList)
        {
            p = Object.Instantiate(itemPrefab) as ShowRobotItem;
            p.SetItem(i, r);
            p.gameObject.transform.parent = itemPrefab.transform.parent;
            p.gameObject.transform.localScale = Vector3.one;
            p.gameObject.transform.localPosition = Vector3.one;
            p.name = "item" + (i+1);
            
            items.Add(p);
            i++;
        }

        // The template row is deactivated, so only the clones appear in the grid.
        itemPrefab.gameObject.SetActive(false);
        
        Object.Destroy(itemPrefab);

        icons.SetActive(false);
        robotAvatarPrefab.gameObject.SetActive(false);
        lockAvatar.SetActive(true);
        voteButton.gameObject.SetActive(false);
        visitButton.SetActive(false);

        grid.Reposition();

        showTimesLabel.gameObject.SetActive(false);
        scoreLabel.gameObject.SetActive(false);
        levelLabel.gameObject.SetActive(false);


        // A robot uid to check selects the matching row. If no row matches, nothing is selected
        // and the detail widgets stay hidden. Without a uid, the first row is selected when any
        // exist.
        if (Player.Instance.myunion.checkOtherRobotUid > 0)
        {
            for(int m=0;m<Player.Instance.myunion.showRobotList.Count;m++){
                if(Player.Instance.myunion.showRobotList[m].uid==Player.Instance.myunion.checkOtherRobotUid){
                    items[m].ClickItem();
                    break;
                }
            }
        }
        else
        {
            if (items.Count > 0)
            {
                items[0].ClickItem();
            }
        }

        
        InitIcons(Player.Instance.myunion.myUnion.unionIcon);

    }
    ShowRobot r;
    void Update()
    {
        if (r != null)
        {
            // Votes stamp r.clickTime, so a vote at Time.time 100 keeps the button disabled until
            // after 160.
            if (Time.time - r.clickTime > 60)
            {
                voteButton.isEnabled = true;
            }
            else
            {
                voteButton.isEnabled = false;
            }
        }

        if (robotAvatar != null)
        {
            // The avatar is hidden whenever the detail card is active and shown again when the
            // card closes.
            robotAvatar.gameObject.SetActive(!tIconCont.gameObject.activeSelf);
        }
    }


    public void ClickItem(int id)
    {
        
       
        r = Player.Instance.myunion.showRobotList[id];

        // The old avatar is destroyed immediately, so the new one is never built beside it.
        if (robotAvatar != null)
        {
            robotAvatar.gameObject.SetActive(false);
            Object.DestroyImmediate(robotAvatar.gameObject);
        }
        lockAvatar.SetActive(false);
        icons.SetActive(true);

        int unionLevel = 0;
        
        // The displayed level is the sum of all part levels: levels 3, 5 and 2 show Lv:10. Each
        // part's icon goes under the iconQuality slot indexed by its part type.
        foreach (Parts p in r.robot.getPartsMap().Values)
        {
            unionLevel += p.level;
            GameTool.CreateRobotIcon(iconQuality[(int)p.type], Vector3.zero, p.getPersonName().ToLower(), p.getActorQuality().ToLower(), 600, (int)p.level, true);
        }
        if(GameSetting.LD){
            PartSkinLoader.instance.AllClear();
            PartSkinLoader.instance.clearAssetBundle();
            GameTool.GC();
        }

        robotAvatar = null;
        robotAvatar = Object.Instantiate(robotAvatarPrefab) as GameAvatarActor;
        robotAvatar.gameObject.transform.parent = robotAvatarPrefab.transform.parent;
        robotAvatar.gameObject.SetActive(true);
        
        robotAvatar.CreateActor1(r.robot);


        showTimesLabel.gameObject.SetActive(true);
        showTimesLabel.text = Localization.Localize("showRobot2") + r.visitNum;

        scoreLabel.gameObject.SetActive(true);
        scoreLabel.text = Localization.Localize("fraction") + r.robot.Fraction;

        levelLabel.gameObject.SetActive(true);
        levelLabel.text = "Lv:" + unionLevel;

        // Visit and vote are offered only for other players' robots.
        if (Player.Instance.uid == r.uid)
        {
            visitButton.SetActive(false);
            voteButton.gameObject.SetActive(false);
        }
        else
        {
            visitButton.SetActive(true);
            voteButton.gameObject.SetActive(true);
        }
     
    }

    public void Return()
    {
        Load.init("gameguild", false);
        Application.LoadLevel("load");
    }
    public void Visit(){
        // Sets OtherPlayer up as a union visit of the selected robot's owner before loading the
        // load screen.
        Load.init("otherPlayer", false);
        OtherPlayer.isWar = false;
        OtherPlayer.isRevenge = false;
        OtherPlayer.isUnionVisit = true;
        Player.Instance.otherUID = r.uid;

        Player.Instance.jobManage.addVisit();
        UITool.loadScreen("load");
    }

    public void Vote()
    {
        // The count is raised locally and shown at once, alongside the server call.
        r.visitNum++;

        UnionMessage.INSTANCE.sendShowOnce(r.uid);

        showTimesLabel.text = Localization.Localize("showRobot2") + r.visitNum;
        
        r.clickTime = Time.time;

        Player.Instance.jobManage.addZanVist();
    }

    private void ChangeGray(GameObject sss, bool gray)
    { 
        // Includes inactive children and tints every sprite either 100/255 gray or white.
        UISprite[] obrs = sss.GetComponentsInChildren<UISprite>(true);

        foreach (UISprite obr in obrs)
        {
            if (gray)
            {
                obr.color = new Color(100f / 255, 100f / 255, 100f / 255);
            }
            else
            {
                obr.color = Color.white;
            }
        }
    }

    public void ShowQualityCont(GameObject o)
    { 
        Parts p = new Parts();
        // The part is chosen by the name of the clicked object's parent; any other name leaves the
        // fresh Parts in place.
        switch(o.transform.parent.name){
            case "head":
                 p = r.robot.getParts(Constant.PartsTYPE.HEAD);
            break;
            case "body":
                  p = r.robot.getParts(Constant.PartsTYPE.BODY);
            break;
            case "arm":
                  p = r.robot.getParts(Constant.PartsTYPE.ARM);
            break;
            case "leg":
                  p = r.robot.getParts(Constant.PartsTYPE.LEG);
            break;
            case "weapon":
                  p = r.robot.getParts(Constant.PartsTYPE.WEAPON);
            break;
            default:
            break;
        }

        // Returns early when the robot has no part of that kind.
        if (p == null || p.id == -1)
        {
            return;
        }

        UITool.OpenUI(tIconCont);

        // Hiding the avatar here matches what Update enforces while the card is open.
        robotAvatar.gameObject.SetActive(false);
        tIconCont.GetComponent<IconCont>().initPartsCont(p);        
        tIconCont.GetComponent<IconCont>().startDh();

    }

    private void InitIcons(string str)
    {
        // The icon string is split on '|' and piece m goes to iconsGuild[m]. It needs at least
        // iconsGuild.Length pieces, for example three as "a|b|c", or the index throws.
        string[] stl = str.Split('|');
        for (int m = 0; m < iconsGuild.Length; m++)
        {
            iconsGuild[m].spriteName = stl[m];
            iconsGuild[m].SpritWH();
        }
    }
}
