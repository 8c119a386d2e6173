/*
 * Creates a union from the given name, country, entry limits, icon and notice. From the result
 * byte it then either updates the player's currency and union or shows a tip.
 */
using UnityEngine;

public class UnionCreateRequest : GameRequest {
	
	public string name ;
    public string country;
    public int ifAddLevel;
    public int ifAddCup;
    public string unionIcon;
    public string notice;

	public UnionCreateRequest()
	{
	}
	
	public override short CommandID ()
	{
		return CmdID.CMD_UNION_CREAT;
	}
		
	public override byte isReSend ()
	{
		return 1;
	}

	protected override void EncodeBody (IGameOutput output)
	{
        // Each string is length-prefixed, and a null string is written as length 0.
        output.PutString(name);
        output.PutString(country);
        output.PutInt(ifAddLevel);
        output.PutInt(ifAddCup);
        output.PutString(unionIcon);
        output.PutString(notice);

	}

	
}

public class UnionCreateResponse :GameResponse
{

	public override short CommandID ()
	{
		return CmdID.CMD_UNION_CREAT;
	}
	
	protected override void DecodeBody (IGameInput input)
	{
		byte re = input.GetByte() ;
		if(re == 1)
		{
            // On success, rmb and money come before the union data, so this reading order must
            // match the packet layout.
            Player.Instance.rmb = input.GetInt();
            Player.Instance.money = input.GetLong();
            Player.Instance.myunion.setMyUnion(input);
            WorldGuildManage.isCreateGuild = 1;
            Player.Instance.myunion.clearMyUnion();
            Player.Instance.jobManage.addUnion();
        }else
        {
            // Codes 2, 3 and 4 show tips 8, 9 and 13, and any other failure code shows none; every
            // failure sets isCreateGuild to 2.
            if (re == 2)
            {
                UITool.addTishiUnion(8);
            }else if(re == 3)
            {
                UITool.addTishiUnion(9);
            }
            else if (re == 4)
            {
                UITool.addTishiUnion(13);
            }

            WorldGuildManage.isCreateGuild = 2;
		}
		
		Logic();
	}
	
	protected override void Logic ()
	{
		
	}
}
