/*
 * Drop target for DragDrog2D items. When an item with a different num is dropped, it reports the
 * swap to Player.changeLogic, parents the item here at the origin, and gives the item already
 * inside the dropped item's old parent and num.
 */
using UnityEngine;

public class DragDropSufuce2D : MonoBehaviour
{
    public int num;
	public string functionName;

    void OnDrop (GameObject go)
    {
		DragDrog2D item = go.GetComponent<DragDrog2D>();
		DragDrog2D oldItem = gameObject.GetComponentInChildren<DragDrog2D>();
        if (item != null && item.num != num)
        {
			Player.Instance.changeLogic(functionName,item.num,num);
			int aaa;
			Transform temp = go.transform.parent;
			go.transform.parent = gameObject.transform;
			go.transform.localPosition = Vector3.zero;
			aaa = item.num;
			item.num = num;
			if(oldItem != null)
			{
				oldItem.transform.parent = temp;
				oldItem.transform.localPosition = Vector3.zero;
				oldItem.num = aaa;
			}

			 
        }
    }
}
