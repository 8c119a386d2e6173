/// <summary>
/// Request and response pairs for two berg commands: each request writes its public fields, plus
/// some player state, to the output stream, and both responses ignore the reply body.
/// ToRobotRequest first writes a show flag taken from Logic.isHome and Storage.isRobotList. When
/// its bergId is -1 it also appends the whole bergMap as id and num pairs.
/// </summary>
public class BergUpdateRequest : GameRequest
{
    public int bergId;
    public BergUpdateRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_BERG_UPDATE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(bergId);
        // money and rmb are read from Player.Instance when the body is encoded, not when bergId is
        // set.
        output.PutLong(Player.Instance.money);
        output.PutInt(Player.Instance.rmb);
    }

    private void DebugString()
    {
    }
}

public class BergUpdateResponse : GameResponse
{

    public BergUpdateResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_BERG_UPDATE;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {

    }

    private void DebugString()
    {

    }
}
public class ToRobotRequest : GameRequest
{
    public int rid;
    public int index;
    public int bergId;
    public ToRobotRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_BERG_TOROBOT;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // isShow is 1 only when Logic.isHome is nonzero and Storage.isRobotList is false; every
        // other case sends 0, e.g. isHome 1 with isRobotList true sends 0.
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

        output.PutInt(rid);
        output.PutInt(index);
        output.PutInt(bergId);
        // A bergId of -1 adds a length-prefixed list: the bergMap entry count, then each entry's
        // id and num in dictionary enumeration order. For any other id nothing follows.
        if (bergId == -1)
        {
            int len = Player.Instance.bergGame.bergMap.Count;
            output.PutInt(len);
            foreach (var one in Player.Instance.bergGame.bergMap.Values) {
                output.PutInt(one.id);
                output.PutInt(one.num);
            }

        }
    }

    private void DebugString()
    {
    }
}

public class ToRobotResponse : GameResponse
{

    public ToRobotResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_BERG_TOROBOT;
    }

    protected override void DecodeBody(IGameInput input)
    {

    }

    protected override void Logic()
    {

    }

    private void DebugString()
    {

    }
}
