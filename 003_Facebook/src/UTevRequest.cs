/*
 * CMD_UNION_TEV pair. The request sends robotId and partType; the response carries a list of int
 * values that replace one part's weaponBufferNum on a robot of the player's union.
 */
using UnityEngine;

public class UTevRequest : GameRequest {
	
	public int robotId;
    public short partType;

	
	public UTevRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_TEV;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
		output.PutInt(robotId);
        output.PutShort(partType);

	}

	
}

public class UTevResponse :GameResponse
{
	
	private byte isHome ;
	private int robotId;
    private int type;
    private int bufferNum;
    private int[] bValue;

    private Robot r;
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_TEV;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
        robotId = input.GetInt();
        // The type arrives as a short and is later cast to Constant.PartsTYPE.
        type = input.GetShort() ;
        bufferNum = input.GetInt();
        // With a count of 0 or less, bValue stays unset, no values are read and Logic changes
        // nothing. Example: a count of 3 reads three more ints.
        if (bufferNum > 0)
        {
            bValue = new int[bufferNum];
        }
        for (int i = 0; i < bufferNum; i++)
        {
            bValue[i] = input.GetInt();
        }
		Logic();
	}
	
	protected override void Logic ()
	{
        if (bufferNum > 0)
        {
            r = Player.Instance.myunion.myUnion.robotList[robotId];
            Parts p = r.getParts((Constant.PartsTYPE)type);
            // The decoded array itself is assigned to the part, then initData(0) is run on the
            // robot.
            p.weaponBufferNum = bValue;
           
            r.initData(0);
            

        }
        

	}
}
