/*
 * Sends CMD_GET_CUPNAME with title written as a single string. isReSend returns 1, and the class
 * keeps no other state.
 */
using Net.Game;

public class GetCupNameRequest : GameRequest
{
    public string title;

    public GetCupNameRequest() : base()
    {
        
    }
    public override byte isReSend()
    {
        return 1;
    }
    public override short CommandID()
    {
        return CmdID.CMD_GET_CUPNAME;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(title);
    }
}
