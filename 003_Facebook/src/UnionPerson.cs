using System.Collections.Generic;

/// <summary>
/// One guild member's data as shown in member lists.
/// </summary>
public class UnionPerson
{
    public long gameId;
    public string name;
    public int homeLevel;
    public int pvpScord;
    public int unionScord;
    public int job;     //  1.帝国 2.家族 3.副族长 4.族长 100.族长推荐为副族长权限
    public List<int> fractionList = new List<int>();
    /// <summary>
    /// 1 allows notices and 0 blocks them; new members start at 1.
    /// </summary>
    public byte isTalk = 1; //1.允许消息提示  0不允许消息提示 默认情况是1 【公会申请界面描述】
    public int weekScord;
    public int rank;        //     排名



}
