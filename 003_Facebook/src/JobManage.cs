/*
 * Tracks the daily jobs received, keyed by id, along with a display list that puts kind 1 rewards
 * first. Each add method looks up a fixed job id and does nothing when that job is absent.
 * Otherwise it raises value and calls complte; some also send a job action. isNoWarHurt records
 * whether any hurt was reported since the last initNoWarHurt.
 */
using UnityEngine;
using System.Collections.Generic;

public class JobManage
{
	private Dictionary<int,Job> jobMap = new Dictionary<int,Job> ();
	private List<Job> joplist = new List<Job> ();
	public int reLoadSecond;
	public JobManage ()
	{
	}

	public List<Job> getJobList ()
	{
		return joplist;
	}

	public void jobMapClear ()
	{
		jobMap.Clear ();
		joplist.Clear ();
	}

	public void addJop (Job job)
	{
		// A job whose id is already present is ignored, so map and list stay matched. job.init
		// must have run, since addJopList reads reward[0].
		if (!jobMap.ContainsKey (job.id)) {
			jobMap.Add (job.id, job);
			addJopList (job);
		}
	}

	public void addJopList (Job job)
	{
		// Kind 1 jobs are inserted at index 0, so the most recently added one shows first.
		if (job.reward [0].Equals ("1")) {
			joplist.Insert (0, job);
		} else {
			joplist.Add (job);
		}
	}

	public Job getJob (int id)
	{
		if (jobMap.ContainsKey (id)) {
			return jobMap [id];
		} 
		return null;
	}

	public void addPvpJob ()
	{
		Job j = getJob (1);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addPvpSuccess ()
	{
		// A PvP win counts for job 2 and also, when three robots remain, for job 5.
		Job j = getJob (2);
		if (j != null) {
			j.value++;
			j.complte ();
		}
		addPvpMaxLevelSuccess ();
	}

	public void addPvpDestroyWeapon (int type)
	{
		Job j = getJob (3);
		if (j != null) {
			// Counts only when the destroyed robot's weapon type equals the job's weapon.
			if (type == j.weapon) {
				j.value++;
				j.complte ();
			}
		}
	}

	public void addHitBSEnemyNum ()
	{
		Job j = getJob (4);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addPvpMaxLevelSuccess ()
	{
		Job j = getJob (5);
		// Counts only wins where pvpWarEnd.playerRobotResidue is exactly 3.
		if (j != null && Player.Instance.pvpWarEnd.playerRobotResidue == 3) {
			j.value++;
			j.complte ();
		}
	}

	public void addUseWeaponWarNum ()
	{
		Job j = getJob (6);
		// Counts a war only when robotPlayer reports the job's weapon as in use.
		if (j != null && Player.Instance.robotPlayer.isWeapon (j.weapon)) {
			j.value++;
			j.complte ();
			CheckWarMessage.INSTANCE.sendJobAction (Constant.JOB_2,null);
		}
	}

	public void addBergWar (int num)
	{
		Job j = getJob (20);
		// Keeps the highest num seen instead of summing: 4 then 2 leaves value at 4.
		if (j != null && j.value<num) {
			j.value=num;
			j.complte ();
		}
	}

	public void addLetJob ()
	{
		Job j = getJob (21);
		if (j != null ) {
			j.value++;
			j.complte ();
		}
	}

	public void addHireOkJob ()
	{
		Job j = getJob (22);
		if (j != null ) {
			j.value++;
			j.complte ();
		}
	}

	public void addMoodWar ()
	{
		Job j = getJob (23);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addColor ()
	{
		// Skipped in union mode.
		if (Logic.isUnion == 1) {
			return;
		}
		Job j = getJob (24);
		if (j != null) {
			j.value ++;
			j.complte ();
		}
	}

	public void addBerg ()
	{
		Job j = getJob (25);
		if (j != null) {
			j.value ++;
			j.complte ();
		}
	}

	public void addSendDian ()
	{
		Job j = getJob (30);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addHelpDian ()
	{
		Job j = getJob (31);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addUnionNum (int num)
	{
		Job j = getJob (32);
		if (j != null) {
			// Adds the reported amount rather than one.
			j.value+=num;
			j.complte ();
		}
	}

	public void addShowRobot ()
	{
		Job j = getJob (33);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addZanVist ()
	{
		Job j = getJob (34);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addUseRmb (int num)
	{
		Job j = getJob (40);
		if (j != null) {
			j.value+=num;
			j.complte ();
		}
	}

	public void addUnion ()
	{
		Job j = getJob (50);
		if (j != null) {
			j.value++;
			j.complte ();
		}
	}

	public void addDeadXlEnemyNum ()
	{
		Job j = getJob (60);
		if (j != null) {
			j.value++;
			j.complte ();
			CheckWarMessage.INSTANCE.sendJobAction (Constant.JOB_6,null);
		}
	}

	public void addDeadBSEnemyNum ()
	{
		Job j = getJob (61);
		if (j != null) {
			j.value++;
			j.complte ();
			CheckWarMessage.INSTANCE.sendJobAction (Constant.JOB_7,null);
		}
	}

	public void addDeadNuEnemyNum ()
	{
		Job j = getJob (63);
		if (j != null) {
			j.value++;
			j.complte ();
			CheckWarMessage.INSTANCE.sendJobAction (Constant.JOB_8,null);
		}
	}

	public void addEggNum (int num)
	{
		Job j = getJob (62);
		if (j != null) {
			j.value+=num;
			j.complte ();
		}
	}

	public void addGetMoneyNum (int num)
	{
	}

	public void addVisit ()
	{
	}

	/// <summary>
	/// Stays ACHIEVE_1 only while no warHurt call has come since the last initNoWarHurt; a single
	/// warHurt call sets it to ACHIEVE_0.
	/// </summary>
	public byte isNoWarHurt = Constant.ACHIEVE_1;

	public void initNoWarHurt ()
	{
		isNoWarHurt = Constant.ACHIEVE_1;
	}

	public void warHurt ()
	{
		isNoWarHurt = Constant.ACHIEVE_0;
	}
}
