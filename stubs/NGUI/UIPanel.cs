// Stands in for NGUI (UI library): UIPanel (clipRange), UIDraggablePanel, UIDragPanelContents, SpringPanel.
// Clipping and dragging are drawing/input work and are not done.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UIDraggablePanel : MonoBehaviour
{
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

public class UIDragPanelContents : MonoBehaviour { }

public class SpringPanel : MonoBehaviour { }
