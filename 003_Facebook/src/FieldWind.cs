/*
 * Spawns a number of Wind hazards from config and freezes actors they touch. SplitData must run
 * before Start, which reads windCount to create the winds inactive. Update starts every wind once,
 * on the first frame the fight is running. EffectCheck opens "freeze" on a hittable actor within
 * windRange of any wind that is moving, measured on the ground plane.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FieldWind : FieldEffect
{
	private List<Wind> winds;

	public Wind windPrefab;

	private int windCount;

	private bool inited;

	/// <summary>
	/// minTime1 and maxTime1 bound how long a wind moves, and minTime2 and maxTime2 bound its wait
	/// before warning. Wind reads both pairs.
	/// </summary>
	public float minTime1;

	public float maxTime1;

	public float minTime2;

	public float maxTime2;

	public float minSpeed;

	public float maxSpeed;

	private void Start()
	{
		this.winds = new List<Wind>();
		for (int i = 0; i < this.windCount; i++)
		{
			Wind wind = UnityEngine.Object.Instantiate(this.windPrefab) as Wind;
			wind.Init(this);
			wind.gameObject.SetActive(false);
			wind.transform.parent = base.transform;
			// Respawn rolls the speed again, so this first value is replaced before any movement.
			wind.speed = UnityEngine.Random.Range(this.minSpeed, this.maxSpeed);
			this.winds.Add(wind);
		}
	}

	private void Update()
	{
		if (FightSceneManager.instance.IsFighting)
		{
			// The inited flag makes the activation happen only once per field.
			if (!this.inited)
			{
				foreach (Wind wind in this.winds)
				{
					wind.Respawn();
					wind.gameObject.SetActive(true);
				}
				this.inited = true;
			}
		}
	}

	public override void SplitData(string[] dataStr)
	{
		this.minTime1 = float.Parse(dataStr[2]);
		this.maxTime1 = float.Parse(dataStr[3]);
		this.minTime2 = float.Parse(dataStr[4]);
		this.maxTime2 = float.Parse(dataStr[5]);
		this.windCount = int.Parse(dataStr[6]);
		this.minSpeed = float.Parse(dataStr[7]);
		this.maxSpeed = float.Parse(dataStr[8]);
	}

	public override void EffectCheck(ActorController actorController)
	{
		foreach (Wind wind in this.winds)
		{
			if (wind.IsAlive)
			{
				// Both positions are flattened to y 0, so only horizontal distance counts. Actors
				// whose animation cannot be attacked are skipped.
				if (Vector3.Distance(GameTool.PositionY0(actorController.playerCenter.position), GameTool.PositionY0(wind.transform.position)) < GameResources.fightDataBase.windRange && actorController.actor.CanBeAttack)
				{
					actorController.debuffManager.AddArgs("freeze", new object[]
					{
						"open"
					});
					return;
				}
			}
		}
	}
}
