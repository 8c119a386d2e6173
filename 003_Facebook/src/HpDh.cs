/*
 * Shows a hit effect on one of two bar groups, zhan or dun, hiding the other. Each start call
 * resets both sprites to full alpha, places the effect sprite at the given x and sets the Xue
 * sprite's width to dw. It then restarts both alpha tweens through TweenAlpha.MyStart. endZhan and
 * endDun hide their group.
 */
using UnityEngine;

public class HpDh : MonoBehaviour {
	public GameObject zhan;
	public GameObject dun;
	public GameObject dunXue;
	public GameObject dunTx;
	public GameObject zhanXue;
	public GameObject zhanTx;
	public void startZhanDh(int width,int dw,int d){
		UITool.OpenUI(zhan);
		UITool.OpenUI(zhanTx);
		UITool.CloseUI(dun);
		
		zhanTx.GetComponent<UISprite>().alpha = 1;
		zhanXue.GetComponent<UISprite>().alpha = 1;
		// zhan offsets the effect by d along x, while dun uses width alone with a fixed y of 5.
		zhanTx.transform.localPosition = new Vector3(width+d,0,0);
		zhanXue.GetComponent<UISprite> ().width = dw;
		TweenAlpha ta = zhanXue.GetComponent<TweenAlpha> ();
		TweenAlpha.MyStart (ta,-1);

		TweenAlpha ta1 = zhanTx.GetComponent<TweenAlpha> ();
		TweenAlpha.MyStart (ta1,-1);
	}
	public void startDunDh(int width,int dw){
		UITool.OpenUI(dun);
		UITool.OpenUI(dunTx);
		UITool.CloseUI(zhan);
		dunTx.GetComponent<UISprite>().alpha = 1;
		dunXue.GetComponent<UISprite>().alpha = 1;
		dunTx.transform.localPosition = new Vector3(width,5,0);
		dunXue.GetComponent<UISprite>().width = dw ;
		TweenAlpha ta = dunXue.GetComponent<TweenAlpha> ();
		TweenAlpha.MyStart (ta,-1);

		TweenAlpha ta1 = dunTx.GetComponent<TweenAlpha> ();
		TweenAlpha.MyStart (ta1,-1);
	
	}
	public void endDun(){
		UITool.CloseUI(dun);
	}
	public void endZhan(){
		UITool.CloseUI(zhan);
	}
}
