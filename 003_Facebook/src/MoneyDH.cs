/*
 * Holds a money object and reports its world position through getMoneyPostion.
 */
using UnityEngine;

public class MoneyDH : MonoBehaviour
{

    public PveMission pveMission;
    public int id;
    public GameObject money;
    // Use this for initialization
    void Start ()
    {
    
    }
	
    public Vector3 getMoneyPostion()
    {
        return money.transform.position;
    }
}
