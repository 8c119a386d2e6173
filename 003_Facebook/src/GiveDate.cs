/// <summary>
/// Plain record of one given part; partsnum defaults to one.
/// </summary>
public class GiveDate 
{
    public long gameId;
    public short id;
    public short type;
    public int color;
    public string moodName;
    public long money;
    public int partsnum=1;

	
}
