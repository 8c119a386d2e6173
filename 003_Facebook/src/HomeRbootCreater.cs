/*
 * Loads a ROBOT skin onto this object through PartSkinLoader for each entry in the robot's parts
 * map, either all at once or one per frame.
 */
using UnityEngine;
using System.Collections;

//新手展示机器人
public class HomeRbootCreater : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void CreateActor(Robot robot)
	{
		foreach (Parts p in robot.getPartsMap().Values) 
		{
			PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject, robot, p, null, null);
		}
	}
	public void CreateActor1(Robot robot)
	{
		foreach (Parts p in robot.getPartsMap().Values) 
		{
			PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject, robot, p, null, null);
		}
	}
	public  IEnumerator load(Robot robot)
	{
		foreach (Parts p in robot.getPartsMap().Values) 
		{
			PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject, robot, p, null, null);
			// Waits one frame after each part, so load must be run with StartCoroutine.
			yield return null;
		}
	}
}
