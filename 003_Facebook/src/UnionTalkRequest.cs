/*
 * Request and response pairs for the union's dian actions: a ping that can trigger a chat refresh,
 * giving, helping, and loading the dian list. Responses read a result byte or the list, then
 * update Player.Instance.myunion, the job manager or UI flags. Requests with an empty EncodeBody
 * send only the common header and user fields.
 */
using UnityEngine;


public class DianRequest : GameRequest {
	

	public DianRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_REQUEST;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
        
	}

	
}

public class DianResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_REQUEST;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
	    byte re = input.GetByte();
        // A chat refresh is scheduled only when the result is 1 and talk loading is not already
        // flagged; the start time comes from Time.time.
        if (re == 1&&!MyUnion.isLoadTalk)
        {
            GuildRoot.isReNewTalk = true;
            GuildRoot.startRenewTime = Time.time;
        }
		Logic();
	}
	
	protected override void Logic ()
	{
		
	}
}

public class GiveDianRequest : GameRequest
{

    public long id;


    public GiveDianRequest()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_GETDIAN;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(id);
    }


}

public class GiveDianResponse : GameResponse
{

    public override short CommandID()
    {
        return CmdID.CMD_UNION_GETDIAN;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // The body is a single result byte.
        byte re = input.GetByte();
        
        Logic();
    }

    protected override void Logic()
    {

    }
}

public class HelpDianRequest : GameRequest
{

    public long id;
    public long toId;


    public HelpDianRequest()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_HELPDIAN;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // Only toId is written; the id field is not part of the body.
        output.PutLong(toId);
    }


}

public class HelpDianResponse : GameResponse
{

    public override short CommandID()
    {
        return CmdID.CMD_UNION_HELPDIAN;
    }

    protected override void DecodeBody(IGameInput input)
    {
        byte re = input.GetByte();
        if (re == 1)
        {
            // A result of 1 records the help with the job manager, and other results do nothing.
            Player.Instance.jobManage.addHelpDian();
        }
        

        Logic();
    }

    protected override void Logic()
    {

    }
}

public class LoadDianRequest : GameRequest
{


    public LoadDianRequest()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_LOADDIAN;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
      
    }


}

public class LoadDianResponse : GameResponse
{

    public override short CommandID()
    {
        return CmdID.CMD_UNION_LOADDIAN;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Body order: two ints, a count, that many entries (long id, string playerName, int num),
        // then whatever initDian reads from the same stream.
        Player.Instance.myunion.getDianDay = input.GetInt();
        Player.Instance.myunion.getAllDianDay = input.GetInt();
        int len1 = input.GetInt();

        // Cleared before reading, so a count of 0 leaves an empty list.
        Player.Instance.myunion.electricList.Clear();
        for (int i = 0; i < len1; i++)
        {
            Electric ele = new Electric();
            ele.id = input.GetLong();
            ele.playerName = input.GetString();
            ele.num = input.GetInt();
            Player.Instance.myunion.electricList.Add(ele);
        }


        Player.Instance.myunion.initDian(input);
        
        Logic();
    }

    protected override void Logic()
    {
        // Signals that the panel's data has finished loading.
        UnionTalkManage.isPanelSyncLoad = true;
    }
}
