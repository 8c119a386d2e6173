/*
 * Controls the activity scene by showing one of four panels at a time, because each Open method
 * first closes all four. It also builds the Mill shop prefab under UI when it is first needed.
 * Other code can set the static activityIndex before the scene starts to choose the first panel. A
 * value of 1 opens the chips mission once and then resets to 0, and any other value opens the
 * activity list.
 */
using UnityEngine;

public class GameActivityRoot : MonoBehaviour {
    public GameObject GameActivityUI, ChipsMission, CrystalMission;
    public GameObject TreasureIsLand;
    public GameObject UI;
    GameObject myMill;
    GameObject temp;
    public static byte activityIndex = 0;

    void Start() {
        if(GameSetting.UILD) {
            temp = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
            myMill = NGUITools.AddChild(UI, temp);
            myMill.transform.localScale = new Vector3(1.0f / 320.0f, 1.0f / 320.0f, 1.0f / 320.0f);
            UITool.CloseUI(myMill);
            temp = null;
        }


        switch(activityIndex) {
            case 0: OpenGameActivityUI(); break;
            case 1: OpenChipsMission(); activityIndex = 0; break;
            default: OpenGameActivityUI(); break;
        }
        AudioManager.PlayMusic("Music0_baolei-03");
    }

    public void OpenGameActivityUI() {
        CloseAll();

        UITool.OpenUI(GameActivityUI);
        GameActivityUI.SendMessage("initDragPanel");
    }

    public void OpenChipsMission() {
        CloseAll();

        UITool.OpenUI(ChipsMission);
    }

    public void OpenCrystalMission() {
        CloseAll();

        UITool.OpenUI(CrystalMission);
    }

    public void OpenTreasureIsLand(byte b) {
        CloseAll();

        UITool.OpenUI(TreasureIsLand);
        TreasureIsLand.SendMessage("Init", b);
    }

    void CloseAll() {
        UITool.CloseUI(GameActivityUI);
        UITool.CloseUI(ChipsMission);
        UITool.CloseUI(CrystalMission);
        UITool.CloseUI(TreasureIsLand);
    }

    public void OpenShopClick() {
        // The Mill is built here only on first use. When UILD was set, Start has already built and
        // hidden it, so this block is skipped.
        if(myMill == null) {
            temp = Resources.Load("UI/prefab/home/Mill", typeof(GameObject)) as GameObject;
            myMill = NGUITools.AddChild(UI, temp);
            myMill.transform.localScale = new Vector3(1.0f / 320.0f, 1.0f / 320.0f, 1.0f / 320.0f);
            temp = null;
        }
        UITool.OpenUI(myMill);
        myMill.SendMessage("init");
        myMill.SendMessage("initDragPanel");
    }
}
