/*
 * Robot shown for a player, with visit count and click time.
 */
using UnityEngine;

public class ShowRobot  {
	public long uid;
	public string name;
	public int visitNum;
	public int unionScord;
    public float clickTime = -100000f;
	public Robot robot;
}
