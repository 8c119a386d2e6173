using UnityEngine;

/// <summary>
/// The settings panel of home (UI/prefab/home/SettingUI): music and sound switches, kept in
/// PlayerPrefs "ismusic"/"issound" as LogoLogic reads them, the chat language list (SetUI), a mail
/// to the GM (525), loading an old account (530) and starting the account anew (533).
/// HomeLogic.openSetting opens it and sends init.
/// </summary>
public class SettingUI : MonoBehaviour {

	public static bool isLoad = false;              //旧账号已读取 (LoadOldResponse)
	public static bool isSendMessageOk = false;     //重置完成 (RenewResponse)

	public GameObject musicOff;
	public GameObject soundOff;
	public SetUI setUI;
	public UIInput gmCont;
	public UIInput gmEmail;
	public UIInput oldAccount;
	public UIInput oldName;
	public UIInput oldCode;
	public GameObject wait;
	private GameObject myHome;

	void Start() {
		myHome = GameObject.Find("homeMain2D");
	}

	// LoadOldResponse loads the logo scene itself on success; either reply ends the wait. A renewed
	// account starts again from the logo scene.
	void Update() {
		if (isLoad) {
			isLoad = false;
			UITool.CloseUI(wait);
		}
		if (isSendMessageOk) {
			isSendMessageOk = false;
			UITool.loadScreen("logo");
		}
	}

	public void init() {
		initSwitch();
		UITool.CloseUI(setUI.gameObject);
		UITool.CloseUI(wait);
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

	public void gmClick() {
		CheckWarMessage.INSTANCE.sendGm(gmCont.value, gmEmail.value);
	}

	public void loadOldClick() {
		isLoad = false;
		UITool.OpenUI(wait);
		CheckWarMessage.INSTANCE.sendLoadOld(oldAccount.value, oldName.value, oldCode.value);
	}

	public void renewClick() {
		isSendMessageOk = false;
		UITool.OpenUI(wait);
		CheckWarMessage.INSTANCE.sendRenew();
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
