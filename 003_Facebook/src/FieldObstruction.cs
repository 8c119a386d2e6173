/*
 * Places one obstacle from config. SplitData reads x, y (used as world z), radius and height from
 * fields 2 to 5, so it must run before Start. Start spawns the prefab scaled to diameter 2r and
 * height h at ground level, and adds a Block with the same position and radius to the fight
 * scene's blocks list.
 */
using System;
using UnityEngine;

public class FieldObstruction : FieldEffect
{
	public GameObject obstructionPrefab;

	private float x;

	private float y;

	private float r;

	private float h;

	private void Start()
	{
		GameObject block = UnityEngine.Object.Instantiate(this.obstructionPrefab) as GameObject;
		block.transform.parent = base.transform;
		// The prefab spans a diameter, so r 1.5 gives an x/z scale of 3.
		block.transform.localScale = new Vector3(this.r * 2f, this.h, this.r * 2f);
		block.transform.position = new Vector3(this.x, 0f, this.y);
		Block block2 = new Block();
		block2.position = block.transform.position;
		block2.range = this.r;
		FightSceneManager.instance.blocks.Add(block2);
	}

	private void Update()
	{
	}

	public override void SplitData(string[] dataStr)
	{
		this.x = float.Parse(dataStr[2]);
		this.y = float.Parse(dataStr[3]);
		this.r = float.Parse(dataStr[4]);
		this.h = float.Parse(dataStr[5]);
	}

	public override void EffectCheck(ActorController actorController)
	{
	}
}
