/*
 * Plain data for another player's profile: cups, robot plunder figures and guild details.
 */
using UnityEngine;

public class OtherPlayerData
{
    public long uid;                    //玩家uid号码
    public byte isPic;
    public byte[] picture;              //玩家图片
    public int level;                   //玩家博物馆等级
    public int fieldId;
    public string bjName;               //玩家设置头像的背景图片名
    public string fightEffect;          //玩家设置的战斗特效
    public string name;                 //玩家名字
    /// <summary>
    /// Starts as string.Empty rather than null. The guild name and icon below use the same value to
    /// mean no guild.
    /// </summary>
    public string titleAchieve = string.Empty; //玩家成就称号
    public int cup;                     //玩家的奖杯数
    public int cupType;                 //玩家的奖杯类型
    public int winCupNum;               //胜利杯数
    public int lossCupNum;              //跌杯数
    /// <summary>
    /// The robot plunder money and exp are stored as text, unlike the integer counts around them.
    /// </summary>
    public string moneyRobot;           //机器人掠夺金钱
    public string expNum;               //机器人掠夺经验数
    public int bergNum;                 //可掠夺次数
    public int moodNum;                 //设置出来应战的机器人的心情度
    public string currentUseTitle;      //玩家在用称号（string.Empty：代表未设置称号）
    public string otherGuildName = string.Empty;      //其他玩家的公会名，关联内容夺旗（名字为string.Empty的时候，代表无公会状态）
    public string otherGuildIcon = string.Empty;      //其他玩家的公会图片名
}
