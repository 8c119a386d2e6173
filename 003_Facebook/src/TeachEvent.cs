/*
 * One tutorial step loaded from XML. init parses ifStr into TeachIf conditions and rewardStr into
 * an int array, and isStart requires every condition to hold. teachStart moves state from 0 to 1,
 * registers the step as TeachManage.currentTeacher and runs contLogic, which opens the UI, scene
 * or hint for the step's type. teachEnd sets state 2, clears the TeacherData flags, grants the
 * reward and reports completion. endIfType decides which TeachManage callback ends the step; 0
 * ends it as soon as it starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class TeachEvent
{
    public int id;
    public int index;
    public int type;//0，start(1,2,3 talking),1-talker,2-answer,3-clicked continue button,4-keepout,5-Logic,6-robot_for_teacher,7-clickRobot,8-drag change robot,9-drag equip,10-click which,11-drag,
    public int endIfType;
    public int isSave;
    public string ifStr;
    public string rewardStr;
    public string eventContStr;
	/// <summary>
	/// -1 means no start check. TeachManage collects steps with a higher value (index below 1000)
	/// into startCheckList and passes this value to isPassPoint.
	/// </summary>
	public int isStartCheck=-1;
    public List<TeachIf> ifList = new List<TeachIf>();
    public int state;
    public int[] reward;

    //控件要用到
    private TotalLogicUI totalUI;
    public void init()
    {
        // Example: "1|5#8|home" gives a type 1 condition with num 5 and a type 8 condition with
        // str "home". Types 8 and 9 keep the second field as a string; other types parse it as an
        // int only when it is present.
        string[] ifarr=ifStr.Split('#');
        if (ifarr != null)
        {
            for (int i = 0; i < ifarr.Length; i++)
            {
                string[] arr2 = ifarr[i].Split('|');
                TeachIf teachif = new TeachIf();
                teachif.type = int.Parse(arr2[0]);
                if (teachif.type == 8 || teachif.type == 9)
                {
                    teachif.str = arr2[1];
                }
                else if (arr2.Length >= 2)
                {
                    teachif.num = int.Parse(arr2[1]);
                }
                ifList.Add(teachif);
            }
        }
        // teachEnd reads reward[0] as the kind (1 money, 2 rmb, others nothing) and reward[1] as
        // the amount.
        this.reward = GameTool.SplitString(this.rewardStr, '|');
    }
    public bool isStart()
    {
        for (int i = 0; i < ifList.Count; i++)
        {
            if (!ifList[i].isStart())
            {
                return false;
            }
        }
        return true;
    }

    public void teachStart()
    {
		if(state==0&&isStart())
        {

            // On the home screen, the step waits while a notify, promotion or gift panel is open.
            // State stays 0, so a later call can start it.
            if(TeacherData.screen.Equals("home"))
            {
               if(Player.Instance.isShowNotify==1||Player.Instance.isOpenPromotion||Player.Instance.isOpenLGift)
               {
                   return;
               }
            }

			state=1;
            Player.Instance.teachManage.currentTeacher = this;
			// With endIfType 0 the step ends before contLogic runs. contLogic still performs its
			// action, but state is already 2 and currentTeacher is null. For type 5 it can set
			// isUpdageTeach again after teachEnd cleared it.
			if(this.endIfType==0)
			{
			   teachEnd();
			}
			contLogic();
        }
    }

    public void contLogic()
    {
        if (type == 0)
        {
            return;
        }
        // The UI component is found by object name and cached; this needs an object named
        // netTotalLogic in the scene.
        if (totalUI == null)
        {
            totalUI = GameObject.Find("netTotalLogic").GetComponent<TotalLogicUI>();
        }
        if (type == 1||type==20)
        {
            TeacherData.isTalk = true;
            TalkUI.teachId = id;
			if(totalUI!=null)
            {
                totalUI.openTalk(0);
            }
            if(type==20)
            {
                Home h=GameObject.Find("myHome").GetComponent<Home>();
                h.showDownIcon(0);
            }
        }
        else if (type == 2)
        {
            TeacherData.isTalk = true;
            TalkUI.teachId = id;
			if(totalUI!=null)
            {
                totalUI.openTalk(1);
            }
        }
        else if (type == 4)
        {
            KeepOut.teachId = id;
            KeepOut.isLoad = false;
			if(totalUI!=null)
            {
                totalUI.openKeepOut();
            }
        }
        else if (type == 5)
        {       
            // eventContStr holds a scene key and an optional argument. For example, "assemble|3"
            // sets Logic.UiType to 3, flags an upgrade tutorial and selects robot 0, then loads
            // "assemble". "partsReward" is loaded as "PartRewardGame".
            string[] context = eventContStr.Split('|');
            string st = context[0];
            if (context[0].Equals("assemble"))
            {
                if (context.Length > 1)
                {
                    Logic.UiType = int.Parse(context[1]);
                    if (Logic.UiType == 3)
                    {
                        TeacherData.isUpdageTeach = true;
                        Player.Instance.robotPlayer.setSelectRobot(0);
                    }
                    else if (Logic.UiType == 4)
                    {
                        Player.Instance.robotPlayer.setSelectRobot(0);
                    }

                }
            }
            else if (context[0].Equals("partsReward"))
            {
                st = "PartRewardGame";
                TeacherData.isUpdageTeach = true;
            }
            else if (context[0].Equals("let"))
            {
                MissionMessage.INSTANCE.SendInPoint(Player.Instance.pvePointId);
            }
            Load.init(st, false);
            // If the bjScreenPanel transition exists, it is told to finish via endDH; otherwise
            // the load screen opens.
            GameObject bjScreen = GameObject.Find("bjScreenPanel");
            if (bjScreen == null)
            {
                UITool.loadScreen("load");
            }
            else
            {
                bjScreen.SendMessage("endDH");
            }
        }
        else if (type == 6)
        {
            GameObject home = GameObject.Find("Home3D");
            if (home != null)
            {
                // The data is 1-based, while the message takes a 0-based robot index, so "2" sends
                // 1; type 10 does the same.
                int robotId=int.Parse(eventContStr)-1;
                home.SendMessage("UpRobotTeacherEvent",robotId);
            }
        }
        else if (type == 7)
        {
            GameObject handClick = GameObject.Find("Icon1(Clone)");
            if (handClick != null)
            {
                GameObject logic = GameObject.Find("Logic");
                logic.SendMessage("handClickTeachStart");
            }
            else
            {
				// Without the Icon1(Clone) object, the step goes back to state 0 so a later
				// startTeach can retry it. currentTeacher still points at this step.
				this.state=0;
            }

        }
        else if (type == 8)
        {
            GameObject logic = GameObject.Find("Logic");
            logic.SendMessage("dragChangeTeachStart");
        }
        else if (type == 9)
        {
            GameObject handClick = GameObject.Find("Icon1(Clone)");
            if (handClick != null)
            {
                GameObject logic = GameObject.Find("Logic");
                logic.SendMessage("dragUpTeachStart");
            }
            else
            {
				this.state=0;
            }
        }
        else if (type == 10)
        {
            GameObject home = GameObject.Find("Home3D");
            int index=int.Parse(eventContStr);
            home.SendMessage("clickTeachStart",index-1);
        }
        else if (type == 11)
        {
            GameObject home = GameObject.Find("Home3D");
            home.SendMessage("dragTeachStart");
        }else if (type == 12)
        {
            // Any token other than "-1" counts as logged in and ends the step at once; otherwise
            // the login panel opens.
            if (!Player.Instance.facebook.token.Equals("-1"))
            {
                teachEnd();
            }
            else
            {
                totalUI.openFaceBookLogin();
            }
        }
        else if (type == 13)
        {
            totalUI.openNotify();
        }
        else if (type == 15)
        {
            int bsType = int.Parse(eventContStr);
            FightSceneManager.instance.ui.teachUI.bsTeacherStart(bsType);
            TeacherData.isTeachBs = true;
            FightSceneManager.instance.PlayerFullMp();
            FightSceneManager.instance.ui.warUI.playerUI.updateMpUI(1);
        }
    }
    public void teachEnd()
    {
        this.state=2;
        if (totalUI == null)
        {
            totalUI = GameObject.Find("netTotalLogic").GetComponent<TotalLogicUI>();
        }
        if (type == 4 && totalUI != null)
        {
            totalUI.closeKeepOut();
        }

        TeacherData.isTalk = false;
        TeacherData.isTeachDrag = false;
        TeacherData.isTeachBs = false;
        // Type 0 steps leave isUpdageTeach as an earlier step set it.
        if (type != 0)
        {
            TeacherData.isUpdageTeach = false;
        }
        Player.Instance.teachManage.currentTeacher = null;
        // Only steps with isSave 1 grant a reward and report completion. reward must then hold at
        // least one value, and two when the kind is 1 or 2.
        if (isSave == 1)
        {
            if(reward[0]>=0)
            {
                if (reward[0] == 1)
                {
                    Player.Instance.addMoney(reward[1]);
                }
                else if (reward[0] == 2)
                {
                    Player.Instance.addRmb(reward[1], "TOTURIAL_GET");
                }
            }

            // Main steps (index below 1000) report their id with flag 0, and event steps report
            // their index with flag 1. This matches how TeachManage splits them.
            if (index < 1000)
            {
                FriendMessage.INSTANCE.SendTeach(this.id, 0);
            }
            else
            {
                FriendMessage.INSTANCE.SendTeach(index, 1);
            }
        }
        if (TeacherData.screen.Equals("home"))
        {
            // On the home screen, isShowButtonEvent decides from the index whether myHome shows
            // its buttons again.
            if (TeacherData.isShowButtonEvent(index))
            {
                GameObject home = GameObject.Find("myHome");
                if (home != null)
                {
                   home.SendMessage("buttonShow");
                }
            }
        }
        
    }
}
