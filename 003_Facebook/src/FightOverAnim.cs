/*
 * Plays a fight-over banner. Init records a start time and restarts the words tween. Update then
 * fills the left backing over the first half of flashTime and the right over the second half,
 * revealing the words afterwards. It uses realtimeSinceStartup, so it keeps running while time is
 * scaled.
 */
using UnityEngine;

public class FightOverAnim : MonoBehaviour 
{
	public UISprite words;
	public UISprite labelBackL;
	public UISprite labelBackR;
	public GameObject warUI;
	
	float startTime;
	float flashTime = 0.4f;

	void Awake()
	{
		words.gameObject.SetActive(false);
	}

	void Start()
	{
		words.SpritWH();
	}

	public void Init()
	{
		startTime = Time.realtimeSinceStartup;
		UITweener ut = words.GetComponent<UITweener>();
		ut.Reset();
		ut.PlayForward();
	}
	
	void Update()
	{
		float dTime = Time.realtimeSinceStartup - startTime;
		if(dTime<flashTime/2f)
		{
			labelBackL.fillAmount = dTime/(flashTime/2f);
			labelBackR.fillAmount = 0;
		}
		else if(dTime<flashTime)
		{
			labelBackL.fillAmount = 1;
			// With flashTime 0.4 and dTime 0.3, the right fill is (0.3-0.2)/0.2 = 0.5.
			labelBackR.fillAmount = (dTime-flashTime/2f)/(flashTime/2f);
		}
		else
		{
			if(!words.gameObject.activeSelf)
			{
				words.gameObject.SetActive(true);
			}
			labelBackL.fillAmount = 1;
			labelBackR.fillAmount = 1;
		}
	}

	public void ScaleOver()
	{
		iTween.ShakePosition(warUI,Vector3.one*0.1f,0.8f);
	}
}
