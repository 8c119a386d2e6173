/*
 * Runs one wind hazard through a timed cycle: OUT (wait), WARNING (grow particles at a random
 * spot), GROW (main particles start), MOVE (drifts), then back to OUT. Each phase restarts the
 * "windstart" timer and sets durationTime, and Update advances the state once the elapsed time
 * exceeds it. Only MOVE counts as alive for FieldWind's freeze check.
 */
using System;
using UnityEngine;

public class Wind : MonoBehaviour
{
	private Vector3 d;

	private float durationTime;

	private FieldWind fieldWind;

	public ParticleSystem[] windGrow;

	public GameObject windOther;

	public float speed;

	private Wind.WindState state;

	public void Init(FieldWind fieldWind)
	{
		this.fieldWind = fieldWind;
		this.windOther.gameObject.SetActive(false);
	}

	/// <summary>
	/// Rolls the wait and the speed from the owning FieldWind's ranges, and picks a direction with
	/// y zeroed so movement stays horizontal.
	/// </summary>
	public void Respawn()
	{
		FightTimeManager.instance.SetStartTime("windstart", false, this);
		this.state = Wind.WindState.OUT;
		this.durationTime = UnityEngine.Random.Range(this.fieldWind.minTime2, this.fieldWind.maxTime2);
		this.speed = UnityEngine.Random.Range(this.fieldWind.minSpeed, this.fieldWind.maxSpeed);
		this.d = UnityEngine.Random.onUnitSphere.normalized;
		this.d.y = 0f;
		foreach (ParticleSystem particleSystem in this.windGrow)
		{
			particleSystem.gameObject.SetActive(false);
		}
	}

	private void StartWarning()
	{
		this.state = Wind.WindState.WARNING;
		// Picks a random spot within BATTLEFIELD_RANGE minus windRange of the origin, so the whole
		// wind range stays inside that radius.
		Vector2 vector = UnityEngine.Random.insideUnitCircle * (GameState.BATTLEFIELD_RANGE - GameResources.fightDataBase.windRange);
		base.transform.position = new Vector3(vector.x, 0f, vector.y);
		FightTimeManager.instance.SetStartTime("windstart", false, this);
		this.durationTime = GameResources.fightDataBase.windGrowTime;
		foreach (ParticleSystem particleSystem in this.windGrow)
		{
			particleSystem.gameObject.SetActive(true);
		}
	}

	private void StartGrow()
	{
		this.state = Wind.WindState.GROW;
		FightTimeManager.instance.SetStartTime("windstart", false, this);
		this.durationTime = GameResources.fightDataBase.windGrowUpTime;
		this.windOther.gameObject.SetActive(true);
		ParticleSystem[] componentsInChildren = this.windOther.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem particleSystem in componentsInChildren)
		{
			particleSystem.Play();
		}
	}

	private void StartMove()
	{
		this.state = Wind.WindState.MOVE;
		this.durationTime = UnityEngine.Random.Range(this.fieldWind.minTime1, this.fieldWind.maxTime1);
		FightTimeManager.instance.SetStartTime("windstart", false, this);
		foreach (ParticleSystem particleSystem in this.windGrow)
		{
			particleSystem.gameObject.SetActive(false);
		}
	}

	private void Stop()
	{
		ParticleSystem[] componentsInChildren = this.windOther.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem particleSystem in componentsInChildren)
		{
			particleSystem.Stop();
		}
		this.windOther.SetActive(false);
	}

	private void Update()
	{
		switch (this.state)
		{
		case Wind.WindState.OUT:
			if (FightTimeManager.instance.GetTimePass("windstart", this) > this.durationTime)
			{
				this.StartWarning();
			}
			break;
		case Wind.WindState.WARNING:
			if (FightTimeManager.instance.GetTimePass("windstart", this) > this.durationTime)
			{
				this.StartGrow();
			}
			break;
		case Wind.WindState.GROW:
			if (FightTimeManager.instance.GetTimePass("windstart", this) > this.durationTime)
			{
				this.StartMove();
			}
			break;
		case Wind.WindState.MOVE:
			// Translate moves in the object's local space by speed × deltaTime each frame.
			base.transform.Translate(this.d * this.speed * Time.deltaTime);
			if (FightTimeManager.instance.GetTimePass("windstart", this) > this.durationTime)
			{
				// Respawn resets the timer and state, then Stop turns off the main particles.
				this.Respawn();
				this.Stop();
			}
			break;
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.DrawWireSphere(base.transform.position, GameResources.fightDataBase.windRange);
	}

	public bool IsAlive
	{
		get
		{
			return this.state == Wind.WindState.MOVE;
		}
	}

	private enum WindState
	{
		NULL,
		OUT,
		WARNING,
		GROW,
		MOVE
	}
}
