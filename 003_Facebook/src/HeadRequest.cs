/*
 * Sends CMD_GET_HEAD with id as a single int. isReSend returns 1 and DebugString is empty.
 */
using UnityEngine;
using Net.Game;


public class HeadRequest : GameRequest
{
    public int id;

    public HeadRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_GET_HEAD;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(id);
    }
    private void DebugString()
    {

    }

}
