/*
 * Matches CMD_AD_PVEMISSION replies. Both DecodeBody and Logic are empty, so no reply fields are
 * consumed here.
 */
using UnityEngine;
using Net.Game;

public class PveMissionADResponse : GameResponse
{
   
    public PveMissionADResponse():base() {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_AD_PVEMISSION;
    }
    protected override void DecodeBody(IGameInput input)
    {
    }
    protected override void Logic()
    {

    }
}
