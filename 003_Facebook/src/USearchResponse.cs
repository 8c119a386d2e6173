/*
 * Decodes a union search result into Player.Instance.myunion.otherList, then notifies the guild
 * scene's WorldPanel according to the search type.
 */
using UnityEngine;

public class USearchResponse : GameResponse {

    private int type ;

	public override short CommandID() {
		return CmdID.CMD_UNION_SEARCH ;
	}

	protected override void DecodeBody(IGameInput input) {
        type = input.GetInt();
        int len = input.GetInt();

        // The list is cleared even when the count is 0, so an empty result leaves it empty.
        Player.Instance.myunion.otherList.Clear();

        for (int i = 0; i < len; i++)
        {
            // Field order per union: long id, string name, int totalCup, int tempPersonCount,
            // string unionIcon, string tgStr.
            Union u = new Union();
            u.id = input.GetLong();
            u.name = input.GetString();
            u.totalCup = input.GetInt();
            u.tempPersonCount = input.GetInt();
            u.unionIcon = input.GetString();
            u.tgStr = input.GetString();
            Player.Instance.myunion.otherList.Add(u);
        }
        Logic();

	}
	
	protected override void Logic() {

        // Acts only in the gameguild scene with WorldPanel present; types 0, 1 and 2 send
        // different completion messages, and other types send none.
        if (Application.loadedLevelName == "gameguild" && GameObject.Find("WorldPanel") != null)
        {
            GameObject obj = GameObject.Find("WorldPanel");
            if (type == 0)
            {
                obj.SendMessage("FirstSearchGuildDone");
            }
            else if (type == 1)
            {
                obj.SendMessage("StrSearchGuildDone");
            }
            else if (type == 2)
            {
                obj.SendMessage("TopSearchGuildDone");
            }

        }
    }


}
