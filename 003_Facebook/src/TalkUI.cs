/*
 * Plays tutorial or ad-hoc dialogue from a '|'-separated string of alternating head ids and
 * localization keys. Talk mode shows animated portraits and a bubble and is advanced by clickTalk;
 * system mode shows plain text and is advanced by clickSystem. When the speaker changes or talk
 * mode ends, endtDH runs exit tweens, and talkEnd then shows the next line or calls close. close
 * reports tutorial completion when teachId is zero or more, and otherwise does screen-specific
 * handling. A teachId of -100 marks a talk that is not part of the tutorial.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkData
{
    public int headImage;
    public string cont;
}

public class TalkUI : MonoBehaviour {

    /// <summary>
    /// 对话ID
    /// </summary>
    public static int teachId;
    /// <summary>
    /// 对话背景
    /// </summary>
    public GameObject talkBj;
    /// <summary>
    /// ol头像
    /// </summary>
    public GameObject headDog;
    /// <summary>
    /// 女头像
    /// </summary>
    public GameObject headGril;

    /// <summary>
    /// 对话文本UI
    /// </summary>
    public GameObject talkUI;
    /// <summary>
    /// 系统文本UI
    /// </summary>
    public GameObject systemUI;

    /// <summary>
    /// 系统文本Label
    /// </summary>
    public UILabel systemLabel;
    /// <summary>
    /// 对话文本Label
    /// </summary>
    public UILabel talkLabel;
    /// <summary>
    /// 对话框
    /// </summary>
    public GameObject rect;
    /// <summary>
    /// 系统对话框
    /// </summary>
    public GameObject rect1;


    private TeachEvent teachEvent;
    private List<TalkData> talkList = new List<TalkData>();

    private int uiCount;
    private int headId;
    //true是 直接退出 false 则在当前UI出显示
    private bool isEnd;
    //0是点击屏幕，1=点击系统
    private int type;

    //位置
    private Vector3 dogPostion = new Vector3(-170, 170, 0);
    //位置
    private Vector3 grilPostion = new Vector3(-200, 200, 0);

    void Start()
    {
        //默认先隐藏掉对话背景
        UITool.CloseUI(talkBj);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        //开始没有结束
        isEnd = false;
        UITool.OpenUI(talkUI);
        UITool.OpenUI(rect);
        UITool.CloseUI(rect1);
        UITool.CloseUI(systemUI);
        UITool.CloseUI(talkBj);
        teachEvent = Player.Instance.teachManage.teachMap[teachId];
        string[] talkStr = teachEvent.eventContStr.Split('|');
        //设置对话集合
        talkList.Clear();
        // Entries are read in pairs: "0|keyA|1|keyB" gives (0,keyA) and (1,keyB). An odd number of
        // parts throws IndexOutOfRangeException, and a non-numeric head id throws FormatException.
        for (int i = 0; i < talkStr.Length; i += 2)
        {
            TalkData talk = new TalkData();
            talk.headImage = int.Parse(talkStr[i]);
            talk.cont = talkStr[i + 1];
            talkList.Add(talk);
        }
        uiCount = 0;
        //设置文本
        talkLabel.text = Localization.instance.Get(talkList[uiCount].cont);
        // changeHead ignores its argument and reads talkList[uiCount], so uiCount must be set
        // before it is called.
        changeHead(talkList[uiCount].headImage);

        //设置弹出框
        startHeadDh();
    }

    public void initNoTeachTalk(string mytalk)
    {
        isEnd = false;
        // -100 makes close skip the tutorial report and take the screen-specific branches instead.
        teachId = -100;
        UITool.OpenUI(talkUI);
        UITool.OpenUI(rect);
        UITool.CloseUI(rect1);
        UITool.CloseUI(systemUI);
        UITool.CloseUI(talkBj);
        string[] talkStr = mytalk.Split('|');
        //设置对话集合
        talkList.Clear();
        for (int i = 0; i < talkStr.Length; i += 2)
        {
            TalkData talk = new TalkData();
            talk.headImage = int.Parse(talkStr[i]);
            talk.cont = talkStr[i + 1];
            talkList.Add(talk);
        }
        uiCount = 0;
        //设置文本
        talkLabel.text = Localization.instance.Get(talkList[uiCount].cont);
        changeHead(talkList[uiCount].headImage);

        //设置弹出框
        startHeadDh();
    }

    /// <summary>
    /// 人物头像显示出来
    /// </summary>
    private void startHeadDh()
    {
        // The visible portrait slides in over 0.5 s to local x 170 (dog) or 200 (girl), and iTween
        // calls startTalkDh on completion. With no portrait, the bubble opens at once.
        if (NGUITools.GetActive(headDog))
        {
            headDog.transform.localPosition = dogPostion;
            iTween.MoveTo(headDog, iTween.Hash("x", 170, "easetype", iTween.EaseType.easeInOutBack, "time", 0.5f,
                                                          "islocal", true, "oncomplete", "startTalkDh", "oncompletetarget", this.gameObject));
        }
        else if (!NGUITools.GetActive(headGril))
        {
            startTalkDh();
        }
        else
        {
            headGril.transform.localPosition = grilPostion;
            iTween.MoveTo(headGril, iTween.Hash("x", 200, "easetype", iTween.EaseType.easeInOutBack, "time", 0.5f,
                                                          "islocal", true, "oncomplete", "startTalkDh", "oncompletetarget", this.gameObject));
            
        }
    }

    /// <summary>
    /// 对话框弹出
    /// </summary>
    public void startTalkDh()
    {
        UITool.OpenUI(talkBj);
        // Scaling from zero to one makes the bubble pop open.
        talkBj.transform.localScale = Vector3.zero;
        iTween.ScaleTo(talkBj, iTween.Hash("Scale", Vector3.one, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f,
                                                           "islocal", true));
    }

    /// <summary>
    /// 默认背景看不见 头像和系统文本直接关闭
    /// </summary>
    public void endtDH()
    {
        //头像的弹出框消失
        if (NGUITools.GetActive(headDog))
        {
            // Each visible element starts its own TweenPosition or TweenScale with -1. With no
            // portrait, talkEnd runs at once and no tween is started.
            TweenPosition friendsToPanel = headDog.GetComponent<TweenPosition>();
            TweenPosition.MyStart(friendsToPanel, -1);
        }
        else if (!NGUITools.GetActive(headGril))
        {
            talkEnd();
            return;
        }
        else
        {
            TweenPosition friendsToPanel = headGril.GetComponent<TweenPosition>();
            TweenPosition.MyStart(friendsToPanel, -1);
        }

        //对话框弹回
        TweenScale panelToLeft = talkBj.GetComponent<TweenScale>();
        TweenScale.MyStart(panelToLeft, -1);
    }

    /// <summary>
    /// 更换人物头像
    /// </summary>
    /// <param name="name"></param>
    private void changeHead(int name)
    {
        // Head -1 hides both portraits, 0 shows the girl, and any other value shows the dog.
        if (talkList[uiCount].headImage == -1)
        {
            UITool.CloseUI(headGril);
            UITool.CloseUI(headDog);
        }
        else if (talkList[uiCount].headImage == 0)
        {
            UITool.OpenUI(headGril);
            UITool.CloseUI(headDog);
        }
        else
        {
            UITool.OpenUI(headDog);
            UITool.CloseUI(headGril);
        }
    }

    /// <summary>
    /// 初始化系统对话
    /// </summary>
    public void initSystem()
    {
        // System mode hides the portraits and the talk bubble; clickSystem then steps through the
        // same pairs as talk mode, but reads only the text keys.
        isEnd = false;
        UITool.OpenUI(systemUI);
        UITool.OpenUI(rect1);
        UITool.CloseUI(rect);
        UITool.CloseUI(headDog);
        UITool.CloseUI(headGril);
        UITool.CloseUI(talkUI);
        teachEvent = Player.Instance.teachManage.teachMap[teachId];
        string[] talkStr = teachEvent.eventContStr.Split('|');
        //设置对话集合
        talkList.Clear();
        for (int i = 0; i < talkStr.Length; i += 2)
        {
            TalkData talk = new TalkData();
            talk.headImage = int.Parse(talkStr[i]);
            talk.cont = talkStr[i + 1];
            talkList.Add(talk);
        }
        uiCount = 0;
        //设置文本
        systemLabel.text = Localization.instance.Get(talkList[uiCount].cont);
    }

    public void initNoSystemTalk(string mytalk)
    {
        isEnd = false;
        teachId = -100;
        UITool.OpenUI(systemUI);
        UITool.OpenUI(rect1);
        UITool.CloseUI(rect);
        UITool.CloseUI(headDog);
        UITool.CloseUI(headGril);
        UITool.CloseUI(talkUI);
        string[] talkStr = mytalk.Split('|');
        //设置对话集合
        talkList.Clear();
        for (int i = 0; i < talkStr.Length; i += 2)
        {
            TalkData talk = new TalkData();
            talk.headImage = int.Parse(talkStr[i]);
            talk.cont = talkStr[i + 1];
            talkList.Add(talk);
        }
        uiCount = 0;
        //设置文本
        systemLabel.text = Localization.instance.Get(talkList[uiCount].cont);
    }


    /// <summary>
    /// 点击对话框 触发
    /// </summary>
    public void clickTalk()
    {
        // type 0 tells close the talk came from talk mode. With heads [0,0,1], the first click
        // only swaps the text and replays the pop, the second sees a new speaker and runs the exit
        // tweens, and a click after the last line sets isEnd and exits.
        type = 0;
        if (!isEnd)
        {
            uiCount++;
            if (uiCount < talkList.Count)
            {
                headId = talkList[uiCount - 1].headImage;
                if(headId != talkList[uiCount].headImage)
                {
                    isEnd = false;
                    // The bubble's collider stays off until talkEnd turns it back on, so clicks
                    // cannot advance past a line while the speaker swap is running.
                    talkBj.GetComponent<BoxCollider>().enabled = false;
                    endtDH();
                }
                else
                {
                    isEnd = false;
                    talkLabel.text = Localization.instance.Get(talkList[uiCount].cont);
                    //循环弹出运动
                    talkBj.transform.localScale = Vector3.zero;
                     iTween.ScaleTo(talkBj, iTween.Hash("Scale", Vector3.one, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f,
                                             "islocal", true));
                }
                
            }
            else
            {
                //将isEnd设为true
                isEnd = true;
                // isEnd now blocks any further clickTalk from advancing, so a click after the end
                // cannot move past the last line.
                endtDH();
            }
        }
    
    }

    /// <summary>
    /// 点击系统文本触发
    /// </summary>
    public void clickSystem()
    {
        // There is no isEnd guard here, so each click past the last line calls close again.
        uiCount++;
        type = 1;
        if (uiCount < talkList.Count)
        {
            systemLabel.text = Localization.instance.Get(talkList[uiCount].cont);
        }
        else
        {
            //将对话跟新发出信息
            close();
        }
    }

    public void close()
    {
        // Tutorial talks are reported as seen. On the home screen, a talk-mode finish also clears
        // the activity list.
        if (teachId >= 0)
        {
            //关闭该界面发送请求 设置为已看
            Player.Instance.teachManage.talkTeachEnd();

            //进入家园特殊处理 根据策划需求
            if (TeacherData.screen.Equals("home") && type == 0)
            {
                //清除活动列表
                Player.Instance.gameActivityManage.clearGameActivityList();
            }
        }
        else if(TeacherData.screen.Equals("war"))
        {
            // In war, the egg UI is shown only if the fight is in the END2 state; the isTalk flag
            // is cleared either way.
            if (FightSceneManager.instance.IsFightState(CourseBase.FightState.END2))
            {
                FightSceneManager.instance.ui.endUI.pveEndPanel.showEggUI();
            }

            TeacherData.isTalk = false;
        }
        else if(TeacherData.screen.Equals("pveMission")
                    && type ==0)
        {
            // Find returns null when no "PveMission" object is active, and SendMessage on it would
            // then throw.
            GameObject m_map =GameObject.Find("PveMission");
            m_map.SendMessage("missionPassDh");
        }

        // GameSetting.LD chooses between closeConsUI and a plain CloseUI of this object.
        if (GameSetting.LD)
        {
            UITool.closeConsUI("closeTalk");
        }
        else
        {
            UITool.CloseUI(this.gameObject);
        }
    }

    /// <summary>
    /// 对话框人物头像 系统文本关闭之后触发
    /// 如果是赋值isEnd为true 那退出
    /// 默认插值0
    /// </summary>
    public void talkEnd()
    {
        // Turns the bubble collider back on. Without isEnd, the line at uiCount is shown with its
        // own head, and the bubble is hidden and reopened by the entrance animation.
        talkBj.GetComponent<BoxCollider>().enabled = true;
        if (isEnd)
        {
            close();
        }
        //插值不为0代表是头像更换 要重新设定文本
        else 
        {
            talkLabel.text = Localization.instance.Get(talkList[uiCount].cont);
            changeHead(talkList[uiCount].headImage);
            UITool.CloseUI(talkBj);
            startHeadDh();
        }
    }
}
