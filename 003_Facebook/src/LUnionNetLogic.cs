/*
 * Union network messages. Each request class writes its public fields, sometimes with the player's
 * union state, under its command id. Each response class reads the server's reply, updates the
 * shared Player.Instance.myunion and assorted static flags, and usually calls Logic to clear a
 * waiting flag. Many replies start with a result byte where 1 means success and other codes show a
 * union tip through UITool.addTishiUnion. Replies must be read in exactly the order the server
 * wrote them, because helpers such as setOtherUnion and initUnionTalkList consume further fields
 * from the same input.
 */
using UnityEngine;

/// <summary>
/// Handles the reply to a query about another union. WorldGuildManage.isInvCheck decides whether
/// the data goes into a fresh myOther union or into an already known union looked up by id.
/// </summary>
public class CheckUnionResponse : GameResponse
{

    public CheckUnionResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_OTHER;
    }

    protected override void DecodeBody(IGameInput input)
    {
        byte result = input.GetByte();
        if (result == 0)
        {
            // In invite-check mode, a result of 0 clears the old myOther before the tip is shown.
            if (WorldGuildManage.isInvCheck)
            {
                Player.Instance.myunion.myOther = null;
            }
            //“没有军团信息”
            UITool.addTishiUnion(10);
        }
        else
        {
            // The id is read in both branches, which keeps the stream aligned, but only the
            // non-invite path uses it for the lookup.
            long id = input.GetLong();
            if (WorldGuildManage.isInvCheck)
            {
                Player.Instance.myunion.myOther = new Union();
                Player.Instance.myunion.setOtherUnion(input, Player.Instance.myunion.myOther);
            }
            else
            {
                // When the id is not among the player's known unions, the remaining union fields
                // are left unread and a tip is shown instead.
                Union other = Player.Instance.myunion.getUnion(id);
                if (other != null)
                {
                    Player.Instance.myunion.setOtherUnion(input, other);
                }
                else
                {
                    //“没有军团信息”
                    UITool.addTishiUnion(10);
                }

            }

        }
        // Logic runs for every result, so canViewGuild is set even when no union data was found.
        Logic();
    }

    protected override void Logic()
    {
        WorldGuildManage.canViewGuild = true;
    }

}
/// <summary>
/// Sends rId then unionEnergy as two ints; EnergyResponse reads nothing back.
/// </summary>
public class EnergyRequest : GameRequest
{
    public int rId;
    public int unionEnergy;

    public EnergyRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_ENERGY;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(rId);
        output.PutInt(unionEnergy);
    }
}

public class EnergyResponse : GameResponse
{

    public EnergyResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_ENERGY;
    }

    protected override void DecodeBody(IGameInput input)
    {

    }

    protected override void Logic()
    {

    }

}
/// <summary>
/// Sends cont as a string. The reply supplies the md5 and salt that TalkNet uses before building
/// its url and sending.
/// </summary>
public class GetMd5Request : GameRequest
{
    public string cont;
    public GetMd5Request() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_GETMD5;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(cont);
    }
}

public class GetMd5Response : GameResponse
{

    public GetMd5Response()
        : base()
    {


    }

    public override short CommandID()
    {
        return CmdID.CMD_GETMD5;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // md5 and salt are stored on TalkNet before Logic runs, because initUrl and sendTalk are
        // then called on the same instance.
        TalkNet.INSTANCE.md5 = input.GetString();
        TalkNet.INSTANCE.salt = input.GetInt();
        Logic();
    }

    protected override void Logic()
    {
        TalkNet.INSTANCE.initUrl();
        // Any exception from sendTalk is caught and dropped, so decoding still completes when the
        // send fails.
        try
        {
            TalkNet.INSTANCE.sendTalk();
        }
        catch (System.Exception)
        {
        }
    }
}
/// <summary>
/// Sends redId as the only field under CMD_UNION_GIVERED.
/// </summary>
public class GiveRedRequest : GameRequest
{
    public long redId;
    public GiveRedRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_GIVERED;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(redId);

    }
}

public class GiveRedResponse : GameResponse
{

    public GiveRedResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_GIVERED;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Result 1 carries new data for one red entry. Results 2 and 3 only show a tip, and 2 also
        // clears myUnion. Any other value just runs Logic.
        byte reuslt = input.GetByte();
        if (reuslt == 1)
        {
            long redId = input.GetLong();
            // redId is looked up in the player's existing red list, and the following fields are
            // written onto that entry in order: myrmb, the player's rmb, state, then whatever init
            // reads.
            RedRmb redRmb = Player.Instance.myunion.getRed(redId);
            redRmb.myrmb = input.GetInt();
            Player.Instance.rmb = input.GetInt();
            byte state = input.GetByte();
            // showRewardUI is set only when the incoming state differs from the stored one. The
            // comparison must happen before the assignment below; with the lines swapped it would
            // always be false.
            if (state != redRmb.state)
            {
                redRmb.showRewardUI = true;
            }
            else
            {
                redRmb.showRewardUI = false;
            }
            redRmb.state = state;
            redRmb.init(input);

            // If the union talk panel exists, it is handed the entry through Unity's SendMessage,
            // calling RedBoxItemClick.
            if (GameObject.Find("UnionTalkUI(Clone)") != null)
            {
                GameObject.Find("UnionTalkUI(Clone)").SendMessage("RedBoxItemClick", redRmb);
            }

        }
        else if (reuslt == 2)
        {
            //“战队未开放”
            UITool.addTishiUnion(3);
            Player.Instance.myunion.myUnion = null;
        }
        else if (reuslt == 3)
        {
            //您是军团新成员只有通过邀请才可以发红包
            UITool.addTishiUnion(22);
        }
        Logic();
    }

    protected override void Logic()
    {
        // isPanelSyncLoad is set for every result code, including unknown ones.
        UnionTalkManage.isPanelSyncLoad = true;
    }

}
/// <summary>
/// Encodes a donation whose payload depends on type. Type 1 sends a part (gameId, id, type, plus
/// partsnum when the part type is 5 or more). Type 2 sends a color, 3 a name and count, 4 money and
/// 5 a count. Any other type sends only the type byte. date is dereferenced for types 1 to 5, so it
/// must be set for them.
/// </summary>
public class GiveRequest : GameRequest
{
    public byte type;
    public GiveDate date;
    public GiveRequest()
        : base()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_GIVES;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(type);
        if (type == 1)
        {
            output.PutLong(date.gameId);
            output.PutShort(date.id);
            output.PutShort(date.type);
            if (date.type >= 5)
            {
                output.PutInt(date.partsnum);
            }

        }
        else if (type == 2)
        {
            output.PutInt(date.color);
        }
        else if (type == 3)
        {
            output.PutString(date.moodName);
            output.PutInt(date.partsnum);
        }
        else if (type == 4)
        {
            output.PutLong(date.money);
        }
        else if (type == 5)
        {

            output.PutInt(date.partsnum);
        }
    }
}

public class GiveResponse : GameResponse
{

    public GiveResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_GIVES;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Donate.isOk is true only for result 1. Codes 2 and 3 also add a tip, and any other
        // failure code sets isOk false without one.
        byte result = input.GetByte();

        if (result == 1)
        {
            Donate.isOk = true;
        }
        else
        {
            Donate.isOk = false;
            if (result == 2) {
                //“战队未开放”
                UITool.addTishiUnion(3);
            }else if (result == 3) {
                //“能量不足”
                UITool.addTishiUnion(20);
            }
        }
        Logic();
    }

    protected override void Logic()
    {
        // isSendMessage is cleared whatever the result.
        Donate.isSendMessage = false;
    }
}
public class InRequest : GameRequest
{
    public InRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_IN;
    }

    public override byte isReSend()
    {
        return 1;
    }

    /// <summary>
    /// The body is just the union's current redEndId.
    /// </summary>
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(Player.Instance.myunion.redEndId);
    }
}

public class InResponse : GameResponse
{

    public InResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_IN;
    }

    protected override void DecodeBody(IGameInput input)
    {

        // On success the reply is read as a fixed sequence: talk list, war start, own-union data,
        // isDian, remaining tg time, then the invite list. Each helper consumes its own section,
        // so this order has to match the server's. Any other result clears myUnion and reads
        // nothing more.
        byte reuslt = input.GetByte();
        if (reuslt == 1)
        {

            Player.Instance.myunion.initUnionTalkList(input);
            Player.Instance.myunion.initUnionWarStart(input);
            Player.Instance.myunion.setMyUnionPC(input);
            Player.Instance.myunion.isDian = input.GetInt();
            int leftTime = input.GetInt();
            Player.Instance.myunion.setTgTime(leftTime);
            Player.Instance.myunion.setUnionInvList(input);
        }
        else
        {
            Player.Instance.myunion.myUnion = null;
        }
        Logic();
    }

    /// <summary>
    /// Both loading flags are cleared for success and failure alike.
    /// </summary>
    protected override void Logic()
    {

        Load.isSendMessage = false;
        LogoLogic.startLoadScenes = false;
    }

}
/// <summary>
/// Sends unionId as a long; InvDelResponse reads nothing back.
/// </summary>
public class InvDelRequest : GameRequest
{
    public long unionId;
    public InvDelRequest() : base() { }
    public override short CommandID()
    {
        return CmdID.CMD_UNION_INVDEL;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(unionId);
    }
}

public class InvDelResponse : GameResponse
{

    public InvDelResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_INVDEL;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {

    }

}
/// <summary>
/// Sends unionId as a long; InvReadResponse only calls its empty Logic.
/// </summary>
public class InvReadRequest : GameRequest
{
    public long unionId;
    public InvReadRequest() : base() { }
    public override short CommandID()
    {
        return CmdID.CMD_UNION_INVREAD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(unionId);
    }
}

public class InvReadResponse : GameResponse
{

    public InvReadResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_INVREAD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        Logic();
    }

    protected override void Logic()
    {

    }

}
/// <summary>
/// The long id is written before the type byte, and type 1 appends one more long.
/// </summary>
public class InvRequest : GameRequest
{
    public byte type;
    public long longId;
    public InvRequest() : base() { }
    public override short CommandID()
    {
        return CmdID.CMD_UNION_INVITE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(longId);
        output.PutByte(type);
        if (type == 1)
        {
           
            // The record is fetched by Player.Instance.tempRecodId. When none is found, -1 is sent
            // in its place so the field is always present for type 1.
            LogRecord gameRecord = Player.Instance.logManage.getDefLogRecord(Player.Instance.tempRecodId);
            if (gameRecord != null)
            {
                output.PutLong(gameRecord.id);
            }
            else
            {
                output.PutLong(-1);
            }
        }
    }

}

public class InvResponse : GameResponse
{

    public InvResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_INVITE;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // The reply body is not read; its arrival only clears Load.isSendMessage.
        Logic();
    }

    protected override void Logic()
    {
        Load.isSendMessage = false;
    }

}
/// <summary>
/// Sends an empty body; the command id alone asks for the show list.
/// </summary>
public class LoadShowRequest : GameRequest
{
    public LoadShowRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_LOADSHOW;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
    }
}

public class LoadShowResponse : GameResponse
{

    public LoadShowResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_LOADSHOW;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Result 1 fills the show list from the stream; any other result clears myUnion.
        byte result = input.GetByte();
        if (result == 1)
        {
            Player.Instance.myunion.initshowList(input);
        }
        else
        {
            Player.Instance.myunion.myUnion = null;
        }

        Logic();
    }

    protected override void Logic()
    {
        // Only a response that arrives while Load.count is 0 bumps the count and clears
        // isSendMessage. With count already 1, both are left as they are.
        if (Load.count == 0)
        {
            Load.count++;
            Load.isSendMessage = false;
        }
    }

}
/// <summary>
/// isCont is sent as the single body byte.
/// </summary>
public class MUnionRequest : GameRequest
{
    public byte isCont;
    public MUnionRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_MY;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(isCont);
    }
}

public class MUnionResponse : GameResponse
{

    public MUnionResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_MY;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Result 1 with isin 1 reads the player's union from the stream. Result 1 with any other
        // isin installs an empty Union, so myUnion is non-null but blank. Result 0 clears myUnion,
        // and any other result leaves it unchanged.
        byte result = input.GetByte();
        if (result == 1)
        {
            byte isin = input.GetByte();
            if (isin == 1)
            {
                Player.Instance.myunion.setMyUnion(input);
            }
            else
            {
                Player.Instance.myunion.myUnion = new Union();
            }

        }
        else if (result == 0)
        {
            Player.Instance.myunion.myUnion = null;
        }
        Logic();
    }

    /// <summary>
    /// Every result clears both loading flags and allows the guild view.
    /// </summary>
    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
        Load.isSendMessage = false;
        GuildRoot.canViewMyGuild = true;
    }

}
public class NewTipRequest : GameRequest
{
    public long talkId;
    public NewTipRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_NEWTIP;
    }

    public override byte isReSend()
    {
        return 1;
    }

    /// <summary>
    /// The body is the talkId as a long.
    /// </summary>
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(talkId);
    }
}

public class NewTipResponse : GameResponse
{

    public NewTipResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_NEWTIP;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Any result other than 1 clears Home.isUnionTip.
        byte result = input.GetByte();
        if (result == 1)
        {
            Home.isUnionTip = true;
        }
        else
        {
            Home.isUnionTip = false;
        }

        Logic();
    }

    protected override void Logic()
    {
    }

}
/// <summary>
/// Sends the type byte, then the message text.
/// </summary>
public class SendMesQuest : GameRequest
{
    public byte type;
    public string cont;
    public SendMesQuest() : base() { }
    public override short CommandID()
    {
        return CmdID.CMD_UNION_SENDMES;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(type);
        output.PutString(cont);
    }
}

public class SendMesResponse : GameResponse
{

    public SendMesResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_SENDMES;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // The sending flag is cleared before the result is checked, so every outcome allows
        // another send.
        MyUnion.isStartSendTalk = false;
        byte result = input.GetByte();
        if (result == 2)
        {
            //“战队未开放”
            UITool.addTishiUnion(3);
        }
        else if (result == 3)
        {
            //“你被禁言无权限”
            UITool.addTishiUnion(15);
            // On a mute reply the player's own entry is marked with 1 through setPersonIsTalk, but
            // only when the player has a union loaded.
            if (Player.Instance.myunion.myUnion != null)
            {
                Player.Instance.myunion.myUnion.setPersonIsTalk(Player.Instance.uid, 1);
            }
        }
        if (result == 1)
        {
            // On success the held talk entries are dropped before the entries in the reply are
            // read.
            Player.Instance.myunion.unionTalkList.Clear();
            Player.Instance.myunion.initUnionTalkList(input);
        }

        Logic();
    }

    protected override void Logic()
    {
    }

}
/// <summary>
/// Writes type before uId, the reverse of their declaration order.
/// </summary>
public class SetIsTalkRequestt : GameRequest
{
    public long uId;
    public byte type;
    public SetIsTalkRequestt() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_SETISTALK;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(type);
        output.PutLong(uId);
    }
}

public class SetIsTalkResponse : GameResponse
{

    public SetIsTalkResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_SETISTALK;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Codes 2, 3 and 4 each show their tip; any other value, success included, goes straight
        // to the empty Logic.
        byte result = input.GetByte();
        if (result == 2)
        {
            //“没有权限”
            UITool.addTishiUnion(16);
        }
        else if (result == 3)
        {
            //“战队未开放”
            UITool.addTishiUnion(3);
        }
        else if (result == 4)
        {
            //“玩家不在军团中”
            UITool.addTishiUnion(6);
        }
        Logic();
    }

    protected override void Logic()
    {

    }

}
/// <summary>
/// Sends uid as a long; ShowOnceResponse reads nothing back.
/// </summary>
public class ShowOnceRequest : GameRequest
{
    public long uid;
    public ShowOnceRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_SHOWONCE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(uid);
    }
}

public class ShowOnceResponse : GameResponse
{

    public ShowOnceResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_SHOWONCE;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {

    }

}
public class ShowRequest : GameRequest
{
    public int robotId;
    public ShowRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_SHOW;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // Uses the same rule as ToRobotRequest: 1 only when isHome is nonzero and isRobotList is
        // false.
        byte isShow = 0;

        if (Logic.isHome == 0)
        {
            isShow = 0;
        }
        else
        {
            if (Storage.isRobotList)
            {
                isShow = 0;
            }
            else
            {
                isShow = 1;
            }
        }

        output.PutByte(isShow);
        output.PutInt(robotId);
    }
}

public class ShowResponse : GameResponse
{

    public ShowResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_SHOW;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {

    }

}
public class TalkRequest : GameRequest
{
    public byte type;
    public long index;
    public TalkRequest() : base() { }
    public override short CommandID()
    {
        return CmdID.CMD_UNION_INITMES;
    }

    public override byte isReSend()
    {
        return 1;
    }

    /// <summary>
    /// type and redEndId are always sent; index follows only for type 1.
    /// </summary>
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutByte(type);
        output.PutLong(Player.Instance.myunion.redEndId);
        if (type == 1)
        {
            output.PutLong(index);
        }
    }
}

public class TalkResponse : GameResponse
{

    public TalkResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_INITMES;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // The whole reply goes to initUnionTalkList; unlike SendMesResponse, the existing list is
        // not cleared first.
        Player.Instance.myunion.initUnionTalkList(input);
        Logic();
    }

    protected override void Logic()
    {
        Load.isSendMessage = false;
    }

}
public class TgRequest : GameRequest
{
    public string str;
    public TgRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_TG;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(str);
    }
}

public class TgResponse : GameResponse
{

    public TgResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_TG;
    }

    protected override void DecodeBody(IGameInput input)
    {

        // Fields are read as result byte, tg time, text, then rmb. The text is stored only when
        // myUnion exists, but the time and rmb are updated regardless.
        TgUI.isOk = input.GetByte();
        Player.Instance.myunion.setTgTime(input.GetInt());
        string str = input.GetString();
        Player.Instance.rmb = input.GetInt();
        if (Player.Instance.myunion.myUnion != null)
        {
            Player.Instance.myunion.myUnion.tgStr = str;
        }
        Logic();
    }

    protected override void Logic()
    {

    }

}
/// <summary>
/// Sends an empty body under CMD_UNION_QUIT; UQuickResponse reads nothing back.
/// </summary>
public class UQuickRequest : GameRequest
{
    public UQuickRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_QUIT;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {



    }
}

public class UQuickResponse : GameResponse
{

    public UQuickResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_UNION_QUIT;
    }

    protected override void DecodeBody(IGameInput input)
    {


        Logic();
    }

    protected override void Logic()
    {

    }

}
public class USearchRequest : GameRequest
{
    public int type;
    public string ifStr;
    public USearchRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_SEARCH;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(type);


        // ifStr is sent only for a positive type, so a type of 0 or below sends just the int.
        if (type > 0)
        {
            output.PutString(ifStr);
        }
    }
}
