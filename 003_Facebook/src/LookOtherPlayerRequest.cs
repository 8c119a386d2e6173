/*
 * Sends CMD_LookOTHERPLAYER with uid written as a single long, and isReSend returns 1.
 */
using Net.Game;


public class LookOtherPlayerRequest : GameRequest
{
    public long uid;
  

    public LookOtherPlayerRequest():base()
    {
       
    }
    public override short CommandID()
    {
        return CmdID.CMD_LookOTHERPLAYER;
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
