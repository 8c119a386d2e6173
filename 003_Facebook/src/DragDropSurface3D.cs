/*
 * Drop target for a selected DragDropItem3D. If neither the dropped item nor the one already here
 * is hired, it swaps their slots in RobotPlayer and HomeRobotManager, swaps their parents and
 * nums, and sets both 0.2 above their slot. Otherwise it sends "tishi" to logic3D.
 */
using UnityEngine;


public class DragDropSurface3D : MonoBehaviour
{
	//与自己交换机器人时就发送交换函数给选中的人
    public int num;
	int temp;
	public GameObject logic3D;
	public string functionName;
	
	/// <summary>
	/// Local offset given to both items after a swap.
	/// </summary>
	Vector3 v = new Vector3 (0, 0.2f, 0);
	GameObject myHome;
	
	void Start ()
	{
	}
	
    void OnDrop (GameObject go)
	{
		DragDropItem3D item = go.GetComponent<DragDropItem3D> ();

		DragDropItem3D oldItem = gameObject.GetComponentInChildren<DragDropItem3D>();
		if (item != null && item.isDrag && item.num != num) 
		{				
			RobotPlayer r = Player.Instance.robotPlayer;
			// The occupant check applies only when the slot holds an item; for an empty slot, the
			// dropped item just has to be unhired.
			if(r.robotlist[item.num].isHire == false
					&& (oldItem == null || r.robotlist[oldItem.num].isHire == false))
			{
				if(logic3D != null)
				{	
					logic3D.SendMessage("addhireMoney",num);
				}
				
				//自己交换
				r.homeChaneRobot(item.num,num);
				
				if(logic3D != null)
				{
					HomeRobotManager h = logic3D.GetComponent<HomeRobotManager>();
					h.ChaneRobot(item.num,num);
				}

				Transform temp1 = go.transform.parent;
				go.transform.parent = gameObject.transform;
				go.transform.localPosition = v;
				temp = item.num;
				item.num = num;

				if(oldItem != null)
				{
					oldItem.transform.parent = temp1;
					oldItem.num = temp;
					oldItem.transform.localPosition = v;
				}
				
				if(logic3D != null && functionName != null)
				{
					logic3D.SendMessage(functionName,num);
				}

			}
			else
			{
				logic3D.SendMessage("tishi");
			}
        	
		}
	}

}
