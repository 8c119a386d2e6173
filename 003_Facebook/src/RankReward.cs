/*
 * Fills a reward panel from a type code: type 0 shows only the no-reward hint, type 1 reads the
 * player's league reward at the current league level, and any other type reads the given
 * RewardShow. Each reward icon opens only when its amount is above zero.
 */
using UnityEngine;

public class RankReward : MonoBehaviour {
	//type 0是没有，1是联赛，2是其他
	public GameObject rewardTishi, noRewardTishi;
	public GameObject rmb, money, berg;
	public UILabel title;
	public UILabel rmbLabel, moneyLabel, berglabel, bergLevel;
	public void init(int type, RewardShow show){
		if(type == 0){
			UITool.OpenUI(noRewardTishi);
			UITool.CloseUI(rewardTishi);
		}else{
			UITool.CloseUI(noRewardTishi);
			UITool.OpenUI(rewardTishi);
			// Closing all three icons first keeps icons from an earlier call hidden when their
			// amount is now zero.
			UITool.CloseUI(rmb);
			UITool.CloseUI(money);
			UITool.CloseUI(berg);
			if(type == 1){
				title.text = Localization.instance.Get("leagueUI6");
				// The current league level indexes the reward table, and only element 0 of each
				// amount array is read.
				int l = Player.Instance.gameLeague.leagueLevel;
				if(Player.Instance.gameLeague.data.reward[l].rmbNum[0] > 0){
					UITool.OpenUI(rmb);
					rmbLabel.text = "x " + Player.Instance.gameLeague.data.reward[l].rmbNum[0];
				}
				if(Player.Instance.gameLeague.data.reward[l].goldNum[0] > 0){
					UITool.OpenUI(money);
					moneyLabel.text = "x " + UITool.getLongToString( Player.Instance.gameLeague.data.reward[l].goldNum[0]);
				}
				if(Player.Instance.gameLeague.data.reward[l].bergNum[0] > 0){
					UITool.OpenUI(berg);
					berglabel.text = "x " + Player.Instance.gameLeague.data.reward[l].bergNum[0];
					bergLevel.text = "LV" +Player.Instance.gameLeague.data.reward[l].bergLevel[0];
				}
			}else{
				title.text = Localization.instance.Get("leagueUI7");
				// The show argument is read only on this branch, so it can be null when type is 0
				// or 1.
				if(show.rmbNum > 0){
					UITool.OpenUI(rmb);
					rmbLabel.text = "x " + show.rmbNum;
				}
				if(show.moneyNum > 0){
					UITool.OpenUI(money);
					moneyLabel.text = "x " + UITool.getLongToString(show.moneyNum);
				}
				if(show.bergNum > 0){
					UITool.OpenUI(berg);
					berglabel.text = "x " + show.bergNum;
					bergLevel.text = "LV" + show.bergLevel;
				}
			}
		}

	}
}
