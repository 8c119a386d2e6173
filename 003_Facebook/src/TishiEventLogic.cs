using UnityEngine;

/// <summary>
/// The event notice bar, a child of netTotalLogic (UI/prefab/tishiEvent). HeartEvent shows server
/// notices here, such as the stop-server warning; one notice shows at a time for showTime seconds.
/// </summary>
public class TishiEventLogic : MonoBehaviour {

	private static TishiEventLogic instance;

	public UILabel label;
	public float showTime = 10f;

	void Awake() {
		instance = this;
	}

	void Start() {
		UITool.CloseUI(label.gameObject);
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	public static TishiEventLogic getTishiEventLogic() {
		return instance;
	}

	/// <summary>
	/// True while a notice is showing; HeartEvent waits for it to close before the next one.
	/// </summary>
	public bool isopenLabel() {
		return NGUITools.GetActive(label.gameObject);
	}

	public void addEvent(string cont) {
		label.text = cont;
		UITool.OpenUI(label.gameObject);
		Invoke("closeLabel", showTime);
	}

	public void closeLabel() {
		UITool.CloseUI(label.gameObject);
	}
}
