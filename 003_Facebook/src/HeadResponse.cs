/*
 * Reads a gameId long and an id int from the CMD_GET_HEAD reply, passes them to
 * partsPlayer.addParts, then clears Load.isSendMessage.
 */
using Net.Game;


public class HeadResponse : GameResponse
{

    public HeadResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_GET_HEAD;
    }
    protected override void DecodeBody(IGameInput input)
    {
        long gameId = input.GetLong();
        int id = input.GetInt();
        // A gameId of -1 skips the add, but Logic still runs and clears the flag.
        if(gameId!=-1)
            Player.Instance.partsPlayer.addParts(gameId, 0, id, 1, null);
        Logic();
    }
    protected override void Logic()
    {
        Load.isSendMessage = false;
    }
}
