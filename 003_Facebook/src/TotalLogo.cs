/*
 * Boots the logo scene. Awake resets shared static state and settings, Start fills the version
 * label, and Update waits for ResourceLoader before enabling LogoLogic, which runs the download
 * steps. LogoLogic writes the static loadCount and loadMaxCount, and this script draws them as
 * progress; for example, 14 of 28 shows a half-full bar.
 */
using UnityEngine;
using System;
using System.Threading;
using System.Globalization;


public class TotalLogo : MonoBehaviour
{
	public LogoLogic logic;
	bool isStart = false;
	public static float loadCount = 0;
	public GameObject reLoadObject;
	//滚动条
	public static float loadMaxCount = 22;
	public UILabel versionLabel;
	public LoadingBar loadingBar;
	private float myEndtime;
	private float fillNum;
	private float fillNum2;
	
	
	
	void Awake ()
	{

		Load.renewType=0;
		CloseManager.stackClear ();
		Time.timeScale = 1f;
		Player.setInstanceNull ();
		TeacherData.screen = "logo";
		UITool.addTotalLogic ();
		UITool.initStaticData ();
		
		string language=GameSetting.getSystemLanguage();
		// Any language other than Chinese switches the thread culture to en-US, so number and date
		// formatting follow that culture.
		if(!language.Equals("Chinese"))
		{			
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		}

		Application.targetFrameRate = 30;
		NetError.netError = 0;
		TotalLogic.isSendMessage = false;
		TotalLogic.isSendStart = false;
		loadCount = 0;
		
		Logic.isUnion = 0;
		Resources.UnloadUnusedAssets ();
		
		loadMaxCount = 28f;
		System.GC.Collect ();
		
		
		//TalkingData统计;
		TalkingDataManager.Init ();
		TalkingDataManager.OnEvent("App:CsStart");

	}

	void Start ()
	{

        GameSetting.SetQualityByPlatform();
        GameSetting.CheckLD();
		// Gives ResourceLoader 180 seconds; once that passes without it finishing, Update sets net
		// error 30.
		myEndtime = Time.time + 180;
		versionLabel.text = AndroidTools.GetVersion ();
		if(GameSetting.isTest)
		{
			versionLabel.text="testtt:"+GameSetting.BigVersion;
		}
		loadingBar.ShowLightBar (true);
		
		
		loadingBar.SetText (Localization.Localize ("loadMessage"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
			return;
		}

		if (!isStart) {
            if (ResourceLoader.IsDone) {
				// LogoLogic receives no Update calls until it is enabled here.
				logic.enabled = true;
				isStart = true;
			} else {
				if (Time.time >= myEndtime) {
					NetError.netError = 30;
				}
			}

		}
	
		if (ResourceLoader.IsDone) {
			loadingBar.UpdateProcess (loadCount, loadMaxCount);
		}
		
		
	}

	
	public void reLoad ()
	{
		ResourceLoader.instance.ClearXmlVersions ();
		
		Load.init("logo",true);
		UITool.loadScreen ("load");
	}
	
	void OnDestroy ()
	{
		TalkingDataManager.Quit ();
	}
	
	
	
	
}
