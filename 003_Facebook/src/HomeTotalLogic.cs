/*
 * When its object wakes, frees unreferenced assets with Resources.UnloadUnusedAssets, then calls
 * GameTool.GC.
 */
using UnityEngine;

public class HomeTotalLogic : MonoBehaviour
{
    private GameObject temp;
    void Awake()
    {
        Resources.UnloadUnusedAssets();
        GameTool.GC();
    }
    //转弹
    public void OpenEgg()
    {
    }
    public void returnMyHome()
    {
    }
}
