/*
 * Shows the PVE win result. Earned stars appear half a second apart with their locks hidden, while
 * unearned slots keep a lock that ReleaseALock can shake and fade out. ShowMessage shows a
 * localized openPveLevel text, or hides it when the level is negative.
 */
using UnityEngine;

public class PVEWinUI : MonoBehaviour
{
	public UISprite[] starSprites;
	public UISprite[] lockSprites;	//锁头样式

	public UILabel titleLabel;
	public UILabel messageLabel;
	public GameObject messageObject;

	void Start()
	{
		messageObject.SetActive (false);
		for(int i = 0;i<starSprites.Length;i++)
		{
			starSprites[i].spriteName = "overstar1";
			starSprites[i].gameObject.SetActive(false);
		}
	}

	void Update()
	{
	}

	public void Init(int star,string text)
	{
		Debug.LogError("init pve win ui:"+star+"  "+text);
		SetStars(star);

		titleLabel.text = Localization.Localize(text);
	}

	void SetStars(int star)
	{
		// lockSprites must be at least as long as starSprites.
		for(int i = 0;i<starSprites.Length;i++)
		{
			if(i<star)
			{
				Invoke("ShowStar",i*0.5f);
				lockSprites[i].gameObject.SetActive(false);
			}
			else
			{
				lockSprites[i].gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Counts the stars shown so far; each delayed ShowStar call reveals the next index.
	/// </summary>
	int i = 0;
	void ShowStar()
	{
		Debug.LogError("show star:"+i);
		starSprites[i].gameObject.SetActive(true);
		i++;
	}

	public void ReleaseALock(int i)
	{
		Debug.LogError("release a lock:"+i);
		iTween.ShakePosition(lockSprites[i].gameObject,Vector3.one*0.1f,1);

		lockSprites[i].GetComponent<TweenAlpha>().enabled = true;
		lockSprites[i].GetComponent<TweenPosition>().enabled = true;
	}

	public void ShowMessage(int level)
	{
		if (level<0)
		{
			messageObject.SetActive(false);
		}
		else
		{
			messageObject.SetActive(true);

			messageLabel.text = Localization.instance.Get("openPveLevel" + level);
		}

	}
}
