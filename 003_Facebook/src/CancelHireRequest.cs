/*
 * Builds the CMD_CANCELHIRE request; its body is the isAd flag, then id and gem as ints.
 */
using UnityEngine;

public class CancelHireRequest : GameRequest
{
    public bool isAd;
    public int id;
    public int gem;

	public CancelHireRequest()
	{

	}
	
	public override short CommandID()
	{
		return CmdID.CMD_CANCELHIRE;
	}
	
	public override byte isReSend()
	{
		return 1;
	}
	 
	/// <summary>
	/// The write order isAd, id, gem is the body layout, so reordering these calls changes the
	/// bytes sent.
	/// </summary>
	protected override void EncodeBody(IGameOutput output)
	{
        output.PutBoolean(isAd);
        output.PutInt(id);
        output.PutInt(gem);
	}
	
	private void DebugString()
	{
        string debugStr = id + "|";
        Debug.Log(debugStr);
	}
}
