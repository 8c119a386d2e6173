/*
 * Draws an hp bar sprite for each tracked Transform and keeps it on screen over its target. Add
 * creates an entry, SetHp sets its fill fraction, and DeleteAt destroys its sprite and hides it.
 * The id used by SetHp and DeleteAt is an index into mList. Update projects each shown entry from
 * Camera.main viewport space into UICamera.currentCamera world space.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows health bars as HUD sprites that follow their targets on screen.
/// </summary>
[AddComponentMenu("NGUI/Examples/HUD Sprite")]
[ExecuteInEditMode]
public class HUDHp : MonoBehaviour
{
	protected class Entry
	{
		public UISprite hp;
		public Transform position;
		public bool show;
		/// <summary>
		/// w is the full bar width in pixels and l the fill fraction; Update sets width to l*w, so
		/// l 0.5 with w 70 gives 35.
		/// </summary>
		public int w;
		public float l;
		public int offset;
	}
	
	public UIAtlas wordAtlas;
	int counter;
	
	List<Entry> mList = new List<Entry>();
	
	public bool isVisible { get { return mList.Count != 0; } }
	
	// Creates a new hp bar entry
	private Entry Create ()
	{
		Entry ent = new Entry ();
		ent.hp = NGUITools.AddWidget<UISprite> (gameObject);
		ent.hp.atlas = wordAtlas;
		// Add overwrites this counter-based sprite name with "xue1".
		ent.hp.spriteName = counter.ToString ();
		// Places the bar 200 below the next free depth under this object.
		ent.hp.depth = NGUITools.CalculateNextDepth (gameObject) - 200;
		ent.hp.cachedTransform.localScale = Vector3.one;
		mList.Add (ent);
		counter++;
		return ent;
	}

	public void SetHp (int id, float l)
	{
		mList[id].l = l;
	}
	
	public void DeleteAt (int id)
	{
		Delete (mList [id]);
	}
	
	private void Delete (Entry ent)
	{
		Destroy (ent.hp.gameObject);
		ent.show = false;
		// The show flag set to false makes Update skip the entry.
		ent.hp.transform.position = new Vector3 (0f, 100000f, 0f);
		NGUITools.SetActive (ent.hp.gameObject, false);
	}
	
	public void Add (Transform position, float scale)
	{
		if (!enabled) return;
		
		Entry ent = Create ();
		ent.position = position;
		ent.hp.spriteName = "xue1";
		ent.hp.color = Color.green;
		ent.hp.width = 0;
		ent.hp.height = 6;
		ent.w = 70;
		ent.l = 1f;
		ent.hp.cachedTransform.localScale = Vector3.one;
		ent.hp.cachedTransform.position = - Vector3.up * 100000f;
		// Update divides this by 100 as a world-space lift, so scale 1 raises the bar by 0.2
		// units.
		ent.offset = (int)(20 * scale);
		ent.show = true;
	}
	
	void OnEnable ()
	{
		for (int i = 0; i < mList.Count; ++i)
		{
			Entry ent = mList[i];
			if (ent.hp != null) ent.hp.enabled = true;
		}
	}
	
	void OnDisable ()
	{
		int i = mList.Count;
		while (i > 0) 
		{
			// Iterates backwards so RemoveAt does not shift entries still to be visited. Entries
			// whose sprite is gone are dropped.
			Entry ent = mList[--i];
			if (ent.hp != null) ent.hp.enabled = false;
			else mList.RemoveAt(i);
		}
	}
	
	/// <summary>
	/// Update all hp bars.
	/// </summary>
	
	void Update ()
	{
		if (Camera.main == null)
		{
			return;
		}
		
		float pd = Time.time;
		float offset = 0;
		int i = mList.Count;
		while (i > 0)
		{
			Entry ent = mList[--i];
			// When hidden by the global flag or during a super move, the bar is pushed 10000 units
			// down instead of being disabled.
			if (EffectManager.instance.hudHpShow == false || ent.show == false || GameState.isSupering)
			{
				offset = - 1000000f; 
			}
			else
			{
				offset = ent.offset;
			}

			if (!ent.show) 
			{
				continue;
			}
			ent.hp.width = (int)(ent.l * ent.w);
			Vector3 wvp = Camera.main.WorldToViewportPoint (ent.position.position);
			Vector3 newPosition = UICamera.currentCamera.ViewportToWorldPoint (wvp);
			ent.hp.cachedTransform.position = new Vector3 (0, offset / 100f, 0f) + newPosition;
		}
	}
}
