/*
 * Loads every tutorial step from teacher.xml and splits the steps by index. Steps below 1000 stay
 * in mainList as one ordered tutorial, and the rest move to eventList as independent events. Both
 * kinds stay reachable through teachMap by id and teachIndexMap by index. loadTeachState restores
 * progress from a saved id and evStateStrList. startTeach starts the first unfinished main step
 * once the step before it is done, while startTeachEvent tries every pending event. Each *TeachEnd
 * method ends currentTeacher only when its endIfType matches that method's kind.
 */
using System;
using System.Collections.Generic;
public class TeachManage
{
    /// <summary>
    /// A step's position in this list works as its step number. loadTeachState and initTeachBerg
    /// index it directly, and talkTeachEnd uses a step's id as a position, so the XML order defines
    /// the tutorial order.
    /// </summary>
    public List<TeachEvent> mainList;
    public List<TeachEvent> eventList = new List<TeachEvent>();
    public Dictionary<int, TeachEvent> teachMap = new Dictionary<int, TeachEvent>();
    public Dictionary<int, TeachEvent> teachIndexMap = new Dictionary<int, TeachEvent>();
    public List<TeachEvent> startCheckList = new List<TeachEvent>();
    public TeachEvent currentTeacher;
    /// <summary>
    /// Static switch shared by all instances; while false, startTeach and startTeachEvent do
    /// nothing.
    /// </summary>
    public static bool isTeachStart = true;
    public string evStateStrList = string.Empty;
    private int nextId;
    public TeachManage()
    {
        mainList = GallavexXmlTools.Deserialize<List<TeachEvent>>("xml/teacher.xml");
        for (int i = 0; i < mainList.Count; i++)
        {
            mainList[i].init();
			if(mainList[i].index<1000)
			{
				// A duplicate id or index in the XML makes Dictionary.Add throw, both here and in
				// the else branch.
				teachMap.Add(mainList[i].id,mainList[i]);
				teachIndexMap.Add(mainList[i].index,mainList[i]);
				if(mainList[i].isStartCheck>-1)
				{
					startCheckList.Add(mainList[i]);
				}
			}
			else
			{
				eventList.Add(mainList[i]);
				teachMap.Add(mainList[i].id,mainList[i]);
				teachIndexMap.Add(mainList[i].index,mainList[i]);
			}
        }
		// Event steps are removed after the loop, not during it, so the index loop over mainList
		// stays valid.
		for(int i=0;i<eventList.Count;i++)
		{
			mainList.Remove(eventList[i]);
		}
    }

    //初始化武将到指定任务
    public void initTeachBerg()
    {
        // Positions 74 to 82 of mainList form one block. When position 75 is done, 76 has not
        // started and the selected robot qualifies, the block is marked done: through 82 when both
        // berg checks hold or the robot has a berg, or only through 80 when just the first check
        // holds.
        if (TeacherData.isSelectOneRobot())
        {
            if ( this.mainList[75].state == 2 && this.mainList[76].state == 0)
            {
                Robot tempRobot = Player.Instance.robotPlayer.selectRobot;
                if(tempRobot!= null)
                {
                    if (tempRobot.getBerg(0) != null || (Player.Instance.bergGame.isBergUpdateTeacher() && Player.Instance.bergGame.isBergUpdateTeacher1()))
                    {
                        for (int i = 74; i < 83; i++)
                        {
                            this.mainList[i].state = 2;
                        }
                    }
                    else if (Player.Instance.bergGame.isBergUpdateTeacher())
                    {
                        for (int i = 74; i < 81; i++)
                        {
                            this.mainList[i].state = 2;
                        }
                    }
                }
            }
        }
    }

    public bool isEventOk(int index)
    {
        if (teachIndexMap.ContainsKey(index)&&teachIndexMap[index].state==2)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Returns the highest id among start-check steps whose isStartCheck point is passed, or -1
	/// when there is none.
	/// </summary>
	public int getStartCheck()
	{
		int ths=-1;
		for(int i=0;i<startCheckList.Count;i++)
		{
			if(Player.Instance.pointManage.isPassPoint(startCheckList[i].isStartCheck))
			{
				if(ths<startCheckList[i].id)
				{
					ths=startCheckList[i].id;
				}
			}
		}
		return ths;
	}

	/// <summary>
	/// Returns the id adjusted for the saved version and home level; loadTeachState goes on with it.
	/// </summary>
	public int initchange(int id)
	{
        // Examples with BigVersion 14: home level 15 and saved id 70 give 83. Level 12 with a
        // union and id 50 gives 69. Level 13 falls in both ranges, and the first adjustment runs
        // first.
        if (GameSetting.BigVersion == 14)
        {
            if (Player.Instance.levelHome >= 13 && Player.Instance.levelHome < 18)
            {
                if (id > 66)
                    id = 83;
            }
            if (Player.Instance.levelHome > 11 && Player.Instance.levelHome <= 13)
            {
                if (Player.Instance.myunion.isAddUnion())
                {
                    if (id < 69)
                        id = 69;
                }
            }
        }
        // With BigVersion 16 and home level above 13, the event with index 1002 is marked done; id
        // itself is unchanged.
        if (GameSetting.BigVersion == 16)
        {
            if (Player.Instance.levelHome > 13)
            {
                for (int i = 0; i < eventList.Count; i++)
                {
                    if (eventList[i].index == 1002)
                    {
                        eventList[i].state = 2;
                    }
                }

            }
        }
        return id;
	}


    //加载记录
    public void loadTeachState(int id)
    {
		id = initchange(id);		
        // id is clamped to the last position, and the loop marks positions 0 through id as done,
        // except the last step, which is never set here. For example, 10 steps and id 20 mark
        // positions 0 to 8.
        if (id >= mainList.Count - 1)
        {
            id = mainList.Count - 1;
        }
        for (int i = 0; i <= id; i++)
        {
            if (i < mainList.Count - 1)
            {
                mainList[i].state = 2;
            }
        }
        // Indices 18, 19 and 20 must exist in teachIndexMap. When 18 is done but 20 is not, 19 and
        // 20 are marked done too.
        if (teachIndexMap[18].state == 2&&teachIndexMap[20].state!=2)
        {
            teachIndexMap[19].state = 2;
            teachIndexMap[20].state = 2;
        }
        // evStateStrList holds finished event indices joined by '-'. For example, "1001-1003"
        // marks events 1001 and 1003 done. A repeated index makes tempMap.Add throw.
        int[] arr=GameTool.SplitString(this.evStateStrList,'-');
        if (arr != null)
        {
            Dictionary<int, int> tempMap = new Dictionary<int, int>();
            for (int i = 0; i < arr.Length; i++)
            {
                tempMap.Add(arr[i],2);
            }
            for (int i = 0; i < eventList.Count; i++)
            {
                if (tempMap.ContainsKey(eventList[i].index))
                {
                    eventList[i].state = 2;
                }
            }

        }
    }

    public void startTeach()
    {
        if (TeachManage.isTeachStart)
        {
            initTeachBerg();
            for (int i = 0; i < mainList.Count; i++)
            {
                if (mainList[i].state == 0)
                {
                    // Only the first step in state 0 is considered. It starts if it is at position
                    // 0 or the step before it is done, and the break ends the scan either way, so
                    // each call starts at most one main step.
                    if (i - 1 >= 0 && mainList[i - 1].state == 2||i-1<0)
                    {
                        mainList[i].teachStart();
                    }
                    break;
                }
            }
        }
    }
    public void startTeachEvent()
    {
        if (TeachManage.isTeachStart)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].state == 0)
                {                  
                    // Every event still in state 0 is tried on each call, so several can start
                    // together, each overwriting currentTeacher.
                    eventList[i].teachStart();
                }
            }
        }
    }
    public void TeachEnd(int type)
    {
        // Only type 1 ends anything here, and nothing ends while either quit flag is set.
        if (mainList != null&&!TotalLogic.isQuit&&!TotalLogic.isQuitOpen)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].state == 1&&type==1)
                {
                    if (eventList[i].endIfType == type)
                    {
                        eventList[i].teachEnd();
                    }
                }
            }
            // Main steps are scanned in order. A not-started step stops the scan. The first
            // running step stops it as well, after being ended if its endIfType is 1.
            for (int i = 0; i < mainList.Count; i++)
            {
                if (mainList[i].state == 0)
                {
                    break;
                }
                else if (mainList[i].state == 1)
                {
                    if (type == 1)
                    {
                        if (mainList[i].endIfType == type)
                        {
                            mainList[i].teachEnd();
                        }
                    }
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Returns the running main step, or null if a not-started step is reached first.
    /// </summary>
    private TeachEvent getCurrentTeanchEvent()
    {
        if (mainList != null)
        {
            for (int i = 0; i < mainList.Count; i++)
            {
                if (mainList[i].state == 0)
                {
                    return null;
                }
                else if (mainList[i].state == 1)
                {
                    return mainList[i];
                }
            }
        }
        return null;
    }

    public void talkTeachEnd()
    {
        if (currentTeacher != null && currentTeacher.endIfType==2)
        {
            // nextId treats the ending step's id as a mainList position. If that next step is type
            // 15 and its conditions already hold, isTeachBs is set again right after teachEnd
            // cleared it.
            nextId = currentTeacher.id + 1;
            currentTeacher.teachEnd();
            if (nextId < mainList.Count)
            {
                if (mainList[nextId].type == 15)
                {
                    if (mainList[nextId].isStart())
                    {
                        TeacherData.isTeachBs = true;
                    }
                }
            }
        }
    }

	/// <summary>
	/// This method and those below share one pattern: each ends currentTeacher only when its
	/// endIfType equals the method's code (4 to 10), and otherwise does nothing.
	/// </summary>
	public void newRobotTeachEnd()
	{
        if (currentTeacher != null && currentTeacher.endIfType==4)
		{
			currentTeacher.teachEnd();
		}
	}

    public void selet3DTeachEnd()
    {
        if (currentTeacher != null && currentTeacher.endIfType == 5)
        {
            currentTeacher.teachEnd();
        }
    }

    public void dragTeachEnd()
    {
        if (currentTeacher != null && currentTeacher.endIfType == 6)
        {
            currentTeacher.teachEnd();
        }
    }

    public void newNameTeachEnd()
    {
        if (currentTeacher != null && currentTeacher.endIfType == 7)
        {
            currentTeacher.teachEnd();
        }
    }

    public void bsTeachEnd()
    {
        if (currentTeacher != null && currentTeacher.endIfType == 8)
        {
            currentTeacher.teachEnd();
        }
    }

    public void warDuckTeachEnd()
    {
        if (currentTeacher != null && currentTeacher.endIfType == 9)
        {
            currentTeacher.teachEnd();
        }
    }

    public void warStorageTeachEnd()
    {
        if (currentTeacher != null && currentTeacher.endIfType == 10)
        {
            currentTeacher.teachEnd();
        }
    }
}
