/*
 * Sends CMD_ILLUSTRATIONS with an empty body, so the command ID alone asks for the data
 * IllustrationResponse reads. isReSend returns 1.
 */
using UnityEngine;
using Net.Game;


public class IllustrationbRequest : GameRequest
{
    public IllustrationbRequest():base()
    {
        
    }

    public override short CommandID()
    {
        return CmdID.CMD_ILLUSTRATIONS;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
       
    }

    private void DebugString()
    {

    }

}
