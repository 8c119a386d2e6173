/*
 * Holds one notice as filled from server fields, and turns its encoded reward string into a usable
 * form. rawardCont is a ';'-separated list of items, each split by '_' into a kind, an id or
 * count, and an optional count. initCont appends a readable reward list to cont.
 * initCont6AndReward instead rewrites title and cont for a league notice and fills the reward
 * object.
 */
using System;
public class Notice
{
    public long id;
    public int type;
    public string title;
    public string cont;
    public string showTitle;
	
    public byte isReadClose;
    public byte isNew;
    public byte isRead;
    public float noServerTime;
    public string rawardCont;
    public NoticReward reward = new NoticReward();
    public Notice()
    {

    }

    public void initCont()
    {
        // Null or empty reward text leaves cont unchanged.
        if (rawardCont != null && rawardCont.Length > 0)
        {
            // Example: "gold_100;berg_7_2" gives the items ["gold","100"] and ["berg","7","2"].
            // The first adds the "rmb" label with x100; the second adds the name of berg 7 with
            // x2. Here "gold" gets the "rmb" label, while initCont6AndReward stores gold in
            // moneyNum; cash is the reverse.
            string[] tempAward = rawardCont.Split(';');
            string tempCont = string.Empty;
            for(int i=0;i<tempAward.Length;i++)
            {
                string[] singleAward = tempAward[i].Split('_');
                if (singleAward[0].Equals("gold"))
                {
                    tempCont += Localization.instance.Get("rmb")+"x"+singleAward[1]+",[-]\n[-]";
				}
				else if(singleAward[0].Equals("cash"))
				{
					tempCont+= Localization.instance.Get("money")+"x"+singleAward[1]+",[-]\n[-]";
                }
                else if (singleAward[0].Equals("head"))
                {
                    // Each part kind calls addPartsGame1 with count 1 to get a Parts object whose
                    // name goes into the text, so these entries always show x1.
                    Parts parts=Player.Instance.partsDadaManage.addPartsGame1((int)Constant.PartsTYPE.HEAD,int.Parse(singleAward[1]),1,0,null);
                    string partsName=parts.getPartsName();
                    tempCont+= partsName+"x1,[-]\n[-]";
                }
                else if (singleAward[0].Equals("body"))
                {
                    Parts parts = Player.Instance.partsDadaManage.addPartsGame1((int)Constant.PartsTYPE.BODY, int.Parse(singleAward[1]), 1, 0, null);
                    string partsName = parts.getPartsName();
                    tempCont += partsName + "x1,[-]\n[-]";
                }
                else if (singleAward[0].Equals("arm"))
                {
                    Parts parts = Player.Instance.partsDadaManage.addPartsGame1((int)Constant.PartsTYPE.ARM, int.Parse(singleAward[1]), 1, 0, null);
                    string partsName = parts.getPartsName();
                    tempCont += partsName + "x1,[-]\n[-]";
                }
                else if (singleAward[0].Equals("leg"))
                {
                    Parts parts = Player.Instance.partsDadaManage.addPartsGame1((int)Constant.PartsTYPE.LEG, int.Parse(singleAward[1]), 1, 0, null);
                    string partsName = parts.getPartsName();
                    tempCont += partsName + "x1,[-]\n[-]";
                }
                else if (singleAward[0].Equals("weapon"))
                {
                    Parts parts = Player.Instance.partsDadaManage.addPartsGame1((int)Constant.PartsTYPE.WEAPON, int.Parse(singleAward[1]), 1, 0, null);
                    string partsName = parts.getPartsName();
                    tempCont += partsName + "x1,[-]\n[-]";
                }
                else if (singleAward[0].Equals("exp"))
                {
                    tempCont+= Localization.instance.Get("pveexp")+"x"+singleAward[1]+",[-]\n[-]";
                }
                else if (singleAward[0].Equals("unpart"))
                {
                    Parts parts = Player.Instance.partsDadaManage.addPartsGame1((int)Constant.PartsTYPE.SAMEPART, int.Parse(singleAward[1]), 1, 0, null);
                    string partsName = parts.getPartsName();
					// Unlike the other part kinds, unpart takes its displayed count from the third
					// field, so it needs three fields.
					tempCont+= partsName+"x"+singleAward[2]+",[-]\n[-]";
                }
                // This check and the next two are separate ifs rather than else-ifs. The kind
                // strings are distinct, so at most one branch still adds text per item, and
                // unknown kinds add nothing.
                if (singleAward[0].Equals("chip"))
                {
                    tempCont += Localization.instance.Get("samename") + " " + Localization.instance.Get("chips") + "x" + singleAward[1] + ",[-]\n[-]";
                }
                if (singleAward[0].Equals("berg"))
                {
                    Berg tempBerg = Player.Instance.bergGame.getBerg(int.Parse(singleAward[1]));
                    tempCont += tempBerg.bergName() + "x" + singleAward[2] + ",[-]\n[-]";
                }
                if (singleAward[0].Equals("uncolor"))
                {
					tempCont+= Localization.instance.Get("colorBottle")+"x"+singleAward[1]+",[-]\n[-]";
                }
            }
            // Each entry ends with ",[-]\n[-]", and the block is prefixed with "[-]\n[-]" before
            // being appended, so the list follows the existing text on a new line.
            cont += "[-]\n[-]" + tempCont;
        }
    }

    public void initCont6AndReward()
    {
        title = Localization.instance.Get("leagueUI16");

        // cont is parsed as '|'-separated integers; arr[0] and arr[1] choose the text, and arr[2]
        // is the number put into it.
        int[] arr = GameTool.SplitString(cont,'|');
        if (arr != null)
        {
            // A first value of 1 or a second value of 0 selects leagueUI17, and anything else
            // selects leagueUI18. For example, "2|3|5" gives leagueUI18 with <a> replaced by 5.
            if (arr[0] == 1 || arr[1] == 0)
            {
                cont = Localization.instance.Get("leagueUI17").Replace("<a>",arr[2].ToString());
            }
            else
            {
                cont = Localization.instance.Get("leagueUI18").Replace("<a>", arr[2].ToString());
            }
        }
        else
        {
            // When nothing is parsed, the leagueUI18 text is used with its <a> placeholder left
            // in.
            cont = Localization.instance.Get("leagueUI18");
        }


        if (rawardCont != null && rawardCont.Length > 0)
        {
            string[] tempAward = rawardCont.Split(';');
            for (int i = 0; i < tempAward.Length; i++)
            {
                string[] singleAward = tempAward[i].Split('_');
                // Kinds other than gold, cash and berg are ignored. bergList and bergNum are
                // appended together, so the same index pairs a berg with its count.
                if (singleAward[0].Equals("gold"))
                {
                    reward.moneyNum = int.Parse(singleAward[1]);
                }
                else if (singleAward[0].Equals("cash"))
                {
                    reward.rmbNum = int.Parse(singleAward[1]);
                }
                else if (singleAward[0].Equals("berg"))
                {
                    Berg tempBerg = Player.Instance.bergGame.getBerg(int.Parse(singleAward[1]));
                    reward.bergList.Add(tempBerg);
                    reward.bergNum.Add(int.Parse(singleAward[2]));
                }
            }
        }
    }
}
