using UnityEngine;

/// <summary>
/// On a slot of the hire turntable: a sideways swipe over the slot turns the turntable one slot
/// (Let3DManage.leftDrag / rightDrag) and letting go ends the turn (dragEnd). Switched off on the
/// chosen slot.
/// </summary>
public class DragCheck : MonoBehaviour
{
	/// <summary>Swipe length, in pixels, before the turntable turns.</summary>
	public float range = 30f;

	private float x;
	private bool mPressed;
	private bool turned;

	void OnPress (bool isPressed)
	{
		if (!enabled) {
			return;
		}
		if (isPressed) {
			x = 0f;
			mPressed = true;
			turned = false;
		} else {
			mPressed = false;
			Let3DManage manage = NGUITools.FindInParents<Let3DManage> (gameObject);
			if (turned && manage != null) {
				manage.dragEnd ();
			}
		}
	}

	void OnDrag (Vector2 delta)
	{
		if (!enabled || !mPressed || turned) {
			return;
		}
		x += delta.x;
		if (Mathf.Abs (x) > range) {
			Let3DManage manage = NGUITools.FindInParents<Let3DManage> (gameObject);
			if (manage == null) {
				return;
			}
			// One turn per swipe.
			turned = true;
			if (x < 0) {
				manage.leftDrag ();
			} else {
				manage.rightDrag ();
			}
		}
	}
}
