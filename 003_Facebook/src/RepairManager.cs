/*
 * Forwards repair state changes to the repairman at index and sizes it. Go and Stay enlarge it to
 * 0.7, and Over shrinks it to 0.5.
 */
using UnityEngine;

public class RepairManager : MonoBehaviour {

	[SerializeField]
	public RepairController[] repairmans;
	private Vector3 sc2=new Vector3(0.7f,0.7f,0.7f);
	private Vector3 sc1=new Vector3(0.5f,0.5f,0.5f);


	// Use this for initialization
	void Start () {


	}


	/// <summary>
	/// index must be within repairmans, or the array access throws.
	/// </summary>
	public void RepairGo(int index,int robot)
	{


			repairmans [index].RepairGo (robot);
			repairmans[index].gameObject.transform.localScale=sc2;



	}

	public void RepairStay(int index,int robot)
	{


			repairmans [index].RepairStay (robot);
			repairmans[index].gameObject.transform.localScale=sc2;
		

	}

	public void RepairOver(int index,int robot)
	{

			repairmans [index].RepairOver (robot);
			repairmans[index].gameObject.transform.localScale=sc1;
		}

}
