using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The buff icons beside a fighter's life bar: one slot per buffer in order, its sprite named by
/// the buffer's icon id; slots past the last buffer are hidden.
/// </summary>
public class BuffIcons : MonoBehaviour
{
	public UISprite[] icons;

	public void CreatBufferIcons (List<Buffer> buffers)
	{
		for (int i = 0; i < icons.Length; i++) {
			if (i < buffers.Count) {
				icons [i].gameObject.SetActive (true);
				icons [i].spriteName = buffers [i].icon.ToString ();
			} else {
				icons [i].gameObject.SetActive (false);
			}
		}
	}
}
