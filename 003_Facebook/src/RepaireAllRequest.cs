/*
 * Sends CMD_REPAIRALL for several robots at once: a count, then rmb, then one id and repairRmbWear
 * pair per robot in robotlist.
 */
using UnityEngine;
using Net.Game;
using System.Collections.Generic;


public class RepaireAllRequest : GameRequest
{
   
    public int rmb;
    public List<Robot> robotlist;

    public RepaireAllRequest():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_REPAIRALL;
    }
    public override byte isReSend()
    {
        return 1;
    }
    protected override void EncodeBody(IGameOutput output)
    {
        List<WarPostion> wars = Player.Instance.warPostionPlayer.list;
        // robotlist must be set before encoding. The count written first tells the reader how many
        // pairs follow; for example, 2 robots gives count, rmb, then four ints.
        output.PutInt(robotlist.Count);
        output.PutInt(rmb);
        for (int k = 0; k < robotlist.Count; k++)
        {

            output.PutInt(robotlist[k].id);
            // Each robot's id indexes warPostionPlayer.list directly, so every id must be a valid
            // position in that list.
            output.PutInt(wars[robotlist[k].id].repairRmbWear);
        }
    }
    private void DebugString()
    {
       
    }

}
