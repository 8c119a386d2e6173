using UnityEngine;
using FacebookWP8Client;

/// <summary>
/// The share tip (UI/prefab/home/fbshareTip) of netTotalLogic. A result screen opens it and sends
/// init with its share kind (GameNotification_FaceBook.TYPE); the text is that of "fbshare" + kind
/// with "<a>" replaced by what the screen left in the statics. Sharing posts the text to the
/// player's Facebook wall through FacebookWP8Client.MainClass with the saved token.
/// </summary>
public class FBShareLogic : MonoBehaviour {

	public static string otherName = string.Empty;      //战报对手名
	public static string shopReward = string.Empty;     //抽到的奖励
	public static string winReward = string.Empty;      //打蛋奖励

	public UILabel contLabel;
	private int shareType;
	private bool isShareDown = false;

	void Update() {
		// The share callback only sets the flag; the panel is closed here on the next frame.
		if (isShareDown) {
			isShareDown = false;
			TipsLogic tips = TipsLogic.getTipsLogic();
			if (tips != null) {
				tips.addTips1(Localization.instance.Get("fbsharesuccess"));
			}
			closeClick();
		}
	}

	public void init(int type) {
		shareType = type;
		string str = Localization.instance.Get("fbshare" + type);
		switch ((GameNotification_FaceBook.TYPE)type) {
		case GameNotification_FaceBook.TYPE.Reward:
			str = str.Replace("<a>", shopReward);
			break;
		case GameNotification_FaceBook.TYPE.WinReward:
			str = str.Replace("<a>", winReward);
			break;
		case GameNotification_FaceBook.TYPE.RecordWin:
		case GameNotification_FaceBook.TYPE.RecordLoss:
			str = str.Replace("<a>", otherName);
			break;
		}
		contLabel.text = str;
	}

	/// <summary>
	/// Without a Facebook token (never signed in) the player is told to sign in first.
	/// </summary>
	public void shareClick() {
		string token = Player.Instance.facebook.token;
		if (token.Equals("-1")) {
			TipsLogic tips = TipsLogic.getTipsLogic();
			if (tips != null) {
				tips.addTips(Localization.instance.Get("fbnologin"));
			}
			return;
		}
		MainClass.GetInstence().ShareDown += OnShareDown;
		MainClass.GetInstence().PostMessage(Localization.instance.Get("fbsharetitle"),
			Localization.instance.Get("fbsharecaption"), contLabel.text, token);
	}

	public void OnShareDown() {
		MainClass.GetInstence().ShareDown -= OnShareDown;
		isShareDown = true;
	}

	public void closeClick() {
		GameObject.Find("netTotalLogic").SendMessage("closeFBShareTip");
	}
}
