/// <summary>
/// Static timers gate two reward draws, a main one and an "Iron" one, against Unity's
/// realtimeSinceStartup, so endTime and endTimeIron are seconds since startup. getStart and
/// getStartIron report true once that moment has passed. The AD variants open adFreeDrawTime
/// seconds earlier, but only while ADManager is enabled and the free draw is not already open.
/// ShowTip is true when any of the four checks is true. getGgStart and getGgStartIron report
/// whether the remaining wait is positive and at most the given number of minutes.
/// </summary>
public class ActivityCont
{
    public ActivityCont()
    {
    }

    /// <summary>
    /// Starting at 0 makes getStart true from launch until endTime is moved forward.
    /// </summary>
    public static int endTime = 0;
    public static int endTimeIron = 0;
    public static int[] reWardRmbOnce = new int[] { 500, 500, 500, 0 };
    public static int[] reWardRmbFive = new int[] { 4500, 4500, 4500, 0 };
    public static int[] reNewRmb = new int[] { 100, 200, 300, 400, 500, 600, 600, 600, 600, 600 };

    public static int next = 28800;
    public static int nextIron = 288000;

    public static bool getStart()
    {
        if (UnityEngine.Time.realtimeSinceStartup - ActivityCont.endTime >= 0)
        {
            return true;
        }
        return false;
    }

    public static bool getStartIron()
    {
        if (UnityEngine.Time.realtimeSinceStartup - ActivityCont.endTimeIron >= 0)
        {
            return true;
        }
        return false;
    }

    public static bool getStartAD()
    {
        if (!ADManager.Enabled)
        {
            return false;
        }
        if (getStart() == true)
        {
            return false;
        }
        // Example: endTime 1000 and adFreeDrawTime 300 open the AD draw from 700 up to 1000; from
        // 1000 on, getStart is true and this method returns false.
        if (UnityEngine.Time.realtimeSinceStartup - (ActivityCont.endTime - GameResources.fightDataBase.adFreeDrawTime) >= 0)
        {
            return true;
        }
        return false;
    }

    public static bool getStartIronAD()
    {
        if (!ADManager.Enabled)
        {
            return false;
        }
        if (getStartIron() == true)
        {
            return false;
        }
        if (UnityEngine.Time.realtimeSinceStartup - (ActivityCont.endTimeIron - GameResources.fightDataBase.adFreeDrawTime) >= 0)
        {
            return true;
        }
        return false;
    }

    public static bool ShowTip()
    {
        //判断是否有广告奖励，GetStart 0/GetStartIron 0/GetStartAD 0/GetStartIronAD 0/
        if (getStart() == true || getStartAD() == true ||
            getStartIron() == true || getStartIronAD() == true)
        {
            return true;
        }
        return false;
    }

    public static bool getGgStart(int minute)
    {
        // The cast drops the fraction of the current time; with minute 5, a remaining wait of 1 to
        // 300 seconds returns true.
        int i = ActivityCont.endTime - (int)UnityEngine.Time.realtimeSinceStartup;
        if (i > 0 && i <= minute * 60)
        {
            return true;
        }
        return false;
    }
    public static bool getGgStartIron(int minute)
    {
        int i = ActivityCont.endTimeIron - (int)UnityEngine.Time.realtimeSinceStartup;
        if (i > 0 && i <= minute * 60)
        {
            return true;
        }
        return false;
    }
}
