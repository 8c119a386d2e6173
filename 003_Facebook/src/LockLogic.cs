/*
 * On click, builds a tip from two localized strings around robotShowLevel[lockId] and shows it
 * through TipsLogic.
 */
using UnityEngine;

public class LockLogic : MonoBehaviour {
	public int lockId = 0;
	void Start () {
	
	}
	public void myClick()
	{
        string str = Localization.instance.Get("lockRobotTishi1") + " " + Player.Instance.robotShowLevel[lockId] + " " + Localization.instance.Get("lockRobotTishi2");
        TipsLogic.getTipsLogic().addTips(str);
	}
}
