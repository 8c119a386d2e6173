/*
 * Shows a localized sprite label and shakes it: ReadyStart fetches the UISprite once, enables it
 * and, 0.6 s later, starts three overlapping shakes of growing amount; GoStart hides the label.
 */
using UnityEngine;

public class ReadyDH : MonoBehaviour {

#region 图片标签
	private UISprite label;//标签
#endregion
	
	
	//动画播放
	private void startDh(){
	
		Invoke("Shake", 0.6f);
	}
	
	//shake标签
	public void Shake() {
			//0.5秒抖动
			iTween.ShakePosition(this.gameObject, iTween.Hash("amount",  Vector3.one*0.01f, "time", 0.5f, "delay", 0f));
			iTween.ShakePosition(this.gameObject, iTween.Hash("amount",  Vector3.one*0.02f, "time", 0.5f, "delay", 0.5f));			
			iTween.ShakePosition(this.gameObject, iTween.Hash("amount",  Vector3.one*0.03f, "time", 2f, "delay", 1f));			
			//震幅量，抖动的总时间，颤动是在他们延迟之后开始发生的时间的量				
	}
	
	public void ReadyStart()
	{
		if(label == null){
			label = this.gameObject.GetComponent<UISprite>();
			UITool.setSpriteLanguage(label);
		}
		label.enabled = true;
		startDh();
	}
	
	public void GoStart()
	{
		// label is fetched only in ReadyStart, so GoStart must not run before it.
		label.enabled = false;
	}	
	

}
