/*
 * Draws a loading bar: UpdateProcess sets the main fill and moves two light sprites to its edge,
 * while ShowLightBar turns on a second bar that loops by itself each frame.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {
	public UILabel messageLabel;
	public UISprite processBar1;
	public UISprite light1;
	public UISprite lightBar;
	public UISprite processBar2;
	public UISprite light2;
	
	private bool processBar2Showed = false;
	private int baseWidth1;
	private int baseWidth2;
	private int lightOriginX1;
	private int lightOriginX2;

	private void Awake(){
		ShowLightBar(false);
	}
	
	/// <summary>
	/// Lights start half the bar width left of centre; width 400 gives origin -200, and 50% lands
	/// at x 0.
	/// </summary>
	private void Start(){
		baseWidth1 = processBar1.width;
		baseWidth2 = processBar2.width;
		lightOriginX1 = -baseWidth1/2;
		lightOriginX2 = -baseWidth2/2;
	}
	
	/// <summary>
	/// Fill grows 0.03 per frame and wraps to 0 at 1, about 34 frames a sweep.
	/// </summary>
	private void Update(){
		if(processBar2Showed){
			processBar2.fillAmount += 0.03f;
			if(processBar2.fillAmount>=1){
				processBar2.fillAmount = 0;
			}
			light2.gameObject.transform.localPosition = new Vector3(lightOriginX2+baseWidth2*processBar2.fillAmount, light2.transform.localPosition.y, 0f);
		}
	}
	
	public void UpdateProcess(float current, float total){
		float percentage = current/total;
		processBar1.fillAmount = percentage;
		// A zero percentage hides the edge light.
		light1.gameObject.SetActive(percentage!=0);
		light1.gameObject.transform.localPosition = new Vector3(lightOriginX1+baseWidth1*percentage, light1.transform.localPosition.y, 0f);
		lightBar.gameObject.transform.localPosition = new Vector3(lightOriginX1+baseWidth1*percentage, lightBar.transform.localPosition.y, 0f);
	}

	public void SetText(string text){
		messageLabel.text = text;
	}
	
	public void ShowLightBar(bool show){
		processBar2Showed = show;
		processBar2.gameObject.SetActive(show);
		light2.gameObject.SetActive(show);
	}
}
