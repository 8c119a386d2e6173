/*
 * Shows exactly one of the first three list objects for an amount: index 2 at 5000 or more, index
 * 1 from 1000 to 4999, otherwise index 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoneyBullet : MonoBehaviour {
    
    public List<GameObject> list;
    
	// Use this for initialization
	public void init (int money) {
        
        for(int i=0;i<list.Count;i++)
        {
            UITool.CloseUI(list[i]);
        }
        
        if(money>=5000)
        {
            UITool.OpenUI(list[2]);
        }
        else if(money>=1000)
        {
            UITool.OpenUI(list[1]);
        }
        else
        {
            UITool.OpenUI(list[0]);    
        }
	}
}
