/*
 * Asks to join the union given by unionId, then applies the server's answer byte to the player's
 * union state and guild flags.
 */
using UnityEngine;


public class UnionAddRequest : GameRequest {
	
	public long unionId ;

	
	public UnionAddRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_ADD;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
       output.PutLong(unionId);
	}

	
}

public class UnionAddResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_ADD;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
		byte re = input.GetByte() ;

		// On result 1, setMyUnion reads the rest of the union data from this same stream, so it
		// must follow the result byte. Results above 1 show tip re + 5 (for example, 2 shows tip
		// 7). Result 0 changes nothing.
		if(re == 1)
		{
            Player.Instance.myunion.setMyUnion(input);
            Player.Instance.jobManage.addUnion();
            Player.Instance.myunion.clearMyUnion();
            GuildRoot.isReNewTalk = true;

            WorldGuildManage.canViewGuild = true;
            WorldGuildManage.isJoinGuild = true;
        }else if(re>1)
        {
            UITool.addTishiUnion(re + 5);
            WorldGuildManage.canViewGuild = true;
            WorldGuildManage.isJoinGuild = false;
        }
		
		Logic();
	}
	
	protected override void Logic ()
	{
		
	}
}
