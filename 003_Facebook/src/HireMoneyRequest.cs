/*
 * Sends CMD_GETHIREMONEY with id as an int, money as a long and rmb as an int, in that order.
 */
using UnityEngine;

public class HireMoneyRequest : GameRequest
{
    public int id;
    public long money;
    public int rmb;

	public HireMoneyRequest()
	{

	}
	
	public override short CommandID()
	{
        return CmdID.CMD_GETHIREMONEY;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutInt(id);
        output.PutLong(money);
        output.PutInt(rmb);
	}
	
	/// <summary>
	/// Logs only id and money, not rmb.
	/// </summary>
	private void DebugString()
	{
        string debugStr = id + "|" + money;
        Debug.Log(debugStr);
	}
}
