/*
 * Decodes the union war field into GameUnionWarManager.instance: the war state, the totals bean,
 * the war lines of one or both sides, and the opponent's name and icon. InitWarPerson runs first.
 * SetLines then builds each side's WarLine list and, while reading each point, writes warLine and
 * warPosition back onto the matching warPersonList entry. Logic counts this reply toward Load only
 * on the first load.
 */
using System.Collections.Generic;

public class UnionWarFieldResponse : GameResponse
{


    public UnionWarFieldResponse()
    {

    }

    public override short CommandID()
    {
        return CmdID.CMD_UNION_WAR_FIELD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        GameUnionWarManager.instance.InitWarPerson();
        GameUnionWarManager.instance.warState = (GameUnionWarManager.UNION_WAR_STATE)input.GetByte();
        GameUnionWarManager.instance.totalResultBean = new GameUnionWarManager.TotalResultBean();
        GameUnionWarManager.instance.totalResultBean.totalMoney = input.GetInt();
        GameUnionWarManager.instance.totalResultBean.totalExp = input.GetInt();
        GameUnionWarManager.instance.totalResultBean.totalChip = input.GetInt();
        GameUnionWarManager.instance.totalResultBean.totalBerg = input.GetInt();
        int num = input.GetInt();
        // In the REGISTED or READY states, all num lines belong to the own side. Otherwise num
        // covers both sides and is split evenly, own lines first; for example, num 6 reads three
        // own lines and then three opponent lines.
        if (GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.REGISTED || GameUnionWarManager.instance.warState == GameUnionWarManager.UNION_WAR_STATE.READY)
             GameUnionWarManager.instance.ownLines = SetLines(input, num, out GameUnionWarManager.instance.ownStars);
        else 
        {
            GameUnionWarManager.instance.ownLines = SetLines(input, num / 2, out GameUnionWarManager.instance.ownStars);
            GameUnionWarManager.instance.oppLines = SetLines(input, num / 2, out GameUnionWarManager.instance.oppStars);
        }

        GameUnionWarManager.instance.oppName = input.GetString();
        GameUnionWarManager.instance.oppIcon = input.GetString();
        Logic();
    }

    /// <summary>
    /// Reads num lines and returns them, setting stars to the sum of currentStars over every point
    /// of every line read; num 0 returns an empty list with stars 0.
    /// </summary>
    List<GameUnionWarManager.WarLine> SetLines(IGameInput input, int num, out int stars)
    {
        stars = 0;
        List<GameUnionWarManager.WarLine> lines = new List<GameUnionWarManager.WarLine>();
        for (int i = 0; i < num; i++)
        {
            GameUnionWarManager.WarLine line = new GameUnionWarManager.WarLine();
            line.bossOpen = input.GetBoolean();
            line.background = input.GetString();
            line.filedEffectPlayer = input.GetString();
            line.filedEffectBoss = input.GetString();
            line.bossParts = new int[5];
            // The boss gets a shared buffer only when parts 0 to 3 all have the same actor name,
            // each compared with the one before it (all looked up as part type 0). Part 4 is never
            // compared, and any mismatch leaves bossBuffer null.
            bool ischangeBuffer = true;
            for (int m = 0; m < 5; m++)
            {
                line.bossParts[m] = input.GetInt();
                if (m > 0 && m < 4 && Player.Instance.partsDadaManage.GetPartData(0, line.bossParts[m]).GetActorName() != Player.Instance.partsDadaManage.GetPartData(0, line.bossParts[m - 1]).GetActorName())
                    ischangeBuffer = false;

            }
            if (ischangeBuffer)
                line.bossBuffer = Player.Instance.bufferDataManage.getSameNameBuffer(Player.Instance.partsDadaManage.GetPartData(0, line.bossParts[0]).GetActorName());
            else line.bossBuffer = null;

            int pointsNum = input.GetInt();
            UnityEngine.Debug.Log("pointsNum: " + pointsNum);
            for (int m = 0; m < pointsNum; m++)
            {
                GameUnionWarManager.WarPoint point = new GameUnionWarManager.WarPoint();
                point.isFighting = input.GetBoolean();
                point.totalStars = input.GetInt();
                // Each point's stars add to its line's totals, and its currentStars also add to
                // the side's stars output.
                line.totalStars += point.totalStars;
                point.currentStars = input.GetInt();
                line.currentStars += point.currentStars;
                stars += point.currentStars;
                long id = input.GetLong();
                // A player found in warPersonList is tagged with this line index i and point index
                // m. The first match ends the scan, and no match leaves the list unchanged.
                foreach (var p in GameUnionWarManager.instance.warPersonList)
                {
                    if (p.playerId == id)
                    {
                        p.warLine = i;
                        p.warPosition = m;
                        break;
                    }
                }
                point.playerId = id;
                point.playerName = input.GetString();
                point.playerLevel = input.GetInt();
                point.playerId = id;
                // An id of -1 marks an empty point. SetNull runs only after all of that point's
                // fields have been read, so the stream stays aligned.
                if (id == -1)
                    point.SetNull();
                line.points.Add(point);
            }
            lines.Add(line);
        }
        return lines;
    }

    protected override void Logic()
    {
        // Only a reply that arrives while Load.count is 0 advances the count and clears
        // isSendMessage; later replies change nothing here.
        if (Load.count == 0)
        {
            Load.count++;
            Load.isSendMessage = false;

        }
    }

}
