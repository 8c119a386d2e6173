/*
 * Chooses a weighted random number of eggs and gives each one a random owner index and an HP
 * threshold. Eggs start hidden under this object. An NPC drops an egg when its HP ratio falls
 * below that egg's threshold, and the player collects eggs on the ground by walking near them.
 * InitEggs must run before EggCheck, because hasEgg gates the checks and the pickup count. Start
 * publishes the static instance.
 */
using UnityEngine;

public class EggManager : MonoBehaviour
{
	public GameObject eggBase;
	private Egg[] eggs;
	private int eggNum;
	public bool hasEgg = false;

	public static EggManager instance;
	
	/// <summary>
	/// awardNum is a comma list of count-weight pairs, and count is the number of owner indices an
	/// egg can be assigned to.
	/// </summary>
	public void InitEggs(string awardNum,int count)
	{
		eggNum = 0;
		if (awardNum==null) {
			return;
		}
		string[] probs = awardNum.Split(',');
		int[] nums = new int[probs.Length];
		int[] ps = new int[probs.Length];
		int s = 0;
		for(int i=0;i<probs.Length;i++)
		{
			string prob = probs[i];
			string[] nums_ps = prob.Split('-');
			nums[i] = int.Parse(nums_ps[0]);
			ps[i] = int.Parse(nums_ps[1]);
			s+=ps[i];
		}
		// The roll falls in 0 to s-1 and selects the first band whose running total exceeds it.
		// For example, "0-50,1-30,2-20" with a roll of 60 passes 50, stops at 80 and yields 1 egg.
		int n = UnityEngine.Random.Range(0,s);
		s = 0;
		int num = 0;
		for(int i=0;i<ps.Length;i++)
		{
			s+=ps[i];
			if(n<s)
			{
				num = nums[i];
				break;
			}
		}

		this.eggs = new Egg[num];
		int[] numbers = new int[count];
		for(int i=0;i<num;i++)
		{
			GameObject temp = Instantiate(eggBase) as GameObject;
			Egg egg = temp.GetComponentInChildren<Egg>();
			// The owner index lies in 0 to count-1, and dropHp is a fraction of total HP between
			// 0.1 and 0.9.
			n = UnityEngine.Random.Range(0,count);
			numbers[n]+=1;
			egg.ownerIndex = n;
			egg.dropHp = UnityEngine.Random.Range(0.1f,0.9f);
			eggs[i] = egg;
			temp.transform.rotation = Quaternion.Euler(temp.transform.eulerAngles.x,
			                                           UnityEngine.Random.Range(0,360),
			                                           temp.transform.eulerAngles.z);
			// Eggs stay inactive until DropEgg switches them on.
			temp.SetActive(false);
			temp.transform.parent = this.transform;
		}

		hasEgg=true;

	}
	
	private void DropEgg(Egg egg,ActorController actor)
	{
		GameObject obj = egg.gameObject;
		obj.SetActive(true);
		// The direction is flattened to horizontal and scaled to speed 5, then given an upward
		// speed of 5 so the egg pops out in an arc.
		Vector3 v = UnityEngine.Random.onUnitSphere;
		v.y=0;
		v.Normalize();
		v*=5;
		v.y=5;
		obj.transform.position = actor.playerCenter.position+Vector3.up*1;
		obj.rigidbody.velocity = v;
		egg.state = Egg.State.Drop;
		AudioManager.PlaySoundOnce("Sound26_dandiaoluo");
		TeacherData.isEgg = true;
	}

	public void EggCheck(ActorController actor)
	{
		if(!hasEgg)
			return;
		if(actor.tag=="NPC")
		{
			foreach (Egg egg in eggs) {
				// Only Hidden eggs qualify, and DropEgg moves them to Drop, so each egg drops at
				// most once. No drops happen during a super move.
				if (egg.ownerIndex==actor.ID && egg.state==Egg.State.Hidden
				    && (float)actor.actor.currentHp/actor.actor.totalHp<egg.dropHp
				    && !GameState.isSupering
				    ) {
					DropEgg(egg,actor);
				}
			}
		}
		else if(actor.tag=="Player")
		{
            foreach (Egg egg in eggs)
            {
                // The distance is measured horizontally with Y zeroed, and the pickup radius is
                // the actor's range plus the configured egg radius.
                if (egg.state == Egg.State.Ground && 
                    Vector3.Distance(GameTool.PositionY0(egg.transform.position), GameTool.PositionY0(actor.playerCenter.position)) 
                    < actor.actor.ActorRange+GameResources.fightDataBase.eggRadius)
                {
                    eggNum ++;
                    FightSceneManager.instance.ui.warUI.updatePvpEggNum(eggNum);
                    egg.GetIt();
                }
            }
		}
	}

	public int GetPickedEgg()
	{
		if(!hasEgg)
			return 0;
		// When eggs were set up, this returns the picked count plus one, even if zero eggs were
		// rolled; otherwise it returns 0.
		return this.eggNum+1;
	}
	
	// Use this for initialization
	void Start ()
	{
		EggManager.instance = this;
	}
}
