/*
 * Sends CMD_GETMONEY with missionId, money and exp as three ints in that order, and isReSend
 * returns 1.
 */
using Net.Game;
using UnityEngine;

//领取挂机数据请求
public class GetMoneyRequest : GameRequest
{
    public int missionId;
    public int money;
    public int exp;
    public GetMoneyRequest()
        : base()
    {
       
    }

    public override short CommandID()
    {
        return CmdID.CMD_GETMONEY;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // GetMoneyResponse reads a mission id back from the reply and uses it to reset that
        // mission's start-money time.
        output.PutInt(missionId);
        output.PutInt(money);
        output.PutInt(exp);
    }
    private void DebugString()
    {
        string str = missionId + "|" + "+money";
        Debug.Log(str);
    }
}
