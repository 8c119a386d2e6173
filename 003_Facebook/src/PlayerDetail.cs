using UnityEngine;

/// <summary>
/// A player's card (UI/prefab/playerDetail/playerdetail): name, title and the details text the
/// server sends with a look at a player. OtherPlayer fills it from the rival it has loaded; for the
/// player's own card it asks the server for the player's own look first.
/// </summary>
public class PlayerDetail : MonoBehaviour {

	public static string playerDetails = string.Empty;
	/// <summary>
	/// Set while the player's own look is asked for; LookOtherPlayerResponse clears it.
	/// </summary>
	public static bool isLoading = false;

	public UILabel nameLabel;
	public UILabel titleLabel;
	public UILabel detailLabel;
	private bool isShowMySelf = false;

	void Update() {
		// The answer loads the player's own look into otherData.
		if (isShowMySelf && !isLoading) {
			isShowMySelf = false;
			initMessage(Player.Instance.otherData.name, Player.Instance.otherData.currentUseTitle);
		}
	}

	public void ShowMySelf() {
		isShowMySelf = true;
		isLoading = true;
		HomeMessage.INSTANCE.SendLookMySelf();
	}

	/// <summary>
	/// The title is "achieveId-..." (as AchieveUI.titleAchieve) and shows as that achievement's cup
	/// name; an empty title shows "null".
	/// </summary>
	public void initMessage(string name, string title) {
		nameLabel.text = name;
		titleLabel.text = Localization.instance.Get("null");
		if (title != null && title != string.Empty) {
			int id;
			if (int.TryParse(title.Split('-')[0], out id)) {
				foreach (Achieve achieve in Player.Instance.achieveGame.achieveMap.Values) {
					if (achieve.id == id) {
						titleLabel.text = Player.Instance.achieveGame.GetAchieveCupStr(achieve);
					}
				}
			}
		}
		detailLabel.text = playerDetails;
	}

	public void closeClick() {
		UITool.CloseUI(gameObject);
	}
}
