/*
 * Runs the radar search screen before a scene load. Start frees assets, shows the search cost and
 * league info, and asks HomeMessage for an opponent. A search spins a scan line that spawns yellow
 * blips along it. After 15 blips, one red target appears, and a second later the search is marked
 * ended. Update starts the async load of levelName once static flags allow it; init must set those
 * flags and the level name beforehand.
 */
using UnityEngine;
using System.Collections;

public class RadarManage : MonoBehaviour
{
	/// <summary>
	/// Static load progress: 0 after init, 1 after the first networked load() call, and 10000 once
	/// loading has started, which stops further load checks.
	/// </summary>
	public static int count = 0;
	public AsyncOperation async;
	public UILabel searchMoneyLabel;
	public GameObject loadLine;
	public GameObject radarLoad;
	public GameObject radarPanel;
	private GameObject point;
	private GameObject temp;
	
	private GameObject redPoint;
	public UIButton backBtn;
	public UIButton searchBtn;
	private bool isSearch = false;
	private bool isPointCreate = false;
	private int pointCount = 0;
	private bool isSearchEnd = false;
	private int searchMoney = 0;
	public GameObject redParticle;
	/// <summary>
	/// Blip radii: yellow blips lie between minr and r from the centre, and the red target between
	/// minr and redmaxr.
	/// </summary>
	private float r = 350;
	private float minr = 50;
	private float redmaxr = 200;
	private bool isRedPoint = true;
	private bool isUp = true;
	private float bottomSpeed = 0.2f;
	private float topSpeed = 0.2f;

    public UILabel radarRightLabel;

    public GameObject rulesBottom1, rulesBottom2, rulesTop1, rulesTop2;
    public GameObject teacherOk,teacherNo;
    public UILabel moneyLabel;

    public GameObject tweenPanel;
    public UISprite arrrowBtnSprite;
    /// <summary>
    /// The panel sits exactly at one of these two points when not moving; OpenOrClosePanel compares
    /// against them to choose its direction.
    /// </summary>
    Vector3 closeV3 = new Vector3(-160, 0, 0);
    Vector3 openV3 = new Vector3(160, 0, 0);
    /// <summary>
    /// Set true in Start when the opponent request goes out; Update won't call load() until
    /// something sets it false again.
    /// </summary>
    public static bool isSendMessage = false;

    //联赛
    public UISprite leagueCup;
    public UILabel leagueNum;

	void Start()
	{
        TeacherData.screen = "radar";

        // The back-event stack, asset bundles and unused assets are cleared, and GC runs before
        // the radar is shown.
        CloseManager.stackClear();
		async = null;
		PartSkinLoader.instance.clearAssetBundle();				
		Resources.UnloadUnusedAssets();
		GameTool.GC();

		UITool.OpenUI(radarLoad);
		// Every 0.12 s the right-hand label shows a random number from 0 to 99.
		InvokeRepeating("ShowRightLabel", 0f, 0.12f);

        //雷达金币显示和教学结束显示开启记录按钮
        if (TeacherData.isPvpTeachOk())
        {
            UITool.OpenUI(teacherOk);
            UITool.CloseUI(teacherNo);

            UITool.OpenUI(backBtn.gameObject);
            // Once the daily free searches are used up, the cost label shows -usePvpWear.
            // Otherwise it shows the free count: for example, pvpNumDay 1 of 3 displays "0 (2/3)".
            if (Player.Instance.pvpNumDay >= Player.Instance.freePvpTotal)
            {
                searchMoneyLabel.text = "-" + Player.Instance.usePvpWear;
            }else
            {
                searchMoneyLabel.text = "0 (" + (Player.Instance.pvpNumDay+1) +"/"+ Player.Instance.freePvpTotal + ")";
            }
        }else
        {
            UITool.OpenUI(teacherNo);
            UITool.CloseUI(teacherOk);

            // During the tutorial the back button is hidden and the search shows a cost of 0.
            UITool.CloseUI(backBtn.gameObject);
            searchMoney = 0;
            searchMoneyLabel.text = searchMoney.ToString();
        }
        tweenPanel.transform.localPosition = openV3;

        isSendMessage = true;
        HomeMessage.INSTANCE.SendOtherPlayer(searchMoney);

        if (Player.Instance.gameLeague.isOpenLeague() && Player.Instance.gameLeague.state == 1)
        {
            UITool.OpenUI(leagueCup.gameObject);
            UITool.OpenUI(leagueNum.gameObject);
            // The league sprite is "league" plus leagueLevel + 1, so level 0 uses "league1".
            leagueCup.spriteName = "league" + (Player.Instance.gameLeague.leagueLevel + 1);
            if (leagueCup != null)
            {
                leagueCup.SpritWH();
            }
            leagueNum.text = Player.Instance.gameLeague.myNum.ToString();
        }else
        {
            UITool.CloseUI(leagueCup.gameObject);
            UITool.CloseUI(leagueNum.gameObject);
        }      
	}

	void Update()
	{
		// Load checks run only with no network error and before the load has begun (count not
		// 10000).
		if (NetError.netError == 0 && RadarManage.count != 10000) {
			if (isLoad) {
				StartCoroutine (loadScene ());
				RadarManage.isLoad = false;
				// Setting count to 10000 ensures the coroutine starts only once.
				RadarManage.count = 10000;
			} else if (!RadarManage.isSendMessage && isSearchEnd) {
                load();
			}
		}

		if (isSearch) {
			// The scan line turns 110 degrees per DetalTime unit.
			loadLine.transform.Rotate (Vector3.back, GameTool.DetalTime * 110);
			// isPointCreate keeps a single CreatePoints pending, scheduled 0.4 to 0.6 s ahead;
			// CreatePoints clears it.
			if (!isPointCreate) {
				isPointCreate = true;
				float a = UnityEngine.Random.Range (0.4f, 0.6f);
				Invoke ("CreatePoints", a);
			}
		}
		// At 15 blips, spawning stops: isPointCreate stays true so no new Invoke is queued, and
		// isRedPoint makes the red target appear once.
		if (pointCount >= 15 && isRedPoint) {
			CancelInvoke("CreatePoints");
			isPointCreate = true;
			isRedPoint = false;
			InitRedPoint ();
		}

        RulesUpdate();

        moneyLabel.text = UITool.getLongToString(Player.Instance.money);
    }

	IEnumerator loadScene()
	{
		async = Application.LoadLevelAsync(levelName);
		yield return async;
	}
	
    private void load() {
		// With a network connection two calls are needed (count 0 → 1, then isLoad). Offline the
		// first call sets isLoad. Update starts the load on its next pass.
		if (BeelzebubRpcClient.getIsNet()) {
			if (RadarManage.count == 0) {
				RadarManage.count = 1;
			} else if (RadarManage.count == 1) {
				RadarManage.isLoad = true;
			}
		} else {
			if (RadarManage.count == 0) {
				RadarManage.isLoad = true;
			} else {
				RadarManage.isLoad = true;
			}
		}
	}

	private static string levelName = "radar";
	private static bool isLoad = true;

	public static void init(string name,bool myIsLoad = false)
	{
        UITool.isScreenStartOk = false;
		// "otherPlayer" picks one of three scene variants at random and sets
		// HomeRobotManager.screenTime to the matching 0, 1 or 2.
		if (name.Equals("otherPlayer")) {
			int num = new System.Random().Next() % 3;
			if(num == 0) {
				RadarManage.levelName = name;
				HomeRobotManager.screenTime = 0;
			}else if(num == 1) {
				RadarManage.levelName = "otherPlayerNoon";
				HomeRobotManager.screenTime = 1;
			} else {
				RadarManage.levelName = "otherPlayerNight";
				HomeRobotManager.screenTime = 2;
			}
		} else {
			RadarManage.levelName = name;
		}
		// Resets the static flags Update uses, so each screen entry loads once.
		RadarManage.isLoad = myIsLoad;
		RadarManage.count = 0;
        RadarManage.isSendMessage = false;
	}

	void InitRedPoint () {
		AudioManager.PlaySoundLoop("Sound48_mubiaochuxian",string.Empty,string.Empty);
        // The target is placed on the scan line. x is random between 0 and r·cos(angle), and y =
        // x·tan(angle). At 60°, x falls in [0, 175] and y is about 1.73·x.
        float radarAngle = loadLine.transform.localEulerAngles.z;
        float cosA = Mathf.Cos(radarAngle * Mathf.Deg2Rad);
		float height = cosA*r;
		float redX;
		if (height >= 0) {
			redX = UnityEngine.Random.Range(0,height);
		}else{
			redX = UnityEngine.Random.Range(height,0);
		}
        float tanA = Mathf.Tan(radarAngle * Mathf.Deg2Rad);
		float redY = redX * tanA;
		
		temp = Resources.Load("UI/prefab/radar/redpoint", typeof(GameObject)) as GameObject;
		redPoint = NGUITools.AddChild(radarPanel,temp);
		redPoint.name = "red";
		temp = null;
		redPoint.transform.localPosition = new Vector3(redX,redY,0);
		// If the distance is under 50 or over redmaxr, the point is redrawn along the same
		// direction. Its distance becomes a random value from minr to redmaxr, because the
		// normalized x times the tangent keeps it on the line.
		if (Vector3.Distance(redPoint.transform.localPosition,Vector3.zero) < 50 || Vector3.Distance(redPoint.transform.localPosition,Vector3.zero) > redmaxr) {
			float chaRX = Vector3.Normalize(new Vector3(redX,redY,0)).x;
			float chaX = UnityEngine.Random.Range(minr,redmaxr)*chaRX;
			float chaY = chaX * tanA;
			redPoint.transform.localPosition = new Vector3(chaX,chaY,0);
		}
		UITool.OpenUI(redParticle);
		// The particle is offset (2, -2) from the target.
		redParticle.transform.localPosition = redPoint.transform.localPosition + new Vector3(2,-2,0);

		// One second after the target appears, EndScene marks the search finished so Update can
		// begin loading.
		Invoke("EndScene",1f);
	}

	public void show () {
		// Toggles the red target's visibility; redPoint exists only after InitRedPoint has run.
		if (redPoint.activeSelf) {
			UITool.CloseUI(redPoint);
		}else{
			UITool.OpenUI(redPoint);
		}
	}

	public void BackClick()
	{
		UITool.loadScreen ("home");
	}

	public void SearchClick()
	{
		// An open side panel is slid closed before the search starts.
		if(tweenPanel.transform.localPosition == openV3)
		{
			OpenOrClosePanel();
		}
        if (!TeacherData.isPvpTeachOk())
        {
            StartSearch();
            return;
        }
		StartSearch();
	}

	void CreatePoints () {
		// The integer form of Random.Range excludes its maximum, so num is 1.
		int num = UnityEngine.Random.Range(1,2);
		for (int i = 0; i < num; i++) {
            // Uses the same line placement as InitRedPoint, but with the outer limit r.
            float radarAngle = loadLine.transform.localEulerAngles.z;
            float cosA = Mathf.Cos(radarAngle * Mathf.Deg2Rad);
			float height = cosA*r;
			float pointX;
			if (height >= 0) {
				pointX = UnityEngine.Random.Range(0,height);
			}else{
				pointX = UnityEngine.Random.Range(height,0);
			}
            float tanA = Mathf.Tan(radarAngle * Mathf.Deg2Rad);
			float pointY = pointX*tanA;
			
			temp = Resources.Load("UI/prefab/radar/littlepoint", typeof(GameObject)) as GameObject;
			point = NGUITools.AddChild(radarPanel,temp);
			point.name = "yellow";
			temp = null;
			point.transform.localPosition = new Vector3(pointX,pointY,0);
			// Blips nearer than minr are moved to a random distance from minr to r along the same
			// line.
			if (Vector3.Distance(point.transform.localPosition,Vector3.zero) < minr) {
				float chaRX = Vector3.Normalize(new Vector3(pointX,pointY,0)).x;
				float chaX = UnityEngine.Random.Range(minr,r)*chaRX;
				float chaY = chaX * tanA;
				point.transform.localPosition = new Vector3(chaX,chaY,0);
			}
			pointCount++;
		}
		// Clearing the flag lets Update schedule the next blip.
		isPointCreate = false;
	}

	public void EndScene () {
		isSearchEnd = true;
		AudioManager.StopSound("Sound48_mubiaochuxian",string.Empty,string.Empty);
		AudioManager.StopSound("Sound47_leidasaomiao",string.Empty,string.Empty);
	}

    private void ShowRightLabel()
    {
        int num = UnityEngine.Random.Range(0, 100);
        radarRightLabel.text = num.ToString();
    }

    private void RulesUpdate()
    {
        rulesBottom1.transform.Translate(Vector3.left * GameTool.DetalTime * bottomSpeed);
        rulesBottom2.transform.Translate(Vector3.left * GameTool.DetalTime * bottomSpeed);
        // Each strip that scrolls past -960 is moved to 960 right of its partner, so the two
        // strips loop without a gap.
        if (rulesBottom1.transform.localPosition.x <= -960)
        {
            rulesBottom1.transform.localPosition = rulesBottom2.transform.localPosition + new Vector3(960, 0, 0);
        }
        if (rulesBottom2.transform.localPosition.x <= -960)
        {
            rulesBottom2.transform.localPosition = rulesBottom1.transform.localPosition + new Vector3(960, 0, 0);
        }

        rulesTop1.transform.Translate(Vector3.up * GameTool.DetalTime * topSpeed);
        rulesTop2.transform.Translate(Vector3.up * GameTool.DetalTime * topSpeed);
        // The vertical strips do the same: past 640, a strip is placed 640 below its partner.
        if (rulesTop1.transform.localPosition.y >= 640)
        {
            rulesTop1.transform.localPosition = rulesTop2.transform.localPosition + new Vector3(0, -640, 0);
        }
        if (rulesTop2.transform.localPosition.y >= 640)
        {
            rulesTop2.transform.localPosition = rulesTop1.transform.localPosition + new Vector3(0, -640, 0);
        }
    }

    private void StartSearch()
    {
        // Both buttons stay disabled for the rest of the search; nothing here re-enables them.
        backBtn.isEnabled = false;
        searchBtn.isEnabled = false;
        UITool.OpenUI(loadLine);
        // The scan starts at a random angle, and blips and the target are placed along its
        // rotation.
        float radarAngle = UnityEngine.Random.Range(0f, 360f);
        loadLine.transform.localEulerAngles = new Vector3(0, 0, radarAngle);
        loadLine.GetComponent<TweenAlpha>().enabled = true;
        isSearch = true;
        // The looping scan sound is stopped in EndScene.
        AudioManager.PlaySoundLoop("Sound47_leidasaomiao", string.Empty, string.Empty);
    }

    public void PanelBtnClick()
    {
        OpenOrClosePanel();
    }

    private void OpenOrClosePanel()
    {
        // Moves only when the panel sits exactly at an endpoint, so clicks during the 0.3 s slide
        // are ignored.
        if(tweenPanel.transform.localPosition == openV3)
        {
            iTween.MoveTo(tweenPanel, iTween.Hash("position", closeV3, "easetype", iTween.EaseType.linear, "time", 0.3f, "islocal", true, "oncomplete", "SetPanelBtnSprite", "oncompletetarget", this.gameObject));
        }else if(tweenPanel.transform.localPosition == closeV3)
        {
            iTween.MoveTo(tweenPanel, iTween.Hash("position", openV3, "easetype", iTween.EaseType.linear, "time", 0.3f, "islocal", true, "oncomplete", "SetPanelBtnSprite", "oncompletetarget", this.gameObject));
        }
    }

    public void SetPanelBtnSprite()
    {
        // Called when the slide completes; it swaps between the two arrow sprites.
        if(arrrowBtnSprite.spriteName == "arrowbtn2")
        {
            arrrowBtnSprite.spriteName = "arrowbtn1";
        }else if(arrrowBtnSprite.spriteName == "arrowbtn1")
        {
            arrrowBtnSprite.spriteName = "arrowbtn2";
        }
    }
}
