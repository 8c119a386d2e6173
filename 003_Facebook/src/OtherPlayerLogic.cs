/*
 * Builds the other-player scene on Awake: runs GameTool.GC, points HomeRobotManager at the
 * opponent's robots with type 2, adds the Home3D and OtherPlayer prefabs as named children, then
 * destroys both template references.
 */
using System;
using UnityEngine;
public class OtherPlayerLogic : MonoBehaviour
{
    public GameObject tempHome3D;

    public GameObject tempOtherPlayer;

    private GameObject home3D;

    private GameObject otherPlayer;

    private GameObject temp;

    private void Awake()
    {
        GameTool.GC();
        HomeRobotManager.robotList = Player.Instance.robotOtherPlayer.robotlist;
        this.home3D = NGUITools.AddChild(base.gameObject, this.tempHome3D);
        this.home3D.name = "Home3D";
        HomeRobotManager.type = 2;
        this.otherPlayer = NGUITools.AddChild(base.gameObject, this.tempOtherPlayer);
        this.otherPlayer.name = "OtherPlayer";
        UnityEngine.Object.Destroy(this.tempHome3D);
        UnityEngine.Object.Destroy(this.tempOtherPlayer);
    }
}
