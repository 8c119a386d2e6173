/*
 * CMD_UNION_COLOR pair. The request sends robotId as an int, colorType as a short and color as an
 * int; the response reads nothing.
 */
using UnityEngine;


public class UColorRequest : GameRequest {
	
	public short colorType ;
	public int color;
	public int robotId;

	
	public UColorRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_COLOR;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
		output.PutInt(robotId);
		output.PutShort(colorType) ;
		output.PutInt(color);
		
	}

    private void DebugString()
    {
        // Logs the three body fields in wire order, joined by '|'.
        string debug = robotId + "|" + colorType + "|" + color;
        Debug.Log(debug);
    }

	
}

public class UColorResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_COLOR;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
	}
	
	protected override void Logic ()
	{
		
	}
}
