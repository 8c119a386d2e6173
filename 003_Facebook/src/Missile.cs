/*
 * A projectile fired by an ActorController. A non-tracking missile flies a three-point iTween arc
 * to a ground target whose distance is clamped between attack.range2 and attack.range1. A tracking
 * missile steers toward trackAimer every frame and dives after attack.range2 seconds. Each Update
 * either explodes the missile once it is at or below y = 0 (Boomb, area damage using the "_bomb"
 * attack data) or runs AttackCheck, a direct-hit test against every enemy circle. Both paths end
 * in DestroyMissile, which stops the child particles and the looped sound keyed by owner name and
 * id.
 */
using UnityEngine;
using System.Collections.Generic;

public class Missile : MonoBehaviour {
	[HideInInspector]
	public  ActorController actor;
	[HideInInspector]
	public  Vector3 hitedPosition;
	[HideInInspector]
	public  bool counter_back = false;
	[HideInInspector]
	public  bool track;
	[HideInInspector]
	public  ActorController trackAimer;
	[HideInInspector]
	public  string attackData;
	private AttackData attack;
	private float trackStartTime;
	private float trackAngle;

	private Vector3[] paths = new Vector3[3];
	private string id;
	public bool down;
	private string soundName;

	/// <summary>
	/// Awake reads actor, attackData, track, hitedPosition and down, so those fields must already
	/// hold values when Awake runs.
	/// </summary>
	void Awake () {
		attack = actor.actor.attackDatas[attackData];
		// In a tracking missile baseAngle is the turn rate in degrees per second; otherwise it is
		// the arc's flight time (see the MoveTo below).
		trackAngle = attack.baseAngle;
		trackStartTime = Time.time;
		transform.localScale = actor.actor.scale * Vector3.one;
		GameTool.RescaleParticleSystem(gameObject,actor.actor.scale);

		// The owner name plus this time-based id identify the looped sound, so DestroyMissile
		// stops this missile's loop and no other.
		id = "m"+Time.time.ToString();
		soundName = actor.name;
		// Tracking missiles skip the arc setup entirely and are moved only by Update.
		if(track){
			AudioManager.PlaySoundLoop("Sound25_genzongdaodan",soundName,id);
			return;
		}		

		paths[0] = transform.position;
		
		paths[2] = GameTool.PositionY0(hitedPosition);
		if(!down){
			// range2 acts as the minimum and range1 as the maximum distance. With range2 = 5 and
			// range1 = 20, a target 3 away is moved to 5 ahead along forward, and a target 30 away
			// is moved to 20 ahead.
			if(Vector3.Distance(paths[0],paths[2]) < attack.range2){
				paths[2] = GameTool.PositionY0(paths[0] + transform.forward * attack.range2);
			}else if(Vector3.Distance(paths[0],paths[2]) > attack.range1){
				paths[2] = GameTool.PositionY0(paths[0] + transform.forward * attack.range1);
			}
		}else{
			// A dropping missile targets the ground directly below its launch point.
			paths[2] = GameTool.PositionY0(paths[0]);
		}

		// Ending the path one unit below ground ensures position.y reaches 0 or less, so Update
		// always triggers Boomb.
		paths[2] -= Vector3.up;
		
		// The control point sits two-thirds of the way across horizontally. Its height is 0.75 of
		// the launch height when dropping, and attack.position otherwise.
		if(down)
			paths[1] = new Vector3(paths[0].x+(paths[2].x - paths[0].x)/1.5f,paths[0].y * 0.75f,paths[0].z+(paths[2].z - paths[0].z)/1.5f) ;
		else
			paths[1] = new Vector3(paths[0].x+(paths[2].x - paths[0].x)/1.5f ,attack.position,paths[0].z+(paths[2].z - paths[0].z)/1.5f);
		iTween.MoveTo(gameObject,iTween.Hash("path",paths,"movetopath",true,"orienttopath",true,"time",attack.baseAngle,"easetype",iTween.EaseType.linear)); //飞行速度/距离
	}

	private bool droped;
	void Update () {

		if(track){			
			// Steering works on the XZ plane. The turn per frame is trackAngle × DetalTime, for
			// example 90 × 0.02 = 1.8 degrees. It is capped by the angle between the flattened
			// backward vector and the target direction, and its sign comes from the Y of their
			// cross product.
			Vector3 dir = GameTool.PositionY0(trackAimer.playerCenter.position) - GameTool.PositionY0(transform.position);
			Vector3 p1 = GameTool.PositionY0(transform.position);
			Vector3 back = GameTool.PositionY0(transform.position - transform.forward) - p1;
			bool positiveTurn = Vector3.Cross(back, dir).y < 0;
			float turn = trackAngle * GameTool.DetalTime;
			float maxTurn = Vector3.Angle(back, dir);
			if(turn > maxTurn)
				turn = maxTurn;
			if(!positiveTurn)
				turn = -turn;
			transform.RotateAround(p1,Vector3.up,turn);
			// The forward speed of a tracking missile is attack.range1 units per second.
			transform.Translate(Vector3.forward * attack.range1 * GameTool.DetalTime);


			// After range2 seconds, a one-second two-point tween carries the missile range1
			// forward and below ground. droped keeps the tween from restarting every frame.
			if(GameState.GetTimePass(trackStartTime) > attack.range2 && !droped){

				paths = new Vector3[2];
				paths[0] = transform.position;
				paths[1] = GameTool.PositionY0(transform.position + transform.forward * attack.range1) - transform.up;
				iTween.MoveTo(gameObject,iTween.Hash("path",paths,"movetopath",true,"orienttopath",true,"time",1f,"easetype",iTween.EaseType.linear)); //飞行速度/距离
				droped = true;
				Debug.Log("drop");
			}
			
		}	

		if(transform.position.y <= 0){
			Boomb();
		}else{
			AttackCheck();
		}

		
		
	}

	void AttackCheck(){
		if(actor == null){
			return;
		}
		if(!actor.actor.IsFight){
			return;
		}

		// No hits are registered while GameState.isSupering is set.
		if(GameState.isSupering){
			return;
		}
		// Touching a block explodes the missile instead of hitting an actor.
		if(actor.CheckHitBlock(transform.position,actor.actor.GetAttackData(attackData))){
			Boomb();
			return;
		}

		List<ActorController>actors = FightSceneManager.instance.actors;
		Vector2 v1 = Vector2.zero;
		Vector2 v2 = Vector2.zero;
		for(int i = 0 ; i < actors.Count ; ++i){

			if(!actor.CanHitTheActor(actors[i],counter_back))
				continue;

			// Broad test: the 2D segment from paths[0] to the current position against the
			// target's ActorRange circle, with v1 receiving an intersection point that is used as
			// the hit position. The narrow test below also requires the current flattened distance
			// to be inside the range.
			if(GameTool.LineInterCircle(actor.GetV2(paths[0]),actor.GetV2(transform.position),
			                                actor.GetV2(actors[i].playerCenter.position),actors[i].actor.ActorRange,
			                                ref v1,ref v2)){

				if(Vector3.Distance(GameTool.PositionY0(transform.position),GameTool.PositionY0(actors[i].playerCenter.position))  <  actors[i].actor.ActorRange){

					// The explosion effect is skipped for targets with counter_attack set, but the
					// hit is still applied.
					if(!actors[i].actor.counter_attack)
						EffectManager.instance.SetEffect("explosion2",GameTool.PositionY0(transform.position),Quaternion.identity,actor.actor.scale,actor.transform);

					actor.HitedActor(actors[i],new Vector3(v1.x,transform.position.y,v1.y),
					                 GameTool.PositionY0((actors[i].playerCenter.position - transform.position)).normalized,
					                 actor.actor.GetAttackData(attackData));
					actor.HitedPerformance(actors[i],actor.actor.GetAttackData(attackData));

					// Unity defers Destroy to the end of the frame, so the loop continues and
					// other actors in range this frame can also be hit.
					DestroyMissile();
				}
			}
		}

	}

	/// <summary>
	/// The deferred Destroy lets the effect below still read this transform's position.
	/// </summary>
	void Boomb(){
		DestroyMissile();
		EffectManager.instance.SetEffect("explosion2",GameTool.PositionY0(transform.position),Quaternion.identity,actor.actor.scale,actor.transform);
		AudioManager.PlaySoundOnce("Sound10_paodanbaozha");
		if(!actor.actor.IsFight){
			return;
		}
		
		if(GameState.isSupering){
			return;
		}
		List<ActorController>actors = FightSceneManager.instance.actors;
		for(int i = 0 ; i < actors.Count ; ++i){
			if(!actor.CanHitTheActor(actors[i],counter_back))
				continue;

			// The blast radius is ActorRange + attack.angle × scale, for example 1 + 2 × 1.5 = 4
			// units.
			if(Vector3.Distance(GameTool.PositionY0(transform.position),GameTool.PositionY0(actors[i].playerCenter.position))  <  actors[i].actor.ActorRange + attack.angle * actor.actor.scale){
				actor.HitedActor(actors[i],actors[i].playerCenter.position,GameTool.PositionY0((actors[i].playerCenter.position - transform.position)).normalized,actor.actor.GetAttackData(attackData + "_bomb"));
				actor.HitedPerformance(actors[i],actor.actor.GetAttackData(attackData + "_bomb"));

			}
		}
	}

	void DestroyMissile(){

		// Stops the child particles and schedules their object for removal after 10 seconds. The
		// tracking sound loop is stopped for every missile, whether or not it was playing.
		ParticleSystem ps = transform.GetComponentInChildren<ParticleSystem>();
		if(ps != null){
			ps.Stop();
			Destroy(ps.gameObject,10);
		}
		AudioManager.StopSound("Sound25_genzongdaodan",soundName,id);
		Destroy(gameObject);
	}
}
