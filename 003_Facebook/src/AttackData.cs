using System;

/// <summary>
/// Per-attack hit tuning; target, faceTarget and changeState default to fixed values when the data
/// leaves them unset.
/// </summary>
public class AttackData
{
	public string id;
	/**
	 * 目标设置1.Center 2.All 3.self 4.Single
	 */
	public string target="Center";
		
	/** 
	 * 转向目标
	 */
	public string faceTarget=string.Empty;
		
	/** 
	 * 攻击类型
	 */
	public string hitType;
	
	/** 
	 * 伤害系数
	 */
	public float atkScale;
	
	/** 
	 * 被击中效果
	 */
	public string hitEffect;
	
	/** 
	 * 被击中声音
	 */
	public string hitSound;
	
	/** 
	 * 被击退速度
	 */
	public float hitSpeed;
	
	/** 
	 * 被击退阻尼
	 */
	public float hitResist;
	
	/** 
	 * 效果相对位置
	 * 0-1.f
	 * 0.0  脚下
	 * 1.0  头顶
	 */
	public float position;
		
	/** 
	 * 攻击角度范围基本属性
	 */
	public float baseAngle;
	
	/** 
	 * 攻击扇形角度
	 */
	public float angle;
	
	/** 
	 * 攻击扇形半径（中心距离非扇形中心点）
	 */
	public float range1;
	
	/** 
	 * 范围内半径
	 */
	public float range2;
	
	/** 
	 * 攻击时顿帧时间大小
	 */
	public float pauseTime;

    /// <summary>
    /// Vertical screen shake amount, paired with shakeTime and shakeTimes below.
    /// </summary>
    public float shakeY;
	
	/** 
	 * 攻击抖动时间
	 */
	public float shakeTime;
	
	/** 
	 * 攻击震动的次数
	 */
	public int shakeTimes;
	
	/** 
	 * 攻击径向模糊时间大小
	 */
	public float blurTime;
	/// <summary>
	/// Radial blur strength and the rate it changes at, used together with blurTime.
	/// </summary>
	public float blurScale=2;
	public float blurScaleSpeed=0.2f;
	
	/** 
	 * 改变目标状态
	 */
	public string changeState=string.Empty;
	/**
	 * 霸体破坏
	 */
	public Boolean breakEndure;
	/**
	 * 超级攻击
	 */
	public Boolean superAttack;
	/**
	 * 不能触发计数
	 */
	public Boolean nocounter;
}
