/*
 * Fills a mission panel for one point and starts a fight from it. startUI reads localized title
 * and help text using the point id as a key suffix, and writes reward figures and the home level
 * into labels. It also sets Player.Instance.pveStarGold, starts the open tween and pushes
 * closeUIBackKey onto CloseManager. attackClick then rebuilds the attack list, loads the boss list
 * for the stored id, reports entry and enters a PVE fight. closeUI and closeUIBackKey both start
 * the close tween, but only closeUI calls CloseManager.DoTuchClose.
 */
using UnityEngine;

public class ContTeacher : MonoBehaviour
{

    public UILabel pointName;
    public GameObject tweenObject;
    private int mypointId;
    public UILabel moneyNum;
    public UILabel exppoolNum;
    public UILabel homeExpNum;
    public UILabel expHomeLevel;
    public UILabel rmbLabel;
    public UILabel eggLabel;
    public UILabel pveLevelTip;
    public UILabel helpLabel;
    
    public GameObject closeObject;

    public void startUI(int pointId)
    {
        mypointId = pointId;
        PointManage pointManage = Player.Instance.pointManage;
        PointData point = pointManage.getPointData(pointId);

        // For example, point 3 reads the keys "teachMissonT3" and "teachMissonH3".
        pointName.text = Localization.instance.Get("teachMissonT" + pointId);
        helpLabel.text = Localization.instance.Get("teachMissonH" + pointId);
        moneyNum.text = point.getMoney().ToString();
        homeExpNum.text = point.getExp().ToString();
        rmbLabel.text = point.getRmb().ToString();
        exppoolNum.text = point.getExpPool().ToString();


        Player.Instance.pveStarGold = point.getAddPassMoney();

        expHomeLevel.text = Player.Instance.levelHome.ToString();

        tweenObject.GetComponent<AnimUILogic>().start();

        
        // A new back event is pushed on every startUI, so each opening registers closeUIBackKey
        // once more.
        CloseManager.BackEvent backEvent = new CloseManager.BackEvent(closeUIBackKey);
        CloseManager.PushEvent(backEvent);
        
        // A point with no field effect still shows text: the fixed key "null" is looked up.
        if (point.fieldEffectText != null)
        {
            pveLevelTip.text = Localization.instance.Get(point.fieldEffectText);
        }
        else
        {
            pveLevelTip.text = Localization.instance.Get("null");
        }


        Debug.LogError(pointId);
        // Point 3 hides closeObject; every other id shows it.
        if (pointId == 3)
        {
            UITool.CloseUI(closeObject);
        }
        else
        {
            UITool.OpenUI(closeObject);
        }        
        eggLabel.text = point.getRewardNum().ToString();
    }

    public void closeUI()
    {
        tweenObject.GetComponent<AnimUILogic>().close();
        CloseManager.DoTuchClose();
    }
    public void closeUIBackKey()
    {
        tweenObject.GetComponent<AnimUILogic>().close();
    
    }
    public void endUI()
    {
        UITool.CloseUI(this.gameObject);
    }
    public void attackClick()
    {
        // Both arguments are zero here, where PointCont passes the level's wear value.
        Player.Instance.robotPlayer.initAtkList(0, 0);
        Player.Instance.pointManage.initBossRobotList(mypointId);
        MissionMessage.INSTANCE.SendInPoint(mypointId);
        Player.Instance.robotPlayer.setWarBufferList();

        UITool.inFight(true, null, GameState.FightMode.PVE);

        UITool.CloseUI(this.gameObject);
    }
}
