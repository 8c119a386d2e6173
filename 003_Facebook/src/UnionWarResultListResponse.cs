/*
 * Rebuilds GameUnionWarManager's resultList from the war result reply and keeps it ordered by
 * stars. It also remembers the current player's entry and may apply the player's own rewards.
 * Logic then sets GuildRoot.canViewMyGuild.
 */
using System.Collections.Generic;

public class UnionWarResultListResponse : GameResponse
{
    public UnionWarResultListResponse()
    {
    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_RESULT_LIST;
    }

    protected override void DecodeBody(IGameInput input)
    {
      
        // The list is created when missing and then cleared, so entries never carry over between
        // replies.
        if(GameUnionWarManager.instance.resultList == null)
            GameUnionWarManager.instance.resultList = new System.Collections.Generic.List<GameUnionWarManager.Result>();
        GameUnionWarManager.instance.resultList.Clear();
        GameUnionWarManager.instance.resultWin = input.GetByte();
        int num = input.GetInt();
        for (int i = 0; i < num; i++)
        {
            GameUnionWarManager.Result result = new GameUnionWarManager.Result();
            // id records arrival order, even though the entry's position in the list is sorted by
            // stars.
            result.id = i;
            result.playerId = input.GetLong();
            result.name = input.GetString();
            result.stars = input.GetInt();
            result.defs = input.GetInt();
            result.score = input.GetInt();
            result.rewardsMoney = input.GetInt();
            result.rewardsExpNum = input.GetInt();
            result.rewardsBergId = input.GetInt();
            result.rewardsBergNum = input.GetInt();
            result.rewardsChipId = "samename";
            result.rewardsChipNum = input.GetInt();
            // Each entry is inserted before the first one with fewer stars, keeping stars
            // descending with ties in arrival order. For example, stars 5, 3, 4 end up as 5, 4, 3,
            // and a second 3 lands after the first.
            bool isShow = false;
            for (int ii = 0; ii < GameUnionWarManager.instance.resultList.Count; ii++)
            {
                if (GameUnionWarManager.instance.resultList[ii].stars < result.stars)
                {
                    GameUnionWarManager.instance.resultList.Insert(ii, result);
                    isShow = true;
                    break;
                }
            }
            if (!isShow)
                GameUnionWarManager.instance.resultList.Add(result);
            // The match is against Player.Instance.uid; when no entry matches, currentPlayerResult
            // keeps whatever value it had before.
            if (result.playerId == Player.Instance.uid)
                GameUnionWarManager.instance.currentPlayerResult = result;
        }
        bool isAddMoney = input.GetBoolean();
        // Reward fields follow only when the flag is false: money is replaced outright, while exp,
        // berg and the "samename" mood are added. When the flag is true, nothing more is read.
        if (!isAddMoney)
        {
            Player.Instance.money = input.GetLong();
            int exp = input.GetInt();
            Player.Instance.addExp(exp);
            int bergId = input.GetInt();
            int bergNum = input.GetInt();
            Player.Instance.bergGame.addBerg(bergId, bergNum);
            int chipNum = input.GetInt();
            Player.Instance.moodGame.addMood("samename", chipNum);
            GameUnionWarManager.instance.getReceivedMessageShow = true;
        }
        Logic();
    }

    protected override void Logic()
    {
        GuildRoot.canViewMyGuild = true;
    }
}
