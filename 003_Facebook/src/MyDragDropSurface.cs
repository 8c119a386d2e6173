/*
 * Drop target for MyDragDropItem objects. While isRun is true, an item with a prefab set is
 * parented here if no item is already inside, its num is stored and its BoxCollider is disabled.
 * Any drop of such an item while isRun is true sends objectName to functionName on target.
 */
using UnityEngine;
 
public class MyDragDropSurface : MonoBehaviour
{
	public GameObject target;
	public string objectName;
	public string functionName;

	private int moneyNum;
	int num;
	GameObject prefab;

	public bool isRun = true;

	public GameObject getPrefab()
	{
		return prefab;
	}
	public int getNum()
	{
		return num;
	}
	public void setNum(int temp)
	{
		num = temp;
	}

	public int getMoneyNum()
    {
        return moneyNum;
    }
    public void setMoneyNum(int temp)
    {
        moneyNum = temp;
    }
	public void initMoneyNum()
	{
		moneyNum = num;
	}

	void Start()
	{
		 
	}
	
	 
	void OnDrop (GameObject go)
	{
		MyDragDropItem di = go.GetComponent<MyDragDropItem>();

        if (di != null && isRun == true)
		{
			//*********加上判断生物容器是否被占用代码 放置物体之前判断是否有物体放到这个栏位上，如果有则不能放*********************
			//主要判断是否原生物容器预设后再判断其他
			if(null != di.prefab)
			{
				// prefab keeps the dropped object only when the slot was already occupied; for an
				// empty slot it is cleared again.
				prefab = go;

				MyDragDropItem oldItem = gameObject.GetComponentInChildren<MyDragDropItem>();
				if(null == oldItem)
				{
					prefab = null;

					go.transform.parent = gameObject.transform;

					num = di.num;
					 

					BoxCollider bc = go.GetComponent<BoxCollider>();
					if(bc != null)
					{
						bc.enabled = false;
					} 
				}
                
			}
			Send();
		}
	}

	void Send()
	{
		// Nothing is sent unless both names are set.
		if (string.IsNullOrEmpty(functionName) || string.IsNullOrEmpty(objectName)) return;
		target.SendMessage(functionName, objectName, SendMessageOptions.DontRequireReceiver);
	}

}
