/*
 * Holds a set of movement, dodge, attack-range and special-skill timing values, and builds a
 * name-to-distance table from aiAttackDistanceStr that GetBossAttackDistance reads, so
 * InitAiDistance must run first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AnimBaseData {
	public string id;
	/** 
	 * 普通攻击距离
	 */
	public float attackDistance;
	
	/** 
	 * 被击退距离
	 */
	public float hitedRange;
	
	/** 
	 * 闪避距离
	 */
	public float dodgeAtkDistance;
	
	/** 
	 * 闪避距离
	 */
	public float dodgeDistance;
	
	/** 
	 * 闪避时间
	 */
	public float dodgeWaitTime;
	
	/** 
	 * 必杀技攻击距离
	 */
	public float xlAtkDistance;
	
	public float xlAiDistanceFar;
	public float xlAiDistanceClose;
	public int normalAttackTimes;
	
	/** 
	 * 移动速度
	 */
	public float moveSpeed;
	
	/** 
	 * 必杀技移动速度
	 */
	public float xlSpeed;
	/** 
	 * 出刀以后的时间
	 */
	public float xlTime1;
	/** 
	 * 跳走前的时间
	 */
	public float xlTime2;
	/** 
	 * 跳回来以后慢慢动的时间
	 */
	public float xlTime3;
	public string aiAttackDistanceStr;
	public int hitMp;
	private Dictionary<string,float> aiAttackDistance;
	public void InitAiDistance(){
		aiAttackDistance=new Dictionary<string, float>();
		string[] infos=aiAttackDistanceStr.Trim().Split(',');
		foreach(string info in infos){
			string[] ss=info.Split ('@');
			aiAttackDistance.Add(ss[0],GameTool.StrToFloat(ss[1]));
		}
	}
	public float GetBossAttackDistance(string anim){
		Debug.Log ("get boss attack distance :"+anim);
		// An unknown name throws KeyNotFoundException.
		return aiAttackDistance[anim];
	}
}
