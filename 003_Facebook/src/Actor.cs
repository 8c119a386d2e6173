/*
 * Holds the combat state of one fighter built from a Robot and a weapon type: stats, HP and MP,
 * buffers, the current animation name and attack data. Stats are the robot's values plus a bonus
 * from its bergs under a buffer, and bosses scale them up under debuffs. Buffer checks go through
 * IsHasBuffer, which writes the matched buffer's result into refBufferValues for the caller to
 * read right away. Animation queries look up the current animation name in the per-actor or shared
 * anim data tables. HpChange and MpChange clamp the new value, apply the mode rules and push it to
 * the fight UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Actor
{
	/// <summary>
	/// Copied from the shared fight data when the object is created. MpChange clamps MP to this
	/// cap.
	/// </summary>
	public int totalMp = GameResources.fightDataBase.totalMp;

	public float scale = 1f;

	public int playerSuperCount;

	public bool isSupering;

	public Robot robot;

	public int totalHp;

	public bool isBoss;

	public bool isEndure;

	public bool isPlayer;

	public bool counter_attack;

	/// <summary>
	/// Null when the robot has no war buffers. Otherwise the constructor merges duplicates, so the
	/// list holds at most one entry per type.
	/// </summary>
	public List<Buffer> buffers;

	public ActorController actorController;

	private float actorRange = 1f;

	public GameState.InputState currentInputState = GameState.InputState.NORMAL;

	public int attackState = 1;

	public Actor.XLState xlState;

	public bool isShielding;

	public bool showingXlPrepare;

	public bool showingXLFull;

	public float xlStartTime;

	public string animationName;

	public string weaponType;

	private bool canAttack;

	public ActorState actorState;

	public Dictionary<string, AnimData> animDatas;

	private string givedNextAnim;

	private bool hasGivedNextAnim;

	private AttackData[] attackDataList;

	public Dictionary<string, AttackData> attackDatas;

	public AttackData currentAttack;

	public AttackData lastAttack;

	public bool hitedAttackSuper;

	public bool hitedAttackXl;

	/// <summary>
	/// Output slot for IsHasBuffer. Each match overwrites it, so read it right after the check and
	/// before any other IsHasBuffer call, including the indirect ones in CountBergAdd.
	/// </summary>
	public float[] refBufferValues;

	/// <summary>
	/// HP and MP are kept only in these strings and are reached through currentHp and currentMp.
	/// </summary>
	private string hpStr = "0";

	private string mpStr = "0";

	public float debuffDuration;

	/// <summary>
	/// Reset to "Null" at the end of every HpChange that gets past the early returns.
	/// </summary>
	public string currentDamageType = "Null";

	public Actor(string weapon, Robot robot)
	{
		this.robot = robot;
		this.weaponType = weapon;
		if (robot.getWarBuffer() != null)
		{
			// In test mode, buffers are built pairwise from the TestDataRbx type and value arrays
			// by index. Otherwise each war buffer's Clone() is used.
			List<Buffer> list = new List<Buffer>();
			if (TestDataRbx.instance.testBuff)
			{
				for (int i = 0; i < TestDataRbx.instance.testBuffType.Length; i++)
				{
					Buffer buffer = new Buffer();
					buffer.values = TestDataRbx.instance.testBuffValues[i];
					buffer.type = (Buffer.BufferType)TestDataRbx.instance.testBuffType[i];
					list.Add(buffer);
				}
			}
			else
			{
				foreach (Buffer buffer2 in robot.getWarBuffer())
				{
					list.Add(buffer2.Clone());
				}
			}
			this.buffers = new List<Buffer>();
			// An incoming buffer whose type is already listed adds its values to that entry and is
			// dropped. Two LIFE_RECOVERY buffers therefore become one entry with summed values.
			foreach (Buffer buffer3 in list)
			{
				bool flag = false;
				foreach (Buffer buffer4 in this.buffers)
				{
					if (buffer4.type == buffer3.type)
					{
						buffer4.values += buffer3.values;
						flag = true;
					}
				}
				if (!flag)
				{
					this.buffers.Add(buffer3);
				}
			}
		}
		// Hp does not touch actorController, which is still unset here. Atk and Def do touch it,
		// so they must not be read before the controller is assigned.
		this.totalHp = this.Hp;
		if (this.IsHasBuffer(Buffer.BufferType.LIFE_RECOVERY, new float[]
		{
			(float)this.totalHp
		}))
		{
			// Example: Hp 1000 with buffer_14_life 0.2 gives 1000 × 1.2 = a max HP of 1200.
			this.totalHp = Mathf.RoundToInt((float)this.totalHp * (GameResources.fightDataBase.buffer_14_life + 1f));
		}
		this.currentHp = this.totalHp;
		// MP always starts empty.
		this.currentMp = 0;
		// robot.scale is a percentage, so 150 gives 1.5. This factor multiplies every range and
		// distance below.
		this.scale = robot.scale / 100f;
	}

	public void InitData()
	{
		this.actorState = ActorState.READY;
	}

	/// <summary>
	/// The setter stores the decimal string of a fixed constant minus the value, and the getter
	/// subtracts the parsed string from the same constant. The round trip returns the value, so
	/// both constants must stay equal.
	/// </summary>
	public int currentHp
	{
		get
		{
			return 672199458 - int.Parse(this.hpStr);
		}
		set
		{
			this.hpStr = (672199458 - value).ToString();
		}
	}

	/// <summary>
	/// Same scheme as currentHp, with its own constant.
	/// </summary>
	public int currentMp
	{
		get
		{
			return 668718967 - int.Parse(this.mpStr);
		}
		set
		{
			this.mpStr = (668718967 - value).ToString();
		}
	}

	public int Atk
	{
		get
		{
			int num = this.robot.Atk + this.CountBergAdd(0);
			if (this.actorController.debuffManager.IsOpen("crazytime"))
			{
				// crazytime is tested before crazyhp, so its scale wins when both are open.
				return (int)((float)num * this.robot.bossData.timeCrazyScale);
			}
			if (this.actorController.debuffManager.IsOpen("crazyhp"))
			{
				return (int)((float)num * this.robot.bossData.hpCrazyScale);
			}
			return num;
		}
	}

	public int Def
	{
		get
		{
			int num = this.robot.Def + this.CountBergAdd(1);
			if (this.actorController.debuffManager.IsOpen("crazytime"))
			{
				return (int)((float)num * this.robot.bossData.timeCrazyScale);
			}
			if (this.actorController.debuffManager.IsOpen("crazyhp"))
			{
				return (int)((float)num * this.robot.bossData.hpCrazyScale);
			}
			return num;
		}
	}

	public int Hp
	{
		get
		{
			return this.robot.Hp + this.CountBergAdd(3);
		}
	}

	public int Crit
	{
		get
		{
			return this.robot.Crit + this.CountBergAdd(2);
		}
	}

	/// <summary>
	/// Type codes as used by the stat getters are 0 Atk, 1 Def, 2 Crit and 3 Hp. It returns 0
	/// without a BERG_BUFF_UP buffer. Example: bergs of that type with values 50 and 30 and a
	/// factor of 0.3 give 15 + 9 = 24.
	/// </summary>
	private int CountBergAdd(int type)
	{
		if (!this.IsHasBuffer(Buffer.BufferType.BERG_BUFF_UP, new float[0]))
		{
			return 0;
		}
		int num = 0;
		foreach (Berg berg in this.robot.bergMap.Values)
		{
			if (berg.type == type)
			{
				// The cast truncates each berg's share separately before summing.
				num += (int)((float)berg.value * this.refBufferValues[0]);
			}
		}
		return num;
	}

	public float ActorRange
	{
		get
		{
			return this.actorRange * this.scale;
		}
	}

	public bool IsShield
	{
		get
		{
			// Compared after ToUpper, so "Shield" and "shield" both match.
			return this.weaponType.ToUpper().Equals("SHIELD");
		}
	}

	public bool IsCanXuLi
	{
		get
		{
			// True only while the animation is Stand or Move.
			return this.IsState("Stand") || this.IsState("Move");
		}
	}

	public void ChangeState(string animation)
	{
		this.animationName = animation;
	}

	public bool IsState(string state)
	{
		return state.Equals(this.animationName);
	}

	/// <summary>
	/// Names starting with "COMMON" are shared and left as they are. Any other name gets the weapon
	/// prefix, so "Attack1" with weapon "Gun" becomes "Gun_Attack1".
	/// </summary>
	public string GetAnimation(string anim)
	{
		if (anim.StartsWith("COMMON"))
		{
			return anim;
		}
		return this.weaponType + "_" + anim;
	}

	public string CurrentWeaponAnimName
	{
		get
		{
			return this.GetAnimation(this.animationName);
		}
	}

	/// <summary>
	/// A name containing "common" in any case is read from the shared table
	/// GameResources.animDatas[0]. Any other name is read from this actor's animDatas. A missing
	/// key throws.
	/// </summary>
	private AnimData GetAnimData()
	{
		if (this.animationName.ToLower().Contains("common"))
		{
			return GameResources.animDatas[0][this.animationName];
		}
		return this.animDatas[this.animationName];
	}

	public void GiveNextAnim(string next)
	{
		this.hasGivedNextAnim = true;
		this.givedNextAnim = next;
	}

	/// <summary>
	/// A name set by GiveNextAnim is returned once and then cleared. After that it falls back to
	/// the current animation's configured next.
	/// </summary>
	public string NextAnim
	{
		get
		{
			if (this.hasGivedNextAnim)
			{
				this.hasGivedNextAnim = false;
				return this.givedNextAnim;
			}
			return this.GetAnimData().next;
		}
	}

	public byte CurrentPriority
	{
		get
		{
			return this.GetAnimData().priority;
		}
	}

	public bool CanBeAttack
	{
		get
		{
			return this.GetAnimData().canBeAttack;
		}
	}

	public byte GetPriority(string anim)
	{
		if (anim.ToLower().Contains("common"))
		{
			return GameResources.animDatas[0][anim].priority;
		}
		return this.animDatas[anim].priority;
	}

	public bool IsEndure
	{
		get
		{
			return this.GetAnimData().isEndure || this.isEndure;
		}
	}

	/// <summary>
	/// Only a strictly higher priority counts, so an equal priority does not interrupt.
	/// </summary>
	public bool HighPriority(string anim)
	{
		return this.GetPriority(anim) > this.CurrentPriority;
	}

	public bool GetSync()
	{
		return this.GetAnimData().sync;
	}

	public bool CanAttack
	{
		get
		{
			return this.canAttack;
		}
		set
		{
			this.canAttack = value;
		}
	}

	/// <summary>
	/// Always false for bosses.
	/// </summary>
	public bool IsNormalAttacking
	{
		get
		{
			return this.animationName.Contains("Attack") && !this.isBoss;
		}
	}

	public bool IsAllAttacking
	{
		get
		{
			return this.canAttack;
		}
	}

	public bool IsDodoging
	{
		get
		{
			return this.IsState("DodgeStart") || this.IsState("DodgeEND");
		}
	}

	public bool IsHited
	{
		get
		{
			return this.animationName.Contains("Hurt") || this.animationName.Contains("Fly") || this.animationName.Contains("Hart");
		}
	}

	/// <summary>
	/// currentAttack must have been set through SetAttackData first.
	/// </summary>
	public float AttackRange1
	{
		get
		{
			return this.currentAttack.range1 * this.scale;
		}
	}

	public float AttackRange2
	{
		get
		{
			return this.currentAttack.range2 * this.scale;
		}
	}

	/// <summary>
	/// Sets both the current and the last attack. A missing key throws.
	/// </summary>
	public void SetAttackData(string index)
	{
		this.currentAttack = this.attackDatas[index];
		this.lastAttack = this.attackDatas[index];
	}

	public AttackData GetAttackData(string index)
	{
		return this.attackDatas[index];
	}

	public float GetBossAttackDistance(string anim)
	{
		return GameResources.animBaseDatas[this.weaponType].GetBossAttackDistance(anim) * this.scale;
	}

	public float AttackDistance
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].attackDistance * this.scale;
		}
	}

	public float HitedRange
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].hitedRange * this.scale;
		}
	}

	public float DodgeDistance
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].dodgeDistance * this.scale;
		}
	}

	public float DodgeAtkDistance
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].dodgeAtkDistance * this.scale;
		}
	}

	public int HitMp
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].hitMp;
		}
	}

	public float DodgeWaitTime
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].dodgeWaitTime;
		}
	}

	public float XlAtkDistance
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].xlAtkDistance * this.scale;
		}
	}

	public int NormalAttackTimes
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].normalAttackTimes;
		}
	}

	/// <summary>
	/// Taken from the robot's WEAPON part.
	/// </summary>
	public int SuperAttackTimes
	{
		get
		{
			int weaponAddNum = this.robot.getParts(Constant.PartsTYPE.WEAPON).weaponAddNum;
			return weaponAddNum;
		}
	}

	/// <summary>
	/// Multiplies SuperAttackTimes by a per-weapon factor: Double 1, Gun 4, Spear 2, Shield 1,
	/// Heavy 4, and 0 for any other type. Example: weaponAddNum 3 with Spear gives 6.
	/// </summary>
	public int SuperSlipTimes
	{
		get
		{
			int num = 0;
			string text = this.weaponType;
			if (text != null)
			{
				if (!(text == "Double"))
				{
					if (!(text == "Gun"))
					{
						if (!(text == "Spear"))
						{
							if (!(text == "Shield"))
							{
								if (text == "Heavy")
								{
									num = 4;
								}
							}
							else
							{
								num = 1;
							}
						}
						else
						{
							num = 2;
						}
					}
					else
					{
						num = 4;
					}
				}
				else
				{
					num = 1;
				}
			}
			return this.SuperAttackTimes * num;
		}
	}

	/// <summary>
	/// Precedence: a global super forces 1. For bosses, crazyhp comes first, then the Move speed,
	/// then the boss default. For players, crazyplayer comes first, otherwise 1.
	/// </summary>
	public float AnimSpeed
	{
		get
		{
			if (GameState.isSupering)
			{
				return 1f;
			}
			if (this.isBoss)
			{
				if (this.actorController.debuffManager.IsOpen("crazyhp"))
				{
					return this.robot.bossData.hpCrazySpeed;
				}
				if (this.IsState("Move"))
				{
					return GameResources.fightDataBase.bossMoveAnimSpeed;
				}
				return this.robot.bossData.animSpeed;
			}
			else
			{
				if (this.actorController.debuffManager.IsOpen("crazyplayer"))
				{
					return GameResources.fightDataBase.playerCrazyAnimScale;
				}
				return 1f;
			}
		}
	}

	/// <summary>
	/// Starts at 0, so other animations stay at 0 unless SPEED_UP supplies a value. Example:
	/// moveSpeed 4 times a "speed" effect of 1.5 gives 6, and a slow cap of 2 lowers that to 2.
	/// </summary>
	public float MoveSpeed
	{
		get
		{
			float num = 0f;
			if (this.IsState("Move"))
			{
				num = GameResources.animBaseDatas[this.weaponType].moveSpeed;
				if (FightSceneManager.instance.fightEffects.ContainsKey("speed"))
				{
					num *= FightSceneManager.instance.fightEffects["speed"];
				}
			}
			// XM overrides any Move value.
			if (this.IsState("XM"))
			{
				num = GameResources.animBaseDatas[this.weaponType].xlSpeed;
			}
			if (this.actorController.debuffManager.IsSlow)
			{
				// Slow takes the lower of the cap and the current speed and is checked before sand
				// slow, so only one cap applies.
				num = ((GameResources.fightDataBase.slowMoveSpeed >= num) ? num : GameResources.fightDataBase.slowMoveSpeed);
			}
			else if (this.actorController.debuffManager.IsSandSlow)
			{
				num = ((GameResources.fightDataBase.slowMoveSpeedSand >= num) ? num : GameResources.fightDataBase.slowMoveSpeedSand);
			}
			if (this.IsHasBuffer(Buffer.BufferType.SPEED_UP, new float[]
			{
				num
			}))
			{
				// The buffer's result, computed from the current speed, replaces it entirely.
				num = this.refBufferValues[0];
			}
			if (this.IsHasBuffer(Buffer.BufferType.SCALE_CHANGE, new float[0]))
			{
				num *= GameResources.fightDataBase.buffer_67_MoveSpeed;
			}
			if (this.isBoss && GameState.fightMode == GameState.FightMode.PVM)
			{
				num *= GameResources.fightDataBase.pvmBossSpeedScale;
			}
			return num;
		}
	}

	public float XLAiDistanceFar
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].xlAiDistanceFar;
		}
	}

	public float XLAiDistanceClose
	{
		get
		{
			return GameResources.animBaseDatas[this.weaponType].xlAiDistanceClose;
		}
	}

	/// <summary>
	/// Stages 1 to 3 come from the weapon's base data. XULI_QUICK can replace stages 1 and 2 only,
	/// and any other stage gives 0.
	/// </summary>
	public float GetXlTime(int i)
	{
		switch (i)
		{
		case 1:
			if (this.IsHasBuffer(Buffer.BufferType.XULI_QUICK, new float[]
			{
				GameResources.animBaseDatas[this.weaponType].xlTime1
			}))
			{
				return this.refBufferValues[0];
			}
			return GameResources.animBaseDatas[this.weaponType].xlTime1;
		case 2:
			if (this.IsHasBuffer(Buffer.BufferType.XULI_QUICK, new float[]
			{
				GameResources.animBaseDatas[this.weaponType].xlTime2
			}))
			{
				return this.refBufferValues[0];
			}
			return GameResources.animBaseDatas[this.weaponType].xlTime2;
		case 3:
			return GameResources.animBaseDatas[this.weaponType].xlTime3;
		default:
			return 0f;
		}
	}

	public bool GunMove
	{
		get
		{
			return this.weaponType.Equals("Gun") && this.animationName.Equals("Super2");
		}
	}

	/// <summary>
	/// Shield never counts. Gun counts by an attack id containing "missile". Every other weapon
	/// counts while the animation is "XA".
	/// </summary>
	public bool XlAttack(AttackData attackData)
	{
		string text = this.weaponType;
		if (text != null)
		{
			if (text == "Shield")
			{
				return false;
			}
			if (text == "Gun")
			{
				return attackData.id.Contains("missile");
			}
		}
		return this.animationName.Equals("XA");
	}

	/// <summary>
	/// Stops at the first buffer of the type and writes GetValueResult(p) into refBufferValues. On
	/// no match or null buffers it returns false and leaves refBufferValues untouched.
	/// </summary>
	public bool IsHasBuffer(Buffer.BufferType type, params float[] p)
	{
		if (this.buffers == null)
		{
			return false;
		}
		using (List<Buffer>.Enumerator enumerator = this.buffers.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Buffer buffer = enumerator.Current;
				if (buffer.type == type)
				{
					buffer.GetValueResult(ref this.refBufferValues, p);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Matches are relabelled NULL rather than removed, so later IsHasBuffer calls skip them while
	/// the list length stays the same.
	/// </summary>
	public void RemoveBuffer(Buffer.BufferType type)
	{
		if (this.buffers == null)
		{
			return;
		}
		foreach (Buffer buffer in this.buffers)
		{
			if (buffer.type == type)
			{
				buffer.type = Buffer.BufferType.NULL;
			}
		}
	}

	/// <summary>
	/// debuffDuration is added in both branches. Example: time 3, a buffer result of 2 and
	/// debuffDuration 0.5 give 2.5.
	/// </summary>
	public float GetDebuffTime(float time)
	{
		if (this.IsHasBuffer(Buffer.BufferType.DEBUFF_TIME_LESS, new float[]
		{
			time
		}))
		{
			return this.refBufferValues[0] + this.debuffDuration;
		}
		return time + this.debuffDuration;
	}

	/// <summary>
	/// Negative values are damage and positive values are healing. It returns early in teaching,
	/// talk and non-fighting cases, then clamps HP to the range 0 to totalHp and refreshes the UI.
	/// </summary>
	public void HpChange(int value, Transform position, int type)
	{
		if (FightTeach.instance.noDamage && this.isPlayer)
		{
			return;
		}
		if (TeacherData.isTalk || FightTeach.instance.noNpcDamage || (!TeacherData.isPvpTeachOk() && this.isPlayer && GameState.isPvp))
		{
			return;
		}
		if (!FightSceneManager.instance.IsFighting)
		{
			return;
		}
		if (value < 0 && this.isPlayer)
		{
			Player.Instance.jobManage.warHurt();
		}
		// Zero becomes a 1-point heal, so it takes the healing branch below.
		if (value == 0)
		{
			value = 1;
		}
		this.currentHp += value;
		if (this.currentHp > this.totalHp)
		{
			this.currentHp = this.totalHp;
		}
		if (this.currentHp < 0)
		{
			this.currentHp = 0;
		}
		if (!this.isPlayer && GameState.fightMode == GameState.FightMode.ACTIVITY_MONEY)
		{
			EffectManager.instance.SetEffect("jinbi", this.actorController.playerCenter.position, Quaternion.identity, 2f, this.actorController.transform);
			// The reward grows with lost HP. Example: totalHp 1000, currentHp 750 and bossMoney
			// 400 give 250 / 1000 × 400 = 100.
			float lostHp = this.totalHp - this.currentHp;
			float money = lostHp / this.totalHp * TreasureLandManager.bossMoney;
			FightSceneManager.instance.ui.warUI.updateMoneyRobotRealTo((int)money);
		}
		if (this.IsHasBuffer(Buffer.BufferType.CRAZY_HP, new float[0]))
		{
			// The factor is a fraction of max HP. With 1000 HP and 0.3, crazyplayer opens below
			// 300 HP and is asked to close otherwise.
			if ((float)this.currentHp < (float)this.totalHp * this.refBufferValues[0])
			{
				this.actorController.debuffManager.AddArgs("crazyplayer", new object[]
				{
					"open",
					"hp"
				});
			}
			else
			{
				this.actorController.debuffManager.AddArgs("crazyplayer", new object[]
				{
					"close",
					"hp"
				});
			}
		}
		// The flag passed to UpdateHpUI is 1 for damage and 0 for healing.
		int i = 1;
		if (value < 0)
		{
			if (position != null)
			{
				EffectManager.ShowDamage(-value, position, type);
			}
			i = 1;
		}
		else
		{
			if (position != null)
			{
				EffectManager.ShowLifeUp(value, position);
			}
			i = 0;
		}
		this.UpdateHpUI(i);
		this.currentDamageType = "Null";
	}

	/// <summary>
	/// Players go to the player bar. For non-players, PV2 uses slot ID+1, PVM uses the HUD by ID,
	/// and other modes use slot 0.
	/// </summary>
	public void UpdateHpUI(int i = 0)
	{
		if (this.isPlayer)
		{
			FightSceneManager.instance.ui.warUI.updatePlayerHpUI(this.currentHp, this.totalHp, i);
		}
		else if (GameState.fightMode == GameState.FightMode.PV2)
		{
			FightSceneManager.instance.ui.warUI.updateEnemyHpUI(this.currentHp, this.totalHp, i, this.isBoss, this.actorController.ID + 1);
		}
		else if (GameState.fightMode == GameState.FightMode.PVM)
		{
			EffectManager.instance.UpdateHudHp(this.actorController.ID, this.currentHp, this.totalHp);
		}
		else
		{
			FightSceneManager.instance.ui.warUI.updateEnemyHpUI(this.currentHp, this.totalHp, i, this.isBoss, 0);
		}
	}

	/// <summary>
	/// Before training ends, and outside test mode, gains are multiplied by 5, so 10 becomes 50.
	/// FULL_ENERGY then replaces the gain with its own result.
	/// </summary>
	public void MpChangeAdd(float value)
	{
		if (!TeacherData.isTrainEnd() && !TestDataRbx.instance.testBuff)
		{
			value *= 5f;
		}
		if (this.IsHasBuffer(Buffer.BufferType.FULL_ENERGY, new float[]
		{
			value
		}))
		{
			value = this.refBufferValues[0];
		}
		this.MpChange(this.currentMp + value);
	}

	public void MpChange(float value)
	{
		// The cap is applied before the gate checks. The later clamps also cover negative values
		// and the int truncation.
		if (value > (float)this.totalMp)
		{
			value = (float)this.totalMp;
		}
		if (this.isPlayer && FightTeach.instance.noSuper)
		{
			return;
		}
		if (!FightSceneManager.instance.IsFighting)
		{
			return;
		}
		if (GameState.isTreasureIsland)
		{
			return;
		}
		this.currentMp = (int)value;
		if (this.currentMp < 0)
		{
			this.currentMp = 0;
		}
		if (this.currentMp > this.totalMp)
		{
			this.currentMp = this.totalMp;
		}
		if (this.isPlayer)
		{
			FightSceneManager.instance.ui.warUI.playerUI.updateMpUI((float)this.currentMp / (float)this.totalMp);
			// Opens the super teaching prompt when MP becomes full during training, if no first
			// super has happened and that teaching has not run.
			if (this.currentMp == this.totalMp && !TeacherData.isTrainEnd() && !FightSceneManager.instance.firstSuper && !TeacherData.isTeachBs)
			{
				FightSceneManager.instance.ui.teachUI.openBsWordUI();
			}
		}
		else if (GameState.inPvpField)
		{
			// The enemy MP bar is updated only in the PvP field.
			FightSceneManager.instance.ui.warUI.enemyUI.updateMpUI((float)this.currentMp / (float)this.totalMp);
		}
	}

	public bool IsFight
	{
		get
		{
			return this.actorState == ActorState.FIGHT;
		}
	}

	public enum XLState
	{
		NONE,
		READY,
		PREPARE,
		FULL
	}
}
