/*
 * Always clears BeelzebubRpcClient.isActionMessage. Only while MarketReview.isReview is set does
 * it read a gold int, put it into Player.Instance.rmb and ask the netTotalLogic object to open the
 * review.
 */
using UnityEngine;

public class JobActionResponse : GameResponse {
	private int gold;
	public override short CommandID ()
	{
		return CmdID.CMD_JOBACTION;
	}
	
	protected override void DecodeBody (IGameInput input) {
		BeelzebubRpcClient.isActionMessage = false;
		if(MarketReview.isReview){
			gold = input.GetInt();
			Logic();
		}
	}
	
	protected override void Logic ()
	{
		MarketReview.isReview = false;
		Player.Instance.rmb = gold;		
		if (GameObject.Find ("netTotalLogic")!=null) {
			GameObject g = GameObject.Find ("netTotalLogic");
			// SendMessage calls OpenMarketReview on every script attached to that object.
			g.SendMessage("OpenMarketReview");
		}
	}
}
