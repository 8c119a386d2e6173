// Stands in for the FingerGestures input library: the two message argument types the game's handlers take.
// Nothing here sends those messages.
using UnityEngine;

public class DragGesture
{
	public Vector2 Position;
}

public class FingerDownEvent
{
}
