/*
 * Decodes the player's parts download into three lists plus a color list, and Logic hands them to
 * Player.Instance. The first section holds full part records, kept in order by addList. The second
 * holds per-part counts, and only the positive ones become SAMEPART entries. A same-color count
 * and a counted list of color ints come last. initPartNum runs only after every list has been
 * loaded.
 */
using System.Collections.Generic;

public class DownLoadPartsResponse : GameResponse {

	private long gameId;
	private short id;
	private short type;
	private short level;
	private int exp;
    private int color;
    private int addQuality;
    private int[] bufferValues;
    private int ev;
    private byte rar;
    
    private bool isAdd;

	private List<PartsLoadData> list = new List<PartsLoadData>();
	private List<PartsLoadData> explist = new List<PartsLoadData>();
    private List<PartsLoadData> samelist = new List<PartsLoadData>();
	private List<int> colorlist = new List<int>();


    private List<int> evolveExpList = new List<int>();
    private List<byte> rarityAddlist = new List<byte>();

	public DownLoadPartsResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_PARTS;
	}

	protected override void DecodeBody(IGameInput input)
	{
		// Each record is gameId (long); id, type and level (shorts); exp and ev (ints); rar
		// (byte); then color, addQuality and a buffer count (ints), followed by that many ints.
		int size = input.GetShort();
		for (int i = 0; i < size; i++) {
            gameId = input.GetLong();
			id=input.GetShort();
			type=input.GetShort();
			level=input.GetShort();
			exp =input.GetInt();
            ev = input.GetInt();
            rar = input.GetByte();
            color = input.GetInt();
            addQuality = input.GetInt();
            int size2 = input.GetInt();
            // bufferValues is reset for each record, so a record with a count of 0 or less passes
            // null rather than the previous record's array.
            bufferValues = null;
            if (size2 > 0)
            {
                bufferValues = null;
                bufferValues = new int[size2];
                for (int j = 0; j < size2; j++)
                {
                    bufferValues[j] = input.GetInt();
                }
            }
            PartsLoadData p = new PartsLoadData(gameId, id, type, level, exp, color, bufferValues);
            p.addQuality = addQuality;
            addList(p, ev, rar);
        }
        size = input.GetShort();
        for (int i = 0; i < size; i++)
        {
            PartsLoadData  p = new PartsLoadData();
            p.id = input.GetShort();
      
            p.partNum = input.GetInt();
            // Entries with partNum 0 or less are read but dropped, so samelist holds only parts
            // that have a count.
            if (p.partNum > 0)
            {
                p.type =(short) Constant.PartsTYPE.SAMEPART;
                samelist.Add(p);
            }
        }
        Player.Instance.colorDataManage.sameColorNum = input.GetInt();
        int size3 = input.GetShort();
		for (int i = 0; i < size3; i++) {
			colorlist.Add(input.GetInt());
		}
		Logic();
	}

    /// <summary>
    /// Inserts parts before the first entry with a smaller gameId, keeping list in descending
    /// gameId order; for example, gameIds 5, 9, 7 end up as 9, 7, 5. ev and rar are inserted at the
    /// same index, so evolveExpList and rarityAddlist stay aligned with list entry for entry.
    /// </summary>
    private void addList(PartsLoadData parts, int ev, byte rar)
    {
        isAdd = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (parts.gameId > list[i].gameId)
            {
                isAdd = true;
                list.Insert(i, parts);
                evolveExpList.Insert(i, ev);
                rarityAddlist.Insert(i, rar);
                break;
            }
        }
        if (!isAdd)
        {
            list.Add(parts);
            evolveExpList.Add(ev);
            rarityAddlist.Add(rar);
        }
    }

    protected override void Logic()
	{
		// Only the main list is passed with its aligned ev and rarity lists; the other part lists
		// pass null for both.
		Player.Instance.loadDataPartsPlayer(list,evolveExpList, rarityAddlist);
		Player.Instance.loadDataPartsPlayer(explist,null, null);
        Player.Instance.loadDataPartsPlayer(samelist,null,null);
		Player.Instance.loadColorList(colorlist);
        LogoLogic.startLoadScenes = false;
        Player.Instance.partsPlayer.initPartNum();
    }
}
