/// <summary>
/// Holds the month-card state shared by the promotion and month-card panels: countdown time, claim
/// state, days left and the card itself.
/// </summary>
public class PromotionManage
{
	
	public bool isShowMonthCard;
	
	public float nextTimeSec;
	
	public int getMonthCount;
	
	public bool isBuyPlayer;
	
	public int leftDays;
	
	public MonthCardData monthCardData;

    public bool isReturnTime = true;
}
