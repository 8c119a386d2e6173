/*
 * Sends CMD_REVANGE with ID written as a single long. isReSend returns 1, and DebugString logs the
 * ID value.
 */
using Net.Game;
using UnityEngine;




public class RevangeRequest : GameRequest
{

    public long ID;

    public RevangeRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REVANGE;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(ID);
    }
    private void DebugString()
    {
        Debug.Log(ID);
    }

}
