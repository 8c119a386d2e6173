/*
 * Plain record of one animation's follow-up, priority and hit, interrupt and endure flags, with no
 * behaviour.
 */
using System;

public class AnimData
{
	public String name;
		
	/** 
	 * 下一个动作
	 */
	public String next;
	
	/** 
	 * 同步运动
	 */
	public Boolean sync;
	
	/** 
	 * 优先级
	 */
	public byte priority;
	
	/** 
	 * 是否可被攻击
	 */
	public bool canBeAttack;
	
	/** 
	 * 是否可以打断动作
	 */
	public bool canAttack;
	
	/** 
	 * 是否为霸体
	 */
	public bool isEndure;
}
