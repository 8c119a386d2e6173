/*
 * Adds the Egg_BG background prefab under bj at start, and openTx replays the tx effect by closing
 * then reopening it.
 */
using UnityEngine;

public class Egg3D : MonoBehaviour {
	public GameObject bj;
	public GameObject tx;
	// Use this for initialization
	void Start () {
		GameObject temp=Resources.Load("UIBJ/WarEnd/Prefabs/Egg_BG", typeof(GameObject))as GameObject;
		NGUITools.AddChildNoRoration(bj, temp);
		temp=null;
	}

	public void openTx()
	{
		UITool.CloseUI(tx);
		UITool.OpenUI(tx);
	}
}
