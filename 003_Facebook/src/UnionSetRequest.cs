/*
 * CMD_UNION_SET pair. The request sends two length-prefixed strings, ifstr then cont, with null
 * sent as empty; the response reads nothing.
 */
using UnityEngine;


public class UnionSetRequest : GameRequest {
	
	public string ifstr ;
	public string cont ;

	
	public UnionSetRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_SET;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
		output.PutString(ifstr) ;
		output.PutString(cont);

	}

	
}

public class UnionSetResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_SET;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
		
		Logic();
	}
	
	protected override void Logic ()
	{
		
	}
}
