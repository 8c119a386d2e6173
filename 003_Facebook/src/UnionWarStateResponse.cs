/*
 * Lets Player.Instance.myunion.initUnionWarStart read the whole war state reply, then Logic clears
 * Load.isSendMessage.
 */
using UnityEngine;

public class UnionWarStateResponse : GameResponse
{
    public UnionWarStateResponse()
    {

    }
    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_STATE;
    }
    protected override void DecodeBody(IGameInput input)
    {
        Player.Instance.myunion.initUnionWarStart(input);
        Logic();
        // The logged warState is whatever initUnionWarStart left on GameUnionWarManager.
        Debug.LogError("warState:" + GameUnionWarManager.instance.warState);
    }

    protected override void Logic()
    {
        Load.isSendMessage = false;

    }




}
