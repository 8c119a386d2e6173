using UnityEngine;

/// <summary>
/// openTx turns on p1 and p2 together.
/// </summary>
public class RobotShowDh : MonoBehaviour
{
    public GameObject p1;
    public GameObject p2;
    
    public void openTx()
    {
        UITool.OpenUI(p1);
        UITool.OpenUI(p2);
    }
}
