/*
 * Decodes the CMD_GET_GIFT reply as a counted list of parts. For each part it reads gameId, id,
 * type and a counted int list, creates a Parts through addPartsGame1, copies the gameId onto it
 * and adds it to partsPlayer. After the loop, Logic sets RmbActivity.isLoad to true.
 */
using Net.Game;
using UnityEngine;

/// <summary>
/// 展示福利
/// </summary>
public class GGiftResponse : GameResponse
{

    public GGiftResponse():base()
    {
        
       
    }
    public override short CommandID()
    {
        return CmdID.CMD_GET_GIFT;
    }
    protected override void DecodeBody(IGameInput input)
    {
        int num = input.GetInt();
        // length is the number of entries that follow. With zero, the loop adds nothing, but Logic
        // still runs.
        int length = input.GetInt();
        for (int k = 0; k < length; k++)
        {
            int[] bufferValues = null;
            long gameId = input.GetLong();
            int id = input.GetInt();
            int type = input.GetInt();

            int bufferNum = input.GetInt();

            if (bufferNum > 0)
            {
                bufferValues = new int[bufferNum];
                for (int i = 0; i < bufferNum; i++)
                {
                    bufferValues[i] = input.GetInt();
                }
            }

            // The level argument is fixed at 1 here, whereas the renew reply passes the level read
            // from the server.
            Parts p = Player.Instance.partsDadaManage.addPartsGame1(type, id, 1, 0, bufferValues);
            p.gameId = gameId;
            Player.Instance.partsPlayer.addMyParts(p);
        }
        Logic();

    }
    protected override void Logic() {
        RmbActivity.isLoad = true;
    }
 
}
