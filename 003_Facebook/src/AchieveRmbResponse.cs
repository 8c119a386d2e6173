/*
 * Matches CMD_ACHIEVERMB replies. Its DecodeBody and Logic overrides read no body fields and
 * change no player state.
 */
using UnityEngine;
using Net.Game;

public class AchieveRmbResponse : GameResponse
{
   
    public AchieveRmbResponse():base() {
       
    }
    public override short CommandID()
    {
        return CmdID.CMD_ACHIEVERMB;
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
