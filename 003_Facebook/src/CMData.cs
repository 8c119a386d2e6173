/*
 * Holds one chip mission entry of Player.chipsMissionList: boss stats, scene keys, condition text,
 * pass counts and reward count.
 */
using UnityEngine;

public class CMData {
	public string chipName;
	public string backgroundName;
	public int rankScore;

	public int bossAtk;
	public int bossDef;
	public int bossHp;
	public int bossCrit;
	public int bossScale = 200;
	/// <summary>
	/// 1-based; ChipMissonNew subtracts 1 when it indexes GameTool.weapons.
	/// </summary>
	public int weaponType = 1; //参考GameTool中的weapon类型


	public string fieldName;
	/// <summary>
	/// Comma-separated: a condition key, then an optional fraction shown multiplied by 100 in place
	/// of "&lt;a&gt;".
	/// </summary>
	public string fieldOther;

	public int totalTimes;
	public int passTimes;

	public int level;

    /// <summary>
    /// 试炼数量
    /// 默认为1
    /// </summary>
    public int chipNum = 1;

    /// <summary>
    /// 试炼消耗体力数
    /// 默认为20
    /// </summary>
    public int energy = 20;

    public BossData bossData = new BossData();
}
