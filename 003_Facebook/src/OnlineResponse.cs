/*
 * Reads an online byte, a projectTime long and a recordId long from the CMD_ISACTIVITY reply.
 * Logic then clears LogUI.isSendMessage, calls UITool.closeNetConnect, and picks one of three
 * outcomes.
 */
using Net.Game;
using UnityEngine;
public class OnlineResponse : GameResponse
{
    private byte onLine;
    private long projectTime;
    private long recordId;

    public OnlineResponse():base()
    {
        
    }
    public override short CommandID()
    {
        return CmdID.CMD_ISACTIVITY;
    }
    protected override void DecodeBody(IGameInput input)
    {
        onLine = input.GetByte();       
        projectTime = input.GetLong();
        recordId = input.GetLong();
        
        Logic();
    }
    protected override void Logic()
    {
        LogUI.isSendMessage = false;
        UITool.closeNetConnect(); 
         // When both values are zero, inRevengeWar is sent to homeMain2D and recordId is kept in
         // tempRecodId, but only if that object is found. When onLine is 1, the OnLine tip is
         // shown. Any other case, for example onLine 0 with projectTime 5, shows projectTishi.
         if(onLine == 0 && projectTime == 0)
         {
            GameObject homeMain2D = GameObject.Find("homeMain2D");
             if (homeMain2D != null)
             {
                 homeMain2D.SendMessage("inRevengeWar");
                 Player.Instance.tempRecodId = recordId;
             }
         }
         else if (onLine == 1)
         {
             //提示军团玩家在线
             TipsLogic.getTipsLogic().addTips(Localization.instance.Get("OnLine"));
         }
         else { TipsLogic.getTipsLogic().addTips(Localization.instance.Get("projectTishi")); }
    }
  
}
