/*
 * Shows a robot's Fraction in one label and, in the other, the summed levels of its head, arm,
 * body, leg and weapon parts.
 */
using UnityEngine;


public class FractionCue : MonoBehaviour {
	public UILabel num;
	public UILabel robotLevel;
	public void initRobotFraction(Robot robot){
		num.text = robot.Fraction.ToString ();
		int rlev = robot.getParts (Constant.PartsTYPE.HEAD).level + robot.getParts (Constant.PartsTYPE.ARM).level + robot.getParts (Constant.PartsTYPE.BODY).level + robot.getParts (Constant.PartsTYPE.LEG).level + robot.getParts (Constant.PartsTYPE.WEAPON).level;
		robotLevel.text = rlev.ToString ();
	}
}
