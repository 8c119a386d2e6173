/*
 * One XML table row for a part. The deserializer fills the '|'-separated strings, and initData
 * turns them into int and short arrays indexed by level-1, then clears the strings.
 */
using UnityEngine;
using System;

public class PartsData
{
    public short id; 
    public String name;
    public int evolveId;
    public byte rarity;
    public String bufferId;//buffer编号

	//设置配件初始值
	public String useExpStr;
	public String scoreStr;//评分
	public String atkStr;//攻击
	public String defStr;//防御
	public String hpStr;//血量
	public String crlStr;//暴率
	public String bufferStr;//buffer值
	public String wqAddStr;//武器的buffer值
	public String expStr;//升级配件所需剩余经验
	public String skillStr;//武器技能值

    public String txColor;//&颜色码

    public String eggCost;//蛋兑换分数值 没兑换则为空

    public int version;//版本编号

    public short[] bufferIdData;//buffer编号
    public int[] useExp;//使用经验值
    public int[] fraction;//战斗力分数
    public int[] atk;//攻击
    public int[] def;//防御
    public int[] hp;//血量
    public int[] crl;//权值
    public int[] bufferNum;//增加的buffer值
    public int[] wqAddnum;//武器的buffer值
    public int[] updateExp;//升级配件所需剩余经验
    public int[] skill;//武器技能值
    public PartsData()
    {

    }

    public void initData()
    {
        // A row with no buffer gets the single-entry array [-1], which Parts.getData reads as no
        // buffer.
        if (bufferId == null)
        {
            bufferIdData = new short[1];
            bufferIdData[0] = -1;
        }
        else
        {
            bufferIdData = GameTool.SplitStringToShort(bufferId, '|');
        }

        fraction = GameTool.SplitString(scoreStr, '|');
		atk = GameTool.SplitString(atkStr,'|'); 
		def = GameTool.SplitString(defStr,'|'); 
		hp = GameTool.SplitString(hpStr,'|'); 
        crl = GameTool.SplitString(crlStr, '|'); 
		bufferNum = GameTool.SplitString(bufferStr,'|'); 
		wqAddnum = GameTool.SplitString(wqAddStr,'|'); 
		updateExp = GameTool.SplitString(expStr,'|'); 
		skill = GameTool.SplitString(skillStr,'|'); 
		useExp = GameTool.SplitString(useExpStr,'|');

        // Clearing the raw strings means initData must run only once per row; a second call would
        // find bufferId cleared and reset bufferIdData to [-1].
        useExpStr = null;
        scoreStr = null;
        atkStr = null;
        defStr = null;
        hpStr = null;
        crlStr = null;
        bufferStr = null;
        wqAddStr = null;
        expStr = null;
        skillStr = null;
        bufferId = null;
    }

    /// <summary>
    /// Joins values with a trailing '|', so [1,2] gives 1|2|; a null array gives the text null.
    /// </summary>
    public String debug(int[] num)
    {
        String s = String.Empty;
        if (num != null)
        {
            for (int a = 0; a < num.Length; a++)
            {
                s += num[a] + "|";
            }
            return s;
        }
        return "null";
    }

    public String GetActorName()
    {
        String[] sa = name.Split('_');
        return sa[0];
    }
}
