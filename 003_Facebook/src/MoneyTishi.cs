/*
 * Lays out money and exp icons for a type code given to init.
 */
using UnityEngine;

public class MoneyTishi : MonoBehaviour
{
    private Vector3 v1 = new Vector3(-15f, 12f, 0f);
    private Vector3 v2 = new Vector3(15f, 12f, 0f);
    private Vector3 v3 = new Vector3(0f, 12f, 0f);
    public GameObject money;
    public GameObject exp;
    // Use this for initialization
	void Start ()
	{
	
	}
	
    public void init(int type)
    {
        // Type 0 shows only money and type 1 shows only exp, each centred at v3. Any other value
        // shows both, with money at v1 and exp at v2, 15 units either side of centre.
        if (type == 0)
        {
            UITool.OpenUI(money);
            UITool.CloseUI(exp);
            money.transform.localPosition = v3;
        }
        else if (type == 1)
        {
            UITool.OpenUI(exp);
            UITool.CloseUI(money);
            exp.transform.localPosition = v3;
        }
        else
        {
            UITool.OpenUI(exp);
            UITool.OpenUI(money);
            money.transform.localPosition = v1;
            exp.transform.localPosition = v2; 
        }
    }

}
