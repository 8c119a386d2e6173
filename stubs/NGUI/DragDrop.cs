// Stands in for NGUI's example scripts DragDropRoot (where dragged items go while dragged) and DragDropContainer (a drop target).
using UnityEngine;

public class DragDropRoot : MonoBehaviour
{
	static public Transform root;

	void Awake () { root = transform; }
}

public class DragDropContainer : MonoBehaviour { }
