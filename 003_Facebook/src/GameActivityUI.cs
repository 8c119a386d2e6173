/*
 * Builds the scrolling activity list from the player's activity data and sends a tapped entry to
 * the matching panel on GameActivityRoot. Start clones the hidden activityCont template once per
 * activity, passes each clone its data through initActivity, and then resets the scroll view. A
 * tap is refused with a localized tip when the home level is too low.
 */
using UnityEngine;
using System;

public class GameActivityUI : MonoBehaviour {
    public GameObject dragPanel;
    public GameObject activityCont;

    System.Collections.Generic.List<GameObject> activityList;

    GameObject myHome;
    public UIGrid grid;

    void Start() {
        TeacherData.screen = "gameactivity";
        myHome = GameObject.Find("homeMain2D");

        activityList = new System.Collections.Generic.List<GameObject>();
        GameObject go;
        foreach(GameActivityData data in Player.Instance.gameActivityManage.gameActivityList) {
            // TurnWar entries get no clone, so they never appear in the list.
            if(data.ID == GameActivityManage.Activity.TurnWar) {
                continue;
            }
            go = GameObject.Instantiate(activityCont) as GameObject;
            go.SetActive(true);
            // Parenting each clone to the template's parent keeps it in the same grid, and
            // position and scale are reset after reparenting.
            go.transform.parent = activityCont.transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            
            go.name = data.ID.ToString();
            go.SendMessage("initActivity", data);

            activityList.Add(go);
        }
        initDragPanel();
       
    }

    public void init() {
    }
    
    public void initDragPanel() {
        // Moves the panel right by 160 and shifts the clip range left by 160, so the clipped
        // window keeps its place while the content returns to its start. The grid then repositions
        // on its next update.
        dragPanel.transform.localPosition = new Vector3(160, 0, 0);
        Vector4 temp = dragPanel.GetComponent<UIPanel>().clipRange;
        dragPanel.GetComponent<UIPanel>().clipRange = new Vector4(-160, 0, temp.z,temp.w);
        grid.repositionNow = true;
    }

    public void returnHome() {
        Load.init("home", false);
        Load.isHomeLoad = true;

        Application.LoadLevel("load");
    }

    public void GameActivityClick(GameObject obj) {
        InitGameActivityCont contObj;
        if(obj.GetComponent<InitGameActivityCont>() != null) {
            contObj = obj.GetComponent<InitGameActivityCont>();
        }
        else {
            return ;
        }

        if(contObj.data.needLevel > Player.Instance.levelHome) {
            String t = Localization.instance.Get("activityneedlevel");
            String tempString = String.Format(t, contObj.data.needLevel);
            TipsLogic.getTipsLogic().addTips(tempString);
            return;
        }
        GameActivityRoot thisGameAct = GameObject.Find("GameActivityRoot").GetComponent<GameActivityRoot>();
        // Maps each ID to a panel: MoneyIslandCoin passes 0 and MoneyIslandExp passes 1 to
        // OpenTreasureIsLand.
        switch(contObj.data.ID) {
            case GameActivityManage.Activity.DeathWheel:
                thisGameAct.OpenChipsMission();
                break;
            case GameActivityManage.Activity.TurnWar:
                thisGameAct.OpenCrystalMission();
                break;
            case GameActivityManage.Activity.MoneyIslandCoin:
                thisGameAct.OpenTreasureIsLand(0);
                break;
            case GameActivityManage.Activity.MoneyIslandExp:
                thisGameAct.OpenTreasureIsLand(1);
                break;
            default :
                break;
        }
    }
}
