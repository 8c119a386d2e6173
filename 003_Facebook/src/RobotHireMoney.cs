using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows or hides moneyList entries by index. animationStart stores the index in num and hides that
/// entry.
/// </summary>
public class RobotHireMoney : MonoBehaviour {
    public List<GameObject> moneyList;
    
    private int num;
    private GameObject temp;
    private GameObject home3D;
    
	// Use this for initialization
	void Start () {
        home3D = GameObject.Find("Home3D");
	}
    
    public void openMoney(int i)
    {
        UITool.OpenUI(moneyList[i]);
    }
    
    public void closeMoney(int i)
    {
        UITool.CloseUI(moneyList[i]);
    }
    
    public void animationStart(int i)
    {

        num = i;
        closeMoney(num);
    }
}
