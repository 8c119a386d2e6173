/*
 * Places water pools and applies the "humb" debuff to actors standing in them. Start parses
 * GameResources waterPoints into groups split by '$', points split by '#' and coordinates split by
 * ','. It then spawns a pool with a random scale for each point of the group at index 1.
 * Coordinates are percentages of the battlefield range minus the pool radius. EffectCheck tests an
 * actor's ground position against every pool's scaled Range.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FieldWater : FieldEffect
{
	private List<WaterPool> waterPools;

	public WaterPool waterPoolPrefab;

	private int poolCount;

	private float scale;

	private float minScale;

	private float maxScale;

	private void Start()
	{
		this.waterPools = new List<WaterPool>();
		string[] groupStrs = GameResources.fightDataBase.waterPoints.Split(new char[]
		{
			'$'
		});
		float[][][] points = new float[groupStrs.Length][][];
		int groupIndex = 0;
		foreach (string groupStr in groupStrs)
		{
			string[] pointStrs = groupStr.Split(new char[]
			{
				'#'
			});
			points[groupIndex] = new float[pointStrs.Length][];
			int pointIndex = 0;
			foreach (string pointStr in pointStrs)
			{
				string[] xy = pointStr.Split(new char[]
				{
					','
				});
				points[groupIndex][pointIndex] = new float[2];
				points[groupIndex][pointIndex][0] = float.Parse(xy[0]);
				points[groupIndex][pointIndex][1] = float.Parse(xy[1]);
				pointIndex++;
			}
			groupIndex++;
		}
		foreach (float[] point in points[1])
		{
			float x = point[0];
			float z = point[1];
			WaterPool pool = UnityEngine.Object.Instantiate(this.waterPoolPrefab) as WaterPool;
			this.scale = UnityEngine.Random.Range(this.minScale, this.maxScale);
			// Each instance's Range grows by its own random scale, and EffectCheck tests against
			// this scaled value.
			pool.Range *= this.scale;
			// Coordinates are percentages. Example: BATTLEFIELD_RANGE 20, Range 6 and x 50 give 14
			// × 50 / 100 = 7.
			x = (GameState.BATTLEFIELD_RANGE - pool.Range) * x / 100f;
			z = (GameState.BATTLEFIELD_RANGE - pool.Range) * z / 100f;
			// After the parse loop, groupIndex equals the group count, so the height is 0.1 plus
			// 0.001 per group plus one.
			pool.transform.position = new Vector3(x, 0.1f + 0.001f * (groupIndex + 1), z);
			pool.transform.Rotate(Vector3.forward, UnityEngine.Random.Range(0, 360));
			pool.transform.parent = base.transform;
			pool.transform.localScale *= this.scale;
			GameTool.RescaleParticleSystem(pool.gameObject, this.scale);
			this.waterPools.Add(pool);
		}
	}

	private void Update()
	{
	}

	public override void SplitData(string[] dataStr)
	{
		int minCount = int.Parse(dataStr[2]);
		int maxCount = int.Parse(dataStr[3]);
		// Unity's integer Random.Range excludes the maximum, so 2 and 5 give 2 to 4.
		this.poolCount = UnityEngine.Random.Range(minCount, maxCount);
		this.minScale = float.Parse(dataStr[4]);
		this.maxScale = float.Parse(dataStr[5]);
	}

	public override void EffectCheck(ActorController actorController)
	{
		foreach (WaterPool pool in this.waterPools)
		{
			float distance = Vector3.Distance(GameTool.PositionY0(actorController.playerCenter.position), pool.transform.position);
			if (distance < pool.Range)
			{
				actorController.debuffManager.AddArgs("humb", new object[]
				{
					"open"
				});
				// It stops at the first pool hit, so the debuff is added at most once per check.
				return;
			}
		}
	}
}
