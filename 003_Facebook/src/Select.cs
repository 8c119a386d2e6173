/*
 * Drives the part-selection panel of the assembly screen: the part and navigation buttons forward
 * to the scene's Logic object by SendMessage, and initIcon restyles the tabs so exactly one looks
 * selected. Awake caches Logic and the TweenPosition components on off, which are then used by
 * position: index 0 and 1 are disabled in setOff, 1 plays in startFinish, 2 in showLoss and 3 in
 * closeLoss, so off needs at least four of them and off1, when set, at least two. Start decides
 * whether the next-robot button and part tips show, and SetRobotNum picks the robot-number text
 * from the screen name and the static Logic flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class Select : MonoBehaviour {

    private GameObject logic;

    /// <summary>
    /// Colors use 0–255 channels divided by 255f; activColor marks the selected tab's label outline
    /// and defaultColor the others.
    /// </summary>
    private Color activColor = new Color(205 / 255f, 174 / 255f, 120 / 255f);
    private Color defaultColor = new Color(27 / 255f, 154 / 255f, 200 / 255f);

    private TweenPosition[] tween;

    private TweenPosition[] tween1;

    /// <summary>
    /// Unselected backgrounds sit at x 20 and the selected one at x -10, so the chosen tab stands
    /// 30 units to the left.
    /// </summary>
    private Vector3 p1 = new Vector3(20, 0, 0);
    private Vector3 p2 = new Vector3(-10, 0, 0);

    public GameObject off1;

    public GameObject off;


    public GameObject bj;

    public List<UISprite> iconList;

    public List<UISprite> backList;

    public List<UILabel> wzList;

    public List<UIButton> buttonList;

    public UILabel label;

    public List<GameObject> partTips;

    public GameObject nextObject;

    public UILabel unionCurrentNum;

    string s;

    void Awake()
    {
        logic = GameObject.Find("Logic");
        tween = off.GetComponents<TweenPosition>();


    }
    void Start()
    {
        initLabel();
        if (!TeacherData.screen.Equals("Donate"))
        {
            if (logic.GetComponent<Logic>().getSelectUI() == 1)
            {
                initTips();
            }

            // The next-robot button appears only away from home and when the player owns more than
            // one robot.
            if (Logic.isHome == 0 && Player.Instance.robotPlayer.robotlist.Count > 1)
            {
                UITool.OpenUI(nextObject);
            }
            else
            {
                UITool.CloseUI(nextObject);
            }
        }
        else
        {
            UITool.CloseUI(nextObject);
        }
        SetRobotNum();
    }

    public void setOff(Vector3 v)
    {
        off.transform.localPosition = v;
        UITool.CloseUI(bj);
        UITool.CloseUI(unionCurrentNum.gameObject);
        // Moving off also leaves union mode: the union flag is cleared and the robot-number label
        // hidden.
        Logic.isUnion = 0;
        // tween is fetched again if setOff runs before Awake has filled it.
        if (tween == null)
        {
            tween = off.GetComponents<TweenPosition>();
        }
        tween[0].enabled = false;
        tween[1].enabled = false;

        UITool.CloseUI(unionCurrentNum.gameObject);
    }

    private void initTips()
    {
        // Exactly five parts are checked, so partTips and tipsState.parts each need at least five
        // entries.
        for (int i = 0; i < 5;i++)
        {
            if (Player.Instance.tipsState.parts[i])
            {
                UITool.OpenUI(partTips[i]);
            }
            else
            {
                UITool.CloseUI(partTips[i]);
            }
        }
    }

    public void closeBox()
    {
        BoxCollider boxc = label.gameObject.GetComponent<BoxCollider>();
        boxc.enabled = false;
    }

    public void openBox()
    {
        BoxCollider boxc = label.gameObject.GetComponent<BoxCollider>();
        boxc.enabled = true;
        
    }

    public void initLabel()
    {

    }

    public void headClick()
    {
        logic.SendMessage("addHead");
    }

    public void bodyClick()
    {
        logic.SendMessage("addBody");
    }
    public void armClick()
    {
        logic.SendMessage("addArm");
    }
    public void legClick()
    {
        logic.SendMessage("addLeg");
    }

    public void weaponClick()
    {
        logic.SendMessage("addWeapon");
    }


    public void nextRobot()
    {
        logic.SendMessage("next");
    }

    public void startFinish()
    {
        TweenPosition.MyStart(tween[1], -1f);
    }

    public void closeUI()
    {
        logic.SendMessage("changeUI");
    }

    public void initIcon(int UIType, int myselect)
    {

        
            // myselect must be a valid index into iconList, backList and wzList, which are walked
            // in parallel.
            for (int i = 0; i < iconList.Count; i++)
            {
                if (i != myselect)
                {
                    UISprite backSprite = backList[i];
                    backSprite.spriteName = "d1";
                    UILabel wz = wzList[i];
                    wz.effectColor = defaultColor;
                    UISprite uisprite = iconList[i];

                    s = uisprite.spriteName;
                    // Every "s" is removed from the icon name; for the selected icon it is removed
                    // and then one "s" is prefixed, so "arm" becomes "sarm" when chosen and "sarm"
                    // returns to "arm" otherwise.
                    uisprite.spriteName = s.Replace("s", string.Empty);
                    backList[i].transform.localPosition = p1;
                    wzList[i].fontSize = 20;
                }

            }



            backList[myselect].spriteName = "d2";
            UILabel wzh = wzList[myselect];
            wzh.effectColor = activColor;
            UISprite header = iconList[myselect];
            s = header.spriteName.Replace("s", string.Empty);
            header.spriteName = "s" + s;
            backList[myselect].transform.localPosition = p2;
            wzList[myselect].fontSize = 22;

        

    }
    public void lookedTips(int index)
    {
        // index is 1-based here: lookedTips(1) hides partTips[0].
        UITool.CloseUI(partTips[index - 1]);
    }

    public void SetRobotNum()
    {
        if (TeacherData.screen.Equals("Donate"))
        {
            UITool.CloseUI(unionCurrentNum.gameObject);
        }
        else
        {
            if (Logic.isUnion == 1)
            {
                UITool.OpenUI(unionCurrentNum.gameObject);
                // Robot ids are shown 1-based, so id 0 is displayed as 1; the union text fills a
                // format slot, the normal text replaces the "<a>" marker.
                unionCurrentNum.text = string.Format(Localization.instance.Get("unionrobotnum"), (Player.Instance.robotPlayer.selectRobot.id + 1).ToString());
            }
            else if (Logic.isHome == 0)
            {
                UITool.OpenUI(unionCurrentNum.gameObject);
                // With no robot selected the label is hidden rather than left showing an old
                // number.
                if (Player.Instance.robotPlayer.selectRobot != null)
                {
                    unionCurrentNum.text = Localization.instance.Get("robotnum").Replace("<a>", (Player.Instance.robotPlayer.selectRobot.id + 1).ToString());


                }
                else
                {
                    UITool.CloseUI(unionCurrentNum.gameObject);
                }
            }
            else
            {
                UITool.CloseUI(unionCurrentNum.gameObject);
            }
        }
    }

    public void showLoss()
    {
        if (tween==null)
        {
			tween = off.GetComponents<TweenPosition>();
		}

        // tween1 is only fetched when off1 is assigned, and only played under the same check.
        if (tween1 == null && off1 != null)
        {
            tween1 = off1.GetComponents<TweenPosition>();
            
       
        }



        TweenPosition.MyStart(tween[2], -1f);

        if (off1 != null)
        {
            TweenPosition.MyStart(tween1[0], -1f);
        }
        

    }

    public void closeLoss()
    {
        if (tween == null)
        {
            tween = off.GetComponents<TweenPosition>();
        }

        if (tween1 == null && off1 != null)
        {
            tween1 = off1.GetComponents<TweenPosition>();


        }


        TweenPosition.MyStart(tween[3], -1f);

        if (off1 != null)
        {
            TweenPosition.MyStart(tween1[1], -1f);
        }
    }

  public  void lossTishi(string ss)
    {
        // The flag is set before the message so the aconContClick handler on myIcon sees the loss
        // view as requested.
        IconCont.isOpenLoss = true;
        logic.GetComponent<Logic>().myIcon.SendMessage("aconContClick");
    }

}
