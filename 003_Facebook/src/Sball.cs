/*
 * A ball projectile that advances at attack.position units per second while iTween sways it
 * sideways at speed attack.range1. It damages any enemy within range of its flattened position and
 * removes itself after travelling attack.baseAngle units. The looped sound is keyed by owner name
 * and id, so DestoryBall stops only this ball's loop.
 */
using UnityEngine;
using System.Collections.Generic;

public class Sball : MonoBehaviour {
	[HideInInspector]
	public  ActorController actor;
	private float distance;
	private Vector3 startPoint;
	[HideInInspector]
	[SerializeField]
	public string attackData;
	private AttackData attack;

	private bool d;
	private string id;
	private string soundOwner;
	void Awake () {
		id = "a"+Time.time.ToString();
		// Awake reads actor and attackData, so both must be set before it runs.
		attack = actor.actor.attackDatas[attackData];

		startPoint = transform.position;
		transform.localScale = Vector3.one * actor.actor.scale;
		GameTool.RescaleParticleSystem(gameObject,actor.actor.scale);
		soundOwner = actor.name;
		AudioManager.PlaySoundLoop("Sound8_leiguangqiu",soundOwner,id);
		// d starts false, so the first leg moves -range2/2 in x to one edge of the sweep.
		// ChangeDirect then flips d and moves the full range2 each time, and its oncomplete keeps
		// the sway going until the ball is destroyed.
		iTween.MoveBy(gameObject,iTween.Hash("x",d ? attack.range2 / 2 : - attack.range2 / 2,"speed",attack.range1,"easetype",iTween.EaseType.easeInOutSine,"oncomplete","ChangeDirect"));
	}
	
	void ChangeDirect(){
		d = !d;
		iTween.MoveBy(gameObject,iTween.Hash("x",d ? attack.range2 : -attack.range2,"speed",attack.range1,"easetype",iTween.EaseType.easeInOutSine,"oncomplete","ChangeDirect"));
	}

	void Update () {
		distance += attack.position * GameTool.DetalTime;
		transform.Translate(Vector3.forward * attack.position * GameTool.DetalTime);

		AttackCheck();

		// distance accumulates the same per-frame step used in Translate, so it measures forward
		// travel only, not the sideways sway.
		if(distance > attack.baseAngle){
			DestoryBall();
		}
	}

	void AttackCheck(){
		if(actor == null){
			return;
		}
		if(!actor.actor.IsFight){
			return;
		}
		
		if(GameState.isSupering){
			return;
		}
		List<ActorController>actors = FightSceneManager.instance.actors;
		for(int i = 0 ; i < actors.Count ; ++i){
			if(!actor.CanHitTheActor(actors[i],false)){
				Debug.Log("hit owner "+actors[i].name);
				continue;
			}
			// startPoint is overwritten at the end of each check, so this rejects frames where the
			// height changed by more than 2 units since the previous check.
			if(transform.position.y > startPoint.y + 2 || transform.position.y < startPoint.y - 2)
				continue;
			// The hit radius is ActorRange + attack.angle × scale, for example 1 + 0.5 × 2 = 2
			// units.
			if(Vector3.Distance(GameTool.PositionY0(transform.position),GameTool.PositionY0(actors[i].playerCenter.position))  < actors[i].actor.ActorRange + attack.angle * actor.actor.scale){

				actor.HitedActor(actors[i],transform.position,transform.forward,actor.actor.GetAttackData(attackData));
				actor.HitedPerformance(actors[i],actor.actor.GetAttackData(attackData));
				DestoryBall();
			}
		}
		startPoint = transform.position;
	}

	void DestoryBall(){
		AudioManager.StopSound("Sound8_leiguangqiu",soundOwner,id);
		Destroy(gameObject);
	}
}
