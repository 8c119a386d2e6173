/*
 * CMD_UNION_DRAGTEV pair. The request body changes shape on a flag byte; the response reads
 * nothing.
 */
using UnityEngine;

public class DragTevRequest : GameRequest {
	
	public int robotId ;
    public Parts part;
    public long gameId;
    public Parts usePart;//进化用的部件
    public int useNum;


	public DragTevRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_DRAGTEV;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
		output.PutInt(robotId);
        output.PutShort((short)part.type);
        output.PutInt(part.evolveExp);
        // The flag is 1 when usePart is a SAMEPART, followed by its id and useNum; otherwise the
        // flag is 0, followed only by gameId. part and usePart must both be set before encoding.
        if (usePart.type == Constant.PartsTYPE.SAMEPART)
        {
            output.PutByte(1);
            output.PutInt(usePart.id);

            output.PutInt(useNum);
        }
        else
        {
            output.PutByte(0);
            output.PutLong(gameId);
        }
	}

	
}

public class DragTevResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_DRAGTEV;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
	}
	
	protected override void Logic ()
	{
		
	}
}
