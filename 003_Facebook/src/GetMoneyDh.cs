/*
 * Plays a coin-burst animation. startDh swaps the moneyBj panel for dhBj and dh. addBullet clones
 * the bullet template under dh and flies each clone along a short arc with iTween. Update watches
 * dh until it has one child left, then restores the panels and closes the PveMission tip.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
public class GetMoneyDh : MonoBehaviour
{

	public GameObject moneyBj;
	public GameObject dhBj;
	public GameObject dh;
	public GameObject bullet;
	
	
	float x;
	float y;
	float px;
	int bulletNum;
	
	System.Random r = new System.Random ();
	List<GameObject> list = new List<GameObject> ();
	
	//开启动画
	public void startDh ()
	{
		UITool.CloseUI (moneyBj);
		UITool.OpenUI (dhBj);
		UITool.OpenUI (dh);
		
	}
	
	public void addBullet (Vector3 v, int moneyNum)
	{
		//在一个指定的位置偏移一点位置来添加一个UI对象;
		UITool.OpenUI (bullet);
		bullet.transform.position = v;
		list.Clear ();
		// One clone per 100 of moneyNum, clamped to 5..15: 340 gives 5, 900 gives 9 and 2000 gives
		// 15.
		bulletNum = moneyNum /100;
		if (bulletNum < 5) {
			bulletNum = 5;
		}else if(bulletNum > 15)
		{
			bulletNum = 15;
		}
		
		for (int i = 0; i < bulletNum; i++) {
			
			GameObject tempBullet = NGUITools.AddChild (dh, bullet);
			list.Add(tempBullet);
			x = bullet.transform.localPosition.x;
			y = bullet.transform.localPosition.y;
			if (i % 2 == 0) {
				// Even indices spread right and odd ones left, by 8 per pair plus a random 0..29.
				// For example, i=4 gives 16 and i=3 gives -8, each plus the random part.
				px = i / 2 * 8 + (r.Next () % 30);
			} else {
				px = -i / 2 * 8 - (r.Next () % 30);
			}

			// Arc path: up 50 at the midpoint, back down to the start height, then 20 lower.
			Vector3[] path = new Vector3[4];
			path [0] = new Vector3 (x, y, 0);
			path [1] = new Vector3 (x + (px / 2), y + 50, 0);
			path [2] = new Vector3 (x + px, y, 0);
			path [3] = new Vector3 (x + px, y - 20, 0);
			
			tempBullet.transform.localScale = Vector3.zero;
			iTween.ScaleTo (tempBullet, iTween.Hash (
					"Scale", Vector3.one,
					"easetype", iTween.EaseType.easeOutBack,
					"time", 0.01f,
					"delay", 0.05f * i,
			"islocal", true));
			iTween.MoveTo (tempBullet, iTween.Hash ("path", path,
					"movetopath", false,
					"easetype", iTween.EaseType.linear,
					"time", 0.4f,
					"islocal", true,
					"delay", (0.05f * i),
					"oncomplete", "bulletDhEvent",
					"oncompletetarget", this.gameObject,
			"oncompleteparams", tempBullet));
		}
		// The template is shown only while cloning, so the clones are created active.
		UITool.CloseUI (bullet);
	}
	
	public void bulletDhEvent(GameObject tempBullet)
	{
		TweenPosition tp =  tempBullet.GetComponent<TweenPosition>();
		if(tp != null)
		{
			TweenPosition.MyStart(tp,-1);
			tp.from = tempBullet.transform.localPosition;
		}else
		{
			Destroy(tempBullet);
		}
	}
	
	public bool isDHEnd ()
	{
		// Finished means dh is down to exactly one child.
		if (dh.transform.childCount == 1) {
			return true;
		}
		
		return false;
	}
	
	void Update ()
	{
		if (NGUITools.GetActive (dh) && isDHEnd () ) {
            DHEndLogic();
		    GameObject Home = GameObject.Find ("PveMission");
		    if(null != Home)
		    {
				Home.GetComponent<PveMission> ().CloseGetMoreTip ();
                
		    }
		}
	}
	
	public void DHEndLogic()
	{
        UITool.OpenUI (moneyBj);
        UITool.CloseUI (dhBj);
        UITool.CloseUI (dh);
	}
}
