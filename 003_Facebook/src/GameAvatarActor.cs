/*
 * Dresses this object as a robot by asking PartSkinLoader for one skin per part, and swaps single
 * parts by destroying the matching SkinnedMeshRenderer child and loading a replacement. A child
 * matches when its uppercased name contains the part's uppercased actor type string, or contains
 * WEAPON for weapon parts. The coroutine variants poll once per frame until a match exists, then
 * act once and stop.
 */
using UnityEngine;
using System.Collections;

public class GameAvatarActor : MonoBehaviour {
	public Robot robot;
	public void loadNextOk()
	{
		StartCoroutine(loadOk());
	}
	IEnumerator loadOk()
	{
		bool isload =false;
		while(!isload)
		{
			SkinnedMeshRenderer[] sJ=gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			// Polls each frame until at least five skinned renderers exist, then sends startDH to
			// the active object named bjNextRobot.
			if (sJ.Length>=5) {
				isload =true;
				GameObject logic =	GameObject.Find("bjNextRobot");
				logic.SendMessage("startDH");
			}
			if(!isload)yield return null;
		}
	}
	void CreateActor()
	{

		// CreateActor stores the selected robot in the field that CreateActorParts and the ROBOT
		// swaps later pass on.
		robot= Player.Instance.robotPlayer.selectRobot;
		CreateActor1(robot);
	}
	public void CreateActor1(Robot robot)
	{
		foreach (Parts p in robot.getPartsMap().Values) 
		{
			PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject, robot, p, null, null);
		}
	}
	//画机器人
	public void CreateActorParts(Parts[] parts)
	{
		foreach (Parts p in parts) 
		{
			// A negative level loads the part as GRAY_ALPHA; level 0 and above loads it as ROBOT.
			if(p.level >=0)
				PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject, robot, p, null, null);
			else
				PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.GRAY_ALPHA, gameObject, robot, p, null, null);
		}
	}
	public void ChangeElement(Parts part)
	{
		StartCoroutine(ChangeElement1(part));
	}
	IEnumerator ChangeElement1(Parts part)
	{
		bool isload =false;
		while(!isload)
		{
			SkinnedMeshRenderer[] sJ=gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach(SkinnedMeshRenderer s in sJ)
			{
				if(s.gameObject.name.ToUpper().Contains(part.getActorTypeBuilder().ToUpper())||(part.type == Constant.PartsTYPE.WEAPON && s.gameObject.name.ToUpper().Contains("WEAPON"))){
					// Detaching first takes the old skin out of the hierarchy at once, since
					// Destroy only completes at the end of the frame, so the new skin is not
					// matched with it.
					s.transform.parent=null;
					Destroy(s.gameObject);
					isload =true;
					PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject, robot, part, null, null);
					break;
				}
			}
			if(!isload)yield return null;
		}
	}
	void ChangeElementColor(Parts part)
	{
		SkinnedMeshRenderer[] s=gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach(SkinnedMeshRenderer ss in s)
		{
			
			if(ss.gameObject.name.ToUpper().Contains(part.getActorTypeBuilder().ToUpper())||(part.type == Constant.PartsTYPE.WEAPON && ss.gameObject.name.ToUpper().Contains("WEAPON"))){
				// A non-default color is set on the existing first material; a default color
				// reloads the skin instead, with a null robot.
				if (!part.isDefaultColor()) {
					ss.materials[0].color=part.getColor();
				}
				else{
					ss.transform.parent=null;
					Destroy(ss.gameObject);
					PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject,null, part, null, null);
				}
				break;
			}
		}
	}
	public void ChangeElementAlpha(Parts part)
	{
		SkinnedMeshRenderer[] s=gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach(SkinnedMeshRenderer ss in s)
		{
			
			if(ss.gameObject.name.ToUpper().Contains(part.getActorTypeBuilder().ToUpper())||(part.type == Constant.PartsTYPE.WEAPON && ss.gameObject.name.ToUpper().Contains("WEAPON")))
			{
				ss.transform.parent=null;
				Destroy(ss.gameObject);
				// Only the first matching renderer is replaced, reloaded as ALPHA.
				PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ALPHA, gameObject,null, part, null, null);
				break;
			}
		}
	}
	public void ChangeElementRealseLogic(Parts part)
	{
		StartCoroutine(ChangeElementRealse(part));
	}
	IEnumerator ChangeElementRealse(Parts part)
	{
		bool isload =false;
		while(!isload)
		{
			SkinnedMeshRenderer[] sJ=gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach(SkinnedMeshRenderer s in sJ)
			{
				// Same match, destroy and ROBOT reload as ChangeElement1.
				if(s.gameObject.name.ToUpper().Contains(part.getActorTypeBuilder().ToUpper())||(part.type == Constant.PartsTYPE.WEAPON && s.gameObject.name.ToUpper().Contains("WEAPON"))){
					s.transform.parent=null;
					Destroy(s.gameObject);
					isload =true;
					PartSkinLoader.instance.LoadPartSkin(PartSkinLoader.UseType.ROBOT, gameObject, robot, part, null, null);
					break;
				}
			}
			if(!isload)yield return null;
		}
	}
}
