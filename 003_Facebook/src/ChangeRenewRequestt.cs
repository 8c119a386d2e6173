/*
 * Sends CMD_RENEWPART with gameId as a long followed by rmb as an int. The field order in
 * EncodeBody sets the byte layout, and isReSend returns 1.
 */
using Net.Game;
using UnityEngine;
public class ChangeRenewRequestt : GameRequest
{
    public long gameId;
    public int rmb;

    public ChangeRenewRequestt():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_RENEWPART;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    { 
        output.PutLong(gameId);
        output.PutInt(rmb);
    }
    private void DebugString()
    {

    }

}
