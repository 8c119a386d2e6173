/*
 * Sends CMD_STARTHIRE with id and money, both written as ints.
 */
using UnityEngine;

public class HireStartRequest : GameRequest
{
    public int id;
    public int money;
	public HireStartRequest()
	{

	}
	
	public override short CommandID()
	{
        return CmdID.CMD_STARTHIRE;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutInt(id);
        // Here money goes out with PutInt, while LetRequest and HireMoneyRequest write money with
        // PutLong.
        output.PutInt(money);
	}
	
	private void DebugString()
	{
        string debugStr = id + "|" + money;
        Debug.Log(debugStr);
	}
}
