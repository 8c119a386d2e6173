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
		// waterPoints is split into groups by '$', each group into points by '#', and each point
		// into "x,y" by ','. Every point needs two parseable floats or Start throws.
		string[] array = GameResources.fightDataBase.waterPoints.Split(new char[]
		{
			'$'
		});
		float[][][] array2 = new float[array.Length][][];
		int num = 0;
		foreach (string str in array)
		{
			string[] array3 = str.Split(new char[]
			{
				'#'
			});
			array2[num] = new float[array3.Length][];
			int num2 = 0;
			foreach (string str2 in array3)
			{
				string[] array4 = str2.Split(new char[]
				{
					','
				});
				array2[num][num2] = new float[2];
				array2[num][num2][0] = float.Parse(array4[0]);
				array2[num][num2][1] = float.Parse(array4[1]);
				num2++;
			}
			num++;
		}
		// Only the second group places pools, so waterPoints needs at least two groups.
		foreach (float[] array5 in array2[1])
		{
			float num3 = array5[0];
			float num4 = array5[1];
			WaterPool component = UnityEngine.Object.Instantiate(this.waterPoolPrefab) as WaterPool;
			this.scale = UnityEngine.Random.Range(this.minScale, this.maxScale);
			// Range is scaled before the placement maths below, so the scaled radius is what is
			// kept inside the field.
			component.Range *= this.scale;
			// Coordinates are percentages of the field range minus the pool radius. For example,
			// range 40, pool Range 5 and value 50 give 17.5.
			num3 = (GameState.BATTLEFIELD_RANGE - component.Range) * num3 / 100f;
			num4 = (GameState.BATTLEFIELD_RANGE - component.Range) * num4 / 100f;
			// After the parse loop, num equals the group count, so the height is 0.1 plus 0.001
			// per group plus one.
			component.transform.position = new Vector3(num3, 0.1f + 0.001f * (float)(num + 1), num4);
			component.transform.Rotate(Vector3.forward, (float)UnityEngine.Random.Range(0, 360));
			component.transform.parent = base.transform;
			component.transform.localScale *= this.scale;
			GameTool.RescaleParticleSystem(component.gameObject, this.scale);
			this.waterPools.Add(component);
		}
	}

	private void Update()
	{
	}

	public override void SplitData(string[] dataStr)
	{
		int minCount = int.Parse(dataStr[2]);
		int maxCount = int.Parse(dataStr[3]);
		this.poolCount = UnityEngine.Random.Range(minCount, maxCount);
		this.minScale = float.Parse(dataStr[4]);
		this.maxScale = float.Parse(dataStr[5]);
	}

	public override void EffectCheck(ActorController actorController)
	{
		// The first pool that contains the fighter adds the debuff and returns, so overlapping
		// pools add it only once per check.
		foreach (WaterPool pool in this.waterPools)
		{
			// The fighter centre is flattened to y 0, but the pool keeps its small height.
			float num = Vector3.Distance(GameTool.PositionY0(actorController.playerCenter.position), pool.transform.position);
			if (num < pool.Range)
			{
				actorController.debuffManager.AddArgs("humb", new object[]
				{
					"open"
				});
				return;
			}
		}
	}
}
