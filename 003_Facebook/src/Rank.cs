using System.Collections.Generic;

/// <summary>
/// One ranking list of GameRank: type 0 is the league list, 1 to 4 the typed rank lists.
/// </summary>
public class Rank
{
	public int type;
	public List<RankData> list = new List<RankData>();

	public Rank()
	{
	}
}
