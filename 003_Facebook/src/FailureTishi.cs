/*
 * After init, fills a repair bar by 0.01 each frame, so it is full after about 100 frames. When
 * full, the UI closes itself, clears the player's fail flag and signals homeMain2D and Home3D to
 * resume.
 */
using UnityEngine;

public class FailureTishi : MonoBehaviour 
{
	public UISprite repairLoading;
	public UISprite homeAttacked1;
	public UISprite homeAttacked2;
	private bool isMax=true;
	// Use this for initialization
	public void init()
	{
		repairLoading.fillAmount=0;
		isMax=true;
		initBj();
	}
	// Update is called once per frame
	void Update () {
		repairLoading.fillAmount+=0.01f;
		if(repairLoading.fillAmount>=1&&isMax)
		{
			// isMax makes the completion steps run once, even though Update keeps raising the full
			// bar.
			isMax=false;
			repairLoading.fillAmount=1;
			UITool.CloseUI(gameObject);
			Player.Instance.isFailAction=false;
			GameObject go=GameObject.Find("homeMain2D");
			int a=0;
			go.SendMessage("openNotice",a);
			GameObject g=GameObject.Find("Home3D");
			g.SendMessage("RecoverRobots");
		}
	}

	void initBj()
	{
		UITool.setSpriteLanguage(homeAttacked1);
		UITool.setSpriteLanguage(homeAttacked2);
	}
}
