using UnityEngine;

/// <summary>
/// The settings panel of home (UI/prefab/home/SettingUI): music and sound switches, kept in
/// PlayerPrefs "ismusic"/"issound" as LogoLogic reads them, and the chat language list (SetUI).
/// HomeLogic.openSetting opens it and sends init.
/// </summary>
public class SettingUI : MonoBehaviour {

	public static bool isLoad = false;              //旧账号已读取 (LoadOldResponse)
	public static bool isSendMessageOk = false;     //重置完成 (RenewResponse)

	public GameObject musicOff;
	public GameObject soundOff;
	public SetUI setUI;
	private GameObject myHome;

	void Start() {
		myHome = GameObject.Find("homeMain2D");
	}

	public void init() {
		initSwitch();
		UITool.CloseUI(setUI.gameObject);
		CloseManager.BackEvent backEvent = new CloseManager.BackEvent(cancelClickBackKey);
		CloseManager.PushEvent(backEvent);
	}

	private void initSwitch() {
		if (GameSetting.hasMusic) {
			UITool.CloseUI(musicOff);
		} else {
			UITool.OpenUI(musicOff);
		}
		if (GameSetting.hasSound) {
			UITool.CloseUI(soundOff);
		} else {
			UITool.OpenUI(soundOff);
		}
	}

	public void musicClick() {
		GameSetting.hasMusic = !GameSetting.hasMusic;
		PlayerPrefs.SetInt("ismusic", GameSetting.hasMusic ? 1 : 0);
		initSwitch();
	}

	public void soundClick() {
		GameSetting.hasSound = !GameSetting.hasSound;
		PlayerPrefs.SetInt("issound", GameSetting.hasSound ? 1 : 0);
		// Loops already playing would go on without an owner to stop them.
		if (!GameSetting.hasSound) {
			AudioManager.ClearLoopSounds();
		}
		initSwitch();
	}

	public void languageClick() {
		UITool.OpenUI(setUI.gameObject);
		setUI.init();
	}

	public void cancelClick() {
		cancelClickBackKey();
		CloseManager.DoTuchClose();
	}

	public void cancelClickBackKey() {
		if (myHome != null) {
			myHome.SendMessage("openHome");
		}
		UITool.CloseUI(gameObject);
	}
}
