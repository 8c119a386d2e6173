/*
 * Plays the fade used when screens open and close: startDH opens bjPanel and runs the first
 * TweenAlpha, startEnd hides the panel and sets UITool.isScreenStartOk. endDH and endDH1 run the
 * second TweenAlpha; endDH1 also, when GameSetting.UILD is false, clears audio and part skins,
 * unloads assets and loads Load.levelName asynchronously. endEnd then loads radar or load only
 * when no such load was started, and isRedar is a one-shot request for radar.
 */
using UnityEngine;
using System.Collections;

public class StartBj : MonoBehaviour {
    public static bool isRedar = false;
    public GameObject tweenBj;
    public GameObject bjPanel;
    TweenAlpha[] tweenAlpha;
    bool isLoad;
    
    void Start() {

        if (tweenAlpha == null)
        {
            tweenAlpha = tweenBj.GetComponents<TweenAlpha>();
        }
	}
	
	public void startDH()
    {
        UITool.OpenUI(bjPanel);
        if (tweenAlpha == null)
        {
            tweenAlpha = tweenBj.GetComponents<TweenAlpha>();
        }
        // tweenAlpha is filled in Start or here; endDH and endDH1 read index 1 without refetching,
        // so they rely on one of these having run.
        UITweener.MyBegin<TweenAlpha>(tweenAlpha[0], -1f);
        AudioManager.PlaySoundOnce("Sound30_jiemianqiehuan");
    }

    public void startEnd()
    {
        UITool.CloseUI(bjPanel);
        UITool.isScreenStartOk = true;
    }
    public void endDH1()
    {
        // Reset first so an endEnd following a UILD run is not blocked by an earlier load.
        isLoad = false;
        
            UITool.OpenUI(bjPanel);
            UITweener.MyBegin<TweenAlpha>(tweenAlpha[1], 0.6f);
            if (!GameSetting.UILD)
            {
                isLoad = true;
                AudioManager.ClearLoopSounds();
                PartSkinLoader.instance.AllClear();

                PartSkinLoader.instance.clearAssetBundle();
                Resources.UnloadUnusedAssets();
                StartCoroutine(loadScene(Load.levelName));
                if (Load.levelName.Equals("home") || Load.levelName.Equals("homeNoon") || Load.levelName.Equals("homeNight"))
                {
                    Player.Instance.achieveGame.completeAchieve();
                    HomeMessage.INSTANCE.sendGetLeagueShow();
                    if (Player.Instance.myunion.myUnion != null && !Home.isUnionTip)
                    {
                        UnionMessage.INSTANCE.sendTips(Player.Instance.myunion.talkindex);
                    }
                }
            }
        
    }
    public void endDH()
    {
        UITool.OpenUI(bjPanel);
        UITweener.MyBegin<TweenAlpha>(tweenAlpha[1], 0.6f);
    }
    public void endEnd()
    {
        if (!GameSetting.UILD && isLoad)
        {
            // A scene load from endDH1 is already running, so no second screen is loaded.
            return;
        }
        if (isRedar)
        {
            // Cleared before loading so the next transition falls back to the normal path.
            isRedar = false;
            UITool.loadScreen("radar");
        }
        else if (TeacherData.screen.Equals("assemble"))
        {
            UITool.loadScreen("load");
            Home.isrobotUP = true;
        }
        else
        {
            UITool.loadScreen("load");
        }
    }

    public AsyncOperation async;



    IEnumerator loadScene(string name)
    {
        // Stored in the public field so the operation can be read while the load runs.
        async = Application.LoadLevelAsync(name);
        yield return async;

        
    }
}
