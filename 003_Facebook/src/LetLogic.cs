/*
 * Runs GameTool.GC, then adds the let2D and let3D prefabs under the names that Let and Let3DManage
 * look up with GameObject.Find.
 */
using UnityEngine;

public class LetLogic : MonoBehaviour {
	GameObject let2D ;
	GameObject let3D ;	
	GameObject temp;	
	void Awake () {
		GameTool.GC();
		temp = Resources.Load("UI/prefab/let/let2D", typeof(GameObject)) as GameObject;
		let2D = NGUITools.AddChild(gameObject,temp);
		let2D.name = "let2D";
		temp = null;
		
		temp = Resources.Load("UI/prefab/let/let3D", typeof(GameObject)) as GameObject;
		let3D = NGUITools.AddChild(gameObject,temp);
		let3D.name = "let3D";
		temp = null;
	}
}
