/*
 * Supplies fixed position, scale, angle and parent-angle vectors for showing a part as an icon.
 * Parts that are not weapons are looked up by their part type. Weapons are looked up by the string
 * from getActorName, which must be one of five names. init fills all eight dictionaries and must
 * run exactly once before any getter: a getter called earlier throws KeyNotFoundException, and a
 * second init throws on duplicate keys.
 */
using System.Collections.Generic;
using UnityEngine;
public class IconTrans
{
	/// <summary>
	/// Head: offset 15 on Y, uniform scale 80, angle 160 on Y and no parent angle.
	/// </summary>
	private Vector3 headPostion = new Vector3(0,15,0);
	private Vector3 headScale = new Vector3(80,80,80);
	private Vector3 parentHeadAngles = new Vector3(0,0,0);
	private Vector3 headAngles = new Vector3(0,160,0);
	
	/// <summary>
	/// Body: offset 20 on Y, scale 55 and angle 180 on Y. Each group declares its fields in its own
	/// order, so match them by name, not by position.
	/// </summary>
	private Vector3 bodyPostion = new Vector3(0,20,0);
	private Vector3 parentBodyAngles = new Vector3(0,0,0);
	private Vector3 bodyScale = new Vector3(55,55,55);
	private Vector3 bodyAngles = new Vector3(0,180,0);

	/// <summary>
	/// Leg: the lowest limb offset, 7 on Y, with angle 240 on Y.
	/// </summary>
	private Vector3 legPostion = new Vector3(0,7,0);
	private Vector3 parentLegAngles = new Vector3(0,0,0);
	private Vector3 legScale = new Vector3(70,70,70);
	private Vector3 legAngles = new Vector3(0,240,0);

	/// <summary>
	/// Arm is the only limb with a nonzero parent angle, 75 on Y; its scale is 50.
	/// </summary>
	private Vector3 armPostion = new Vector3(0,20,0);
	private Vector3 parentArmAngles = new Vector3(0,75,0);
	private Vector3 armScale = new Vector3(50,50,50);
	private Vector3 armAngles = new Vector3(0,180,0);

    //武器
	private Vector3 weaponSpearPostion = new Vector3(0,0,20);
    /// <summary>
    /// Weapons are the only entries with nonzero X parent angles. Spear is pushed 20 along Z and
    /// turned 45 on every axis.
    /// </summary>
    private Vector3 weaponSpearAngles = new Vector3(45, 45, 45);
    private Vector3 weaponSpearScale = new Vector3(28, 28, 28);
    private Vector3 parentWeaponSpearAngles = new Vector3(270, 180, 0);


    /// <summary>
    /// Double sits 15 along Z and has the largest weapon scale after gun, 40.
    /// </summary>
    private Vector3 weaponDoublePostion = new Vector3(0, 0, 15);
    private Vector3 weaponDoubleAngles = new Vector3(45, 45, 45);
    private Vector3 weaponDoubleScale = new Vector3(40, 40, 40);
    private Vector3 parentWeaponDoubleAngles = new Vector3(270, 200, 0);

    /// <summary>
    /// Heavy uses zero own angles and the smallest scale, 25.
    /// </summary>
    private Vector3 weaponHeavyPostion = new Vector3(0, 20, 0);
    private Vector3 weaponHeavyAngles = new Vector3(0, 0, 0);
    private Vector3 weaponHeavyScale = new Vector3(25, 25, 25);
    private Vector3 parentWeaponHeavyAngles = new Vector3(20, 120, 0);


    /// <summary>
    /// Shield has no offset and no own angle; only its parent angle, 60 on Y and 70 on Z, turns it.
    /// </summary>
    private Vector3 weaponShieldPostion = new Vector3(0, 0, 0);
    private Vector3 weaponShieldAngles = new Vector3(0, 0, 0);
    private Vector3 weaponShieldScale = new Vector3(35, 35, 35);
    private Vector3 parentWeaponShieldAngles = new Vector3(0, 60, 70);

    /// <summary>
    /// Gun is the only entry offset on all three axes.
    /// </summary>
    private Vector3 weaponGunPostion = new Vector3(20, 20, 10);
    private Vector3 weaponGunAngles = new Vector3(45, 45, 45);
    private Vector3 weaponGunScale = new Vector3(50, 50, 50);
    private Vector3 parentWeaponGunAngles = new Vector3(270, 45,0);

    /// <summary>
    /// EXP is the only entry placed below the origin, 10 down on Y.
    /// </summary>
    private Vector3 expPostion = new Vector3(0, -10, 0);
    private Vector3 expAngles = new Vector3(0, 160, 0);
    private Vector3 expScale = new Vector3(70, 70, 70);
    private Vector3 parentExpAngles = new Vector3(0, 0, 0);
    
    
    

	/// <summary>
	/// These four maps hold only HEAD, BODY, LEG, ARM and EXP. WEAPON has no key in them.
	/// </summary>
	private Dictionary<Constant.PartsTYPE,Vector3> postionMap  = new Dictionary<Constant.PartsTYPE, Vector3>();
	private Dictionary<Constant.PartsTYPE,Vector3> scaleMap  = new Dictionary<Constant.PartsTYPE, Vector3>();
	private Dictionary<Constant.PartsTYPE,Vector3> anglesMap  = new Dictionary<Constant.PartsTYPE, Vector3>();
	private Dictionary<Constant.PartsTYPE,Vector3> parentAnglesMap  = new Dictionary<Constant.PartsTYPE, Vector3>();
	
	/// <summary>
	/// Weapon maps are keyed by the strings spear, double, heavy, shield and gun.
	/// </summary>
	private Dictionary<string,Vector3> wPostionMap  = new Dictionary<string, Vector3>();
	private Dictionary<string,Vector3> wScaleMap  = new Dictionary<string, Vector3>();
	private Dictionary<string,Vector3> wAnglesMap  = new Dictionary<string, Vector3>();
	private Dictionary<string,Vector3> wParentAnglesMap  = new Dictionary<string, Vector3>();

	public void init()
	{
		// Weapon and EXP entries are interleaved here, but each goes to its own dictionary, so the
		// order does not matter.
		postionMap.Add(Constant.PartsTYPE.HEAD, headPostion);
		postionMap.Add(Constant.PartsTYPE.BODY,bodyPostion);
		postionMap.Add(Constant.PartsTYPE.LEG, legPostion);
		postionMap.Add(Constant.PartsTYPE.ARM, armPostion);
        wPostionMap.Add("spear", weaponSpearPostion);
        wPostionMap.Add("double", weaponDoublePostion);
        wPostionMap.Add("heavy", weaponHeavyPostion);
        wPostionMap.Add("shield", weaponShieldPostion);
        wPostionMap.Add("gun", weaponGunPostion);
        postionMap.Add(Constant.PartsTYPE.EXP, expPostion);
		
		scaleMap.Add(Constant.PartsTYPE.HEAD, headScale);
		scaleMap.Add(Constant.PartsTYPE.BODY,bodyScale);
		scaleMap.Add(Constant.PartsTYPE.LEG, legScale);
		scaleMap.Add(Constant.PartsTYPE.ARM, armScale);
        wScaleMap.Add("spear", weaponSpearScale);
        wScaleMap.Add("double", weaponDoubleScale);
        wScaleMap.Add("heavy", weaponHeavyScale);
        wScaleMap.Add("shield", weaponShieldScale);
        wScaleMap.Add("gun", weaponGunScale);
        scaleMap.Add(Constant.PartsTYPE.EXP, expScale);

		parentAnglesMap.Add(Constant.PartsTYPE.HEAD, parentHeadAngles);
		parentAnglesMap.Add(Constant.PartsTYPE.BODY,parentBodyAngles);
		parentAnglesMap.Add(Constant.PartsTYPE.LEG, parentLegAngles);
		parentAnglesMap.Add(Constant.PartsTYPE.ARM, parentArmAngles);
        wParentAnglesMap.Add("spear", parentWeaponSpearAngles);
        wParentAnglesMap.Add("double", parentWeaponDoubleAngles);
        wParentAnglesMap.Add("heavy", parentWeaponHeavyAngles);
        wParentAnglesMap.Add("shield", parentWeaponShieldAngles);
        wParentAnglesMap.Add("gun", parentWeaponGunAngles);
        parentAnglesMap.Add(Constant.PartsTYPE.EXP, parentExpAngles);

		anglesMap.Add(Constant.PartsTYPE.HEAD, headAngles);
		anglesMap.Add(Constant.PartsTYPE.BODY,bodyAngles);
		anglesMap.Add(Constant.PartsTYPE.LEG, legAngles);
		anglesMap.Add(Constant.PartsTYPE.ARM, armAngles);
        wAnglesMap.Add("spear", weaponSpearAngles);
        wAnglesMap.Add("double", weaponDoubleAngles);
        wAnglesMap.Add("heavy", weaponHeavyAngles);
        wAnglesMap.Add("shield", weaponShieldAngles);
        wAnglesMap.Add("gun", weaponGunAngles);
        anglesMap.Add(Constant.PartsTYPE.EXP, expAngles);
	}
	
	/// <summary>
	/// WEAPON uses getActorName and every other type uses the type itself. A key missing from the
	/// maps throws KeyNotFoundException.
	/// </summary>
	public Vector3 getPostion(Parts parts)
	{
		if (parts.type != Constant.PartsTYPE.WEAPON) 
		{
			return postionMap[parts.type];
		} else {
			return wPostionMap[parts.getActorName()];
		}
	}
	/// <summary>
	/// Same lookup rule as getPostion, over the scale maps.
	/// </summary>
	public Vector3 getScale(Parts parts)
	{
		if (parts.type != Constant.PartsTYPE.WEAPON) 
		{
			return scaleMap[parts.type];
		} else {
			return wScaleMap[parts.getActorName()];
		}
	}
	/// <summary>
	/// Same lookup rule, over the angle maps.
	/// </summary>
	public Vector3 getAngles(Parts parts)
	{
		if (parts.type != Constant.PartsTYPE.WEAPON) 
		{
			return anglesMap[parts.type];
		} else {
			return wAnglesMap[parts.getActorName()];
		}
	}
	/// <summary>
	/// Same lookup rule, over the parent-angle maps.
	/// </summary>
	public Vector3 getParentAngles(Parts parts)
	{
		if (parts.type != Constant.PartsTYPE.WEAPON) 
		{
			return parentAnglesMap[parts.type];
		} else {
			return wParentAnglesMap[parts.getActorName()];
		}
	}
}
