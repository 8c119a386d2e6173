/*
 * Tracks progress through career tasks loaded from xml/careerTask.xml, keyed by id and ordered by
 * their index field. The current task is set from server input or by moving to the task with the
 * next higher index. Tasks before it are marked with state 3, and the isEnd flag stops progress
 * once no task remains. Progress events arrive as numeric type codes; some apply to every task and
 * some to the current task only, and completion is checked on the current task.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskManage
{


    int currentId;//当前任务
    Dictionary<int, CareerTask> taskMap = new Dictionary<int, CareerTask>();
    public bool isEnd = false;
    public TaskManage()
    {
        loadData();
    }

    private void loadData()
    {
       
        List<CareerTask> taskList = GallavexXmlTools.Deserialize<List<CareerTask>>("xml/careerTask.xml");
        for (int i = 0; i < taskList.Count; i++)
        {
            taskList[i].init();

           
            // Only the task with index 0 starts at state 1. indexShow is the task's 1-based
            // position in file order.
            if (taskList[i].index == 0)
            {
                taskList[i].state = 1;
            }
            taskList[i].indexShow = i + 1;
            taskMap.Add(taskList[i].id, taskList[i]);
        }
    }
	
    public void loadFromNetLogic(IGameInput input)
    {
        // Reads in this order: current task id, state (stored plus one), a count, then that many
        // id and value pairs. Pairs for unknown ids are still read, so the stream stays aligned.
        // Example: a sent state of 2 becomes 3, which triggers getNextEventId; its id is not used
        // here, and it only sets isEnd when no later task exists.
        int thisMapId = input.GetInt();
        int thisState = input.GetInt() + 1;
        int len = input.GetInt();
        for (int i = 0; i < len; i++)
        {
            int id = input.GetInt();
            int v = input.GetInt();
            if (taskMap.ContainsKey(id))
            {
                taskMap[id].value = v;
            }
        }
        currentId = thisMapId;

        CareerTask map = getCurrentMap();
        if (map == null)
        {
            isEnd = true;
        }
        else
        {
            map.state = thisState;

            if (map.state < 1)
            {
                map.state = 1;
            }

            if (map.state >= 3)
            {
                getNextEventId();
            }
        }

        // Every task with a lower index than the current one is marked 3; with no current task,
        // all tasks are.
        if (map != null)
        {
            foreach (CareerTask t in taskMap.Values)
            {
                if (t.index < map.index)
                {
                    t.state = 3;
                }
            }

            currentCompleteLogic();
        }
        else
        {
            foreach (CareerTask t in taskMap.Values)
            {
                t.state = 3;
            }
        }
    }

    /// <summary>
    /// Looking up the current task also raises its state to at least 1.
    /// </summary>
    public CareerTask getCurrentMap()
    {
        if (taskMap.ContainsKey(currentId))
        {
            if (taskMap[currentId].state < 1)
            {
                taskMap[currentId].state = 1;
            }
            return taskMap[currentId];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// When no next task exists, currentId stays unchanged and only isEnd is set.
    /// </summary>
    public void setCurrentEvent()
    {
        int id = getNextEventId();
        if (id != -1)
        {
            currentId = id;
            CareerTask curr = getCurrentMap();
            if (curr != null)
            {
                curr.state = 1;
            }
            currentCompleteLogic();
        }
    }

    /// <summary>
    /// 下一个任务id
    /// </summary>
	/// <returns>The next event identifier.</returns>
    private int getNextEventId()
    {
        CareerTask map = getCurrentMap();
        if (map == null)//任务结束
        {
            isEnd = true;
            return -1;
        }

       

        // Chooses the task with the smallest index above the current one, whatever the dictionary
        // order; temp 0 means none has been found yet. Example: a current index of 2 with others
        // at 1, 3 and 5 gives the task at 3. For equal indexes, the first one seen is kept.
        int currentIndex = map.index;
        int id = -1;
        int temp = 0;

        foreach (CareerTask c in taskMap.Values)
        {
            if (c.index <= currentIndex)
            {
                continue;
            }
            else
            {
                if (temp == 0)
                {
                    temp = c.index;
                    id = c.id;
                }
                else if (c.index < temp)
                {
                    temp = c.index;
                    id = c.id;
                }
            }
        }

        if (id == -1)
        {
            isEnd = true;
        }

        return id;
    }





    /// <summary>
    /// 累积加的条件
    /// </summary>
    public void accumAddLogic(int type, int c, string s)
    {
        if (isEnd)
        {
            return;
        }

        if (getCurrentMap() == null)
        {
            return;
        }

        // Applied to every task, not just the current one. Type codes other than 0, 1, 4, 12 and
        // 17 are ignored.
        foreach (CareerTask t in taskMap.Values)
        {   

            if (type == 0)
            {
                t.addValue0(s);
            }
            else if (type == 1)
            {
                t.addValue1();
            }
            else if (type == 4)
            {
                t.addValue4(c);
            }
            else if (type == 12)
            {
                t.addValue12(c);
            }
            else if (type == 17)
            {
                t.addValue17();
            }

        }

    }

    /// <summary>
    /// 当前id加的条件
    /// </summary>
    public void currentAddLogic(int type, int c, string s = null)
    {
        if (getCurrentMap() == null)
        {
            return;
        }

        // Only the current task receives these codes, and unlisted codes do nothing. Unlike the
        // other two entry points, this method does not check isEnd.
        if (type == 2)
        {
            getCurrentMap().addValue2(s);
        }
        else if (type == 5)
        {
            getCurrentMap().addValue5();
        }
        else if (type == 6)
        {
            getCurrentMap().addValue6();
        }
        else if (type == 7)
        {
            getCurrentMap().addValue7(c);
        }
        else if (type == 8)
        {
            getCurrentMap().addValue8();
        }
        else if (type == 10)
        {
            getCurrentMap().addValue10();
        }
        else if (type == 11)
        {
            getCurrentMap().addValue11();
        }
        else if (type == 13)
        {
            getCurrentMap().addValue13();
        }
        else if (type == 14)
        {
            getCurrentMap().addValue14(c);
        }
        else if (type == 18)
        {
            getCurrentMap().addValue18();
        }
        else if (type == 19)
        {
            getCurrentMap().addValue19(c);
        }
        else if (type == 21)
        {
            getCurrentMap().addValue21();
        }
        else if (type == 22)
        {
            getCurrentMap().addValue22();
        }
    }

    /// <summary>
    /// 这个任务类型使用 判断是否完成
    /// </summary>
    public void currentCompleteLogic()
    {
        if (isEnd)
        {
            return;
        }

        if (getCurrentMap() == null)
        {
            return;
        }

        getCurrentMap().complete();
    }



}
