/*
 * Stores combat, camera, touch input, economy, mode timing and ad settings as public fields with
 * inline defaults; it has no methods and uses no Unity types, so a new instance carries these
 * numbers and strings until other code overwrites them, and GameResources.fightDataBase is a
 * static field of this type.
 */
using System;

public class FightDataBase
{
	/**
	 * 疯狂状态攻击系数
	 */
	public float playerCrazyAtkScale = 1.3f;
	/// <summary>
	/// Defence counterpart of playerCrazyAtkScale; the two defaults sit on opposite sides of 1, 1.3
	/// for attack and 0.7 here.
	/// </summary>
	public float playerCrazyDefScale = 0.7f;
	/**
	 * 疯狂状态动作速率系数
	 */
	public float playerCrazyAnimScale = 1.2f;

	/**
	 * boss动作速率系数
	 */
	public float bossMoveAnimSpeed = 0.7f;

	/**
	 * 虚弱状态攻击系数
	 */
	public float weakAtkScale = 0.5f;
	/// <summary>
	/// The weak pair mirrors the crazy pair the other way round: attack 0.5 and defence 1.5,
	/// against 1.3 and 0.7.
	/// </summary>
	public float weakDefScale = 1.5f;
	/**
	 * 玩家负面buff中间状态速度系数
	 */
	public float slowDodgeSpeed = 0.33f;
	/// <summary>
	/// Sits next to slowDodgeSpeed but defaults to 2.0 rather than a fraction like 0.33.
	/// </summary>
	public float slowMoveSpeed = 2.0f;
	/**
	 * 玛雅重沙子池玩家负面buff中间状态速度系数
	 */
	public float slowDodgeSpeedSand = 1f;
	/// <summary>
	/// Sand-pool versions of the two slow values: 1 and 7.0 in place of 0.33 and 2.0.
	/// </summary>
	public float slowMoveSpeedSand = 7.0f;
	
	/**
	 * 重沙子池吸引速度
	 */
	public float sandPoolSuctionSpeed = 4.0F;
	
	/**
	 * 暴击系数
	 */
	public float critScale = 1.5f;

	/**
	 * 生命自动恢复间隔
	 */
	public float lifeRecoveryTime = 5.0f;
	
	/**
	 * debuff眩晕时间
	 */
	public float debuffFaintTime = 6f;
	
	/// <summary>
	/// A stun time kept apart from debuffFaintTime, one second longer by default (7 against 6).
	/// </summary>
	public float debuffFirstFaintTime = 7f;
	
	/**
	 * debuff中毒时间
	 */
	public float debuffPosionTime = 10f;
	
	/**
	 * debuff虚弱时间
	 */
	public float debuffWeakTime = 16f;
	
	/**
	 * debuff减速时间
	 */
	public float debuffSlowTime = 12F;
	
	/**
	 * debuff冻结动作的时间
	 */
	public float debuffFreezeTime = 2;
	
	/**
	 * debuff强制留空的时间
	 */
	public float debuffHumbTime = 20;
	
	/**
	 * 中毒减血系数
	 */
	public float poisonLifeScale = 0.5f;
	
	/**
	 * 中毒减血系数
	 */
	public float poisonLifeScaleTreasureIsland = 0.3f;
	
	/**
	 * 中毒减血间隔
	 */
	public float poisonCountTime = 2f;
	
	/**
	 * 冰池子中毒中毒总时间
	 */
	public float poisonWaterPoolScale=0.01f;
	
	/**
	 * 火池子灼烧减血系数
	 */
	public float fireLifeScale = 0.01f;

	/**
	 * 火灼烧固定减血
	 */
	public float fireLifeAdd = 5f;
	/**
	 * 火池子灼烧减血间隔
	 */
	public float fireLifeTime = 1f;

	/**
	 * 火池子提高方块命中。增加系数
	 */
	public float fireHitScale = 0.05f;
	
	/**
	 * debuff buffer的总数量上限(单机)
	 */
	public int debuffCountTotal = 800;
	
	/**
	 * debuff buffer的总数量上限(联机)
	 */
	public int debuffCountPvp = 400;
	
	/**
	 * debuff buffer每秒减少的数量
	 */
	public float debuffDown = 8;
	
	/**
	 * debuff累加伤害的倍数
	 */
	public float debuffAddScale = 2f;
	
	/**
	 * debuff眩晕对累加伤害buffer的加成倍数
	 */
	public float debuffFaintCountScale = 5.0f;
	
	/**
	 * debuff减速冻结对眩晕时间的加成倍数
	 */
	public float debuffSlowFreezeTimeScale = 1f;
	
	/**
	 * debuff虚弱对破坏方块加成倍数
	 */
	public float debuffWeakBreakPoisonScale = 1.3f;
	
	/**
	 * debuff虚弱对破坏方块加成上限
	 */
	public int debuffWeakBreakPosionAdd = 100;
	
	/**
	 * debuff减速buffer到玛雅岛重沙子池的速度系数
	 */
	public float debuffSlowTreasureLandSpeedScale = 0.1f;
	
	/**
	 * 利用控件实现双进攻方式冲刺的速度
	 */
	public float gunSuperMove = 7.0f;
	
	/**
	 * 按住屏幕位移前最小距离
	 */
	public float movePointRange = 0.3f;
	
	/**
	 * 攻击指令的缓冲时间
	 */
	public float inputCacheTime = 0.8f;
	
	/**
	 * 必杀技逐渐积累的进度，3s没有波动，进度条清空
	 */
	public float comboCountTime = 3f;
	
	/**
	 * (废弃)
	 */
	public int totalMp = 1000;
	
	/**
	 * 具有漂移性的buff的开始增加漂移性时间
	 */
	public float slipStartTime = 2.0f;
	
	/**
	 * 每次操作增益的时间
	 */
	public float slipOneTime = 0.2f;
	
	/**
	 * 67的buff系数，头等舱加速加成
	 */
	public float buffer_67_MoveSpeed = 2.0f;
	
	/**
	 * 77的buff驱散时间，超级头等舱
	 */
	public float buffer_77_time = 30f;
	
	/**
	 * 55的buff时间，金币+1000%
	 */
	public float buffer_55_time = 30;
	
	/**
	 * 14的回血系数
	 */
	public float buffer_14_life = 0.2f;
	
	/**
	 * 更新技能为升级之前的技能，传送卷
	 */
	public int buffer_1001_scale_money = 20;
	
	/**
	 * 更新技能为升级之前的技能，经验盒
	 */
	public int buffer_1001_scale_exp = 80;
	
	/**
	 * buff加到些debuff的时候，需要乘以此系数，爆炸篮子
	 */
	public float buffer_79_count = 2f;
	
	/// <summary>
	/// The camera Y and Z values are two separate floats rather than a Vector3, which keeps this
	/// class free of Unity types.
	/// </summary>
	public float cameraY = 22.7f;
	public float cameraZ = 20f;
	
	/**
	 * 摄像机的平滑速度
	 */
	public float cameraSmoothSpeed=5f;
	
	/**
	 * 死亡镜头摄像机的平滑速度
	 */
	public float cameraDieSmoothSpeed=2.5f;
	
	/**
	 * 死亡镜头摄像机的平滑速度的时间
	 */
	public float cameraDieSmoothTime=2f;
	/// <summary>
	/// PvP and PvE each get a minimum distance and a base size; the PvE defaults are larger in
	/// both, 12 and 7 against 8 and 5.
	/// </summary>
	public float cameraMinDistancePvp=8f;
	public float cameraBaseSizePvp=5f;
	public float cameraMinDistancePve = 12f;
	public float cameraBaseSizePve = 7f;
	
	/// <summary>
	/// This and cameraBaseSizePvM add two further base sizes, 10 and 6.
	/// </summary>
	public float cameraBaseSizePv2 = 10f;
	
	public float cameraBaseSizePvM = 6f;
	
	/**
	 * 摄像机放大系数
	 */
	public float cameraSizeScale=0.3f;

	/**
	 * 摄像机死亡状态的缩放大小
	 */
	public float cameraDieSize=4f;
	
	/**
	 * 摄像机死亡状态的缩放开始变化的时间
	 */
	public float cameraDieSizeStart=-5f;
	
	/**
	 * 摄像机死亡状态的死亡缩放速度
	 */
	public float cameraDieSizeSpeed=100f;
	
	/**
	 * 摄像机死亡状态的动作时的速度系数
	 */
	public float cameraDieHitTimeScale=0.06f;
	
	/**
	 * 动作几乎慢下来以后，过一会儿播放一个技能的时间间隔
	 */
	public float cameraDieHitInvokeTime=0.12f;

	/**
	 * pvm速度系数
	 */
	public float pvmBossSpeedScale=0.7f;

	public int aiLevelD = 11;

	public int aiLevelTotal = 15;

	/// <summary>
	/// swipeMinSpeedSuper at 2000 is 400 times swipeMinSpeed at 5.
	/// </summary>
	public float swipeMinDistance=0.5f;
	public float swipeMinSpeed=5f;
	public float swipeMinSpeedSuper=2000f;
	public int swipeCacheCount=7;
	public float swipeBaseDpi=150f;
	/// <summary>
	/// 6*60*60 is a compile-time constant of 21600, which is six hours if counted in seconds.
	/// </summary>
	public int rentNextTime=6*60*60;
	public int rentCancelGem=5;
	
	/**
	 * 猎人任务三选一的数量
	 */
	public int chipMissonTotalChoice=3;
	
	/**
	 * pvm水晶的回合时间
	 */
	public int crystalTotalRound=15;

	public int reviveCrystalGem=50;

	public float bossAiMaxTime=5;
	
	public int pvpRoundTime=99;
	
	public int pvpAlertTime=30;
	
	public float escapeLife=0.2f;
	public float escapeRate=0.1f;
	
	/**
	 * 蛋砸中以后的半径
	 */
	public float eggRadius=1.5f;
	
	/**
	 * CD时间
	 */
	public float playerChangeCDTime = 2f;
	
	/**
	 * 无敌时间
	 */
	public float playerChangeInvincibleTime = 0.5f;
	/// <summary>
	/// Holds composite-format placeholders; filled by string.Format with 100, 4 and 2 it reads
	/// "100.0*2.0/4.0", with the third argument placed before the second.
	/// </summary>
	public string formula_boss_money="{0}.0*{2}.0/{1}.0";
	public float realRoundLimitTime = 600;
	/// <summary>
	/// Seven state times numbered 0 to 6 in their names rather than held in an array, so each is
	/// read and changed by name; the defaults are 45, 45, 48, 72, 72, 3, 3.
	/// </summary>
	public int unionWarStateTime0=45;
	public int unionWarStateTime1=45;
	public int unionWarStateTime2=48;
	public int unionWarStateTime3=72;
	public int unionWarStateTime4=72;
	public int unionWarStateTime5=3;
	public int unionWarStateTime6=3;
	public int unionWarPveTime=250;
	public int pvp_null_fieldEffect_cup=400;
	
	public float windRange=5f;
	public float windGrowUpTime=0.8f;
	public float windGrowTime=2f;
	
	public float firePoolRange=30f;
	/**
	 * 转檯之间迁移
	 */
	public String transPoints = "80,0|-40,-40#40,40|-80,0#0,80|40,-40#-40,40|0,-80$40,0|-60,-60#60,60|-40,0#0,40|60,-60#-60,60|0,-40$40,70|-40,-70#-40,70|40,-70#70,40|-70,-40#70,-40|-70,40$30,30|-60,-60#-30,30|60,-60#30,-30|-60,60#-30,-30|60,60";
	/// <summary>
	/// waterPoints and sandPoints start as identical strings but are separate fields, so editing
	/// one leaves the other unchanged.
	/// </summary>
	public String waterPoints = "80,0#40,40#-80,0#0,80#40,-40#-40,40#0,-80$40,0#-60,-60#60,60#-40,0#0,40#60,-60#-60,60#0,-40";
	public String sandPoints =  "80,0#40,40#-80,0#0,80#40,-40#-40,40#0,-80$40,0#-60,-60#60,60#-40,0#0,40#60,-60#-60,60#0,-40";
	public float transMp=10;
	public int pveChangePlayerOpenLevel=8;
	public string warLifeColors="MAX,255,255,255|24900,255,235,4|14600,255,58,58|8000,255,0,255|4000,0,0,255|1580,0,255,0|0,0,0,0";
	/**
	 * 新手宝珠怪血量
	 */
	public int teachBossHp=150;
	/**
	 * 最大短时租用金额比例
	 */
	public int rentMaxMoney=30;
	/**
	 * 最小短时租用金额
	 */
	public int rentMinMoney=1000;
	/// <summary>
	/// Level gates default to 8 here, 8 for pveChangePlayerOpenLevel and 9 for
	/// homePackageButtonOpenLevel.
	/// </summary>
	public int openAutoFightLevel=8;
	
	/// <summary>
	/// The three ad timers share 7200, which is two hours if counted in seconds.
	/// </summary>
	public int adPowerTotalTime=7200;
	public int adDiamondTotalTime=7200;
	public int adFreeDrawTime=7200;
	public int adPveMissionTotal=1;
	/// <summary>
	/// The ad provider is a plain string rather than an enum, so nothing here restricts its value.
	/// </summary>
	public string adPlatform="UnityAds";
	/// <summary>
	/// The two extra rewards here are fractions (0.1 and 0.2), while adExtraChipNum is a whole
	/// count of 1.
	/// </summary>
	public float adExtraTreasureLand=0.1f;
	public int adExtraChipNum=1;
	public float adExtraPvpMoney=0.2f;
	public int homePackageButtonOpenLevel=9;
} 
