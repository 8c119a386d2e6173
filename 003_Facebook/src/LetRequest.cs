/*
 * Sends CMD_LET with playerID as a long, id as an int and money as a long, in that order.
 */
using UnityEngine;

public class LetRequest : GameRequest
{
    public long playerID;
    public int id;
    public long money;
	public LetRequest()
	{

	}
	
	public override short CommandID()
	{
        return CmdID.CMD_LET;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutLong(playerID);
        output.PutInt(id);
        output.PutLong(money);
	}
	
	/// <summary>
	/// Logs the three fields joined by '|'; for example, 5, 2 and 100 give "5|2|100".
	/// </summary>
	private void DebugString()
	{
        string debugStr = playerID + "|" + id + "|" + money;
        Debug.Log(debugStr);
	}
}
