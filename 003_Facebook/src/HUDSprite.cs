/*
 * Shows floating atlas sprites above world transforms, scaling, fading and lifting each one over
 * time with three animation curves. Add takes an entry from a pool through Create, names its
 * sprite after the passed object's string, sizes it from the atlas, then sorts the list by when
 * movement starts. Update evaluates the curves each frame, returns expired entries to the pool
 * through Delete, and places the rest by projecting each target from the main camera into the UI
 * camera. The font fields, OnEnable and OnValidate only settle which font field is set; no other
 * member here reads them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 头上浮动文字
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("NGUI/Examples/HUD Sprite")]
public class HUDSprite : MonoBehaviour
{
	/// <summary>
	/// 单词的图集
	/// </summary>
	public UIAtlas wordAtlas;

	public int fontSize = 20; // font's initial size
	
	[HideInInspector][SerializeField] UIFont font;

    public UIFont bitmapFont;
	public Font trueTypeFont;
	public FontStyle fontStyle;
	public bool applyGradient;
	public Color gradientTop = Color.white;
	public Color gradienBottom = new Color(0.7f, 0.7f, 0.7f);
	public UILabel.Effect effect;
	public Color effectColor = Color.black;
	/// <summary>
	/// Offset reaches 40 at 3 seconds after movement starts; Update divides it by 100, so the lift
	/// is 0.4 world units.
	/// </summary>
	public AnimationCurve offsetCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 10f), new Keyframe(3f, 40f));
	/// <summary>
	/// Keyframe times also set how long an entry lives: with these defaults the longest curve ends
	/// at 3 seconds.
	/// </summary>
	public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe(1f, 1f), new Keyframe(3f, 0f));
	/// <summary>
	/// Scale is timed from creation rather than from movement start: it grows to 3 at 0.5 seconds,
	/// then settles at 1.
	/// </summary>
	public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 3f), new Keyframe(1f, 1f));
	
	/// <summary>
	/// mList holds the live entries and mUnused holds hidden entries waiting for reuse.
	/// </summary>
	List<Entry> mList = new List<Entry>();
	List<Entry> mUnused = new List<Entry>();
	int counter;
	bool mUseDynamicFont = false;
	
	/// <summary>
	/// Sorts by movementStart in ascending order, so entries that start moving later sit nearer the
	/// end of mList.
	/// </summary>
	static int Comparison (Entry a, Entry b)
	{
		if (a.movementStart < b.movementStart)
		{
			return -1;
		}
		if(a.movementStart > b.movementStart)
		{
			return 1;
		}
		return 0;
	}
	
	/// <summary>
	/// Whether there are some pending texts to show.
	/// </summary>

	public bool isVisible { get { return mList.Count > 0; } }

	/// <summary>
	/// Convenience property that returns the font in use.
	/// </summary>

	public Object ambigiousFont
	{
		get
		{
			if (trueTypeFont != null) return trueTypeFont;
			if (bitmapFont != null) return bitmapFont;
			return font;
		}
		set
		{
			if (value is Font)
			{
				trueTypeFont = value as Font;
				bitmapFont= null;
				font = null;
			}
			else if (value is UIFont)
			{
				bitmapFont = value as UIFont;
				trueTypeFont = null;
				font = null;
			}
		}
	}
	
	Entry Create ()
	{

		// A pooled entry gets its time, depth, active state and offset reset; Add then overwrites
		// stay, val and the sprite.
		if (mUnused.Count > 0)
		{
			Entry e = mUnused[mUnused.Count - 1];
			mUnused.RemoveAt(mUnused.Count - 1);
			e.time = Time.time;
			e.label.depth = NGUITools.CalculateNextDepth(gameObject) - 200;
			NGUITools.SetActive(e.label.gameObject, true);
			e.offset = 0f;
			mList.Add(e);
			return e;
		}
		
		Entry ent = new Entry();
		ent.time = Time.time;
		ent.label = NGUITools.AddWidget<UISprite>(gameObject);
		ent.label.atlas = wordAtlas;
		
		ent.label.spriteName= counter.ToString();
		ent.label.depth = NGUITools.CalculateNextDepth(gameObject) - 200;		

		// New entries start almost invisibly small until Update applies the scale curve.
		ent.label.cachedTransform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		mList.Add(ent);
		counter++;
		return ent;
	}
	
	void Delete (Entry ent)
	{
		mList.Remove(ent);
		mUnused.Add(ent);
		// Moves the label far out of view before deactivating it.
		ent.label.transform.position = new Vector3(0f, 100000f, 0f);
		NGUITools.SetActive(ent.label.gameObject, false);
	}
	
	protected class Entry
	{
		public float time;
		public float stay = 0;
		/// <summary>
		/// For example, an entry created at 10 s with a stay of 0.5 starts its offset and alpha
		/// curves at 10.5 s.
		/// </summary>
		public float movementStart { get { return time + stay; } }
		public float offset = 0f;
		public float val = 0f;
		public UISprite label;
		public Transform position;
	}
	

	
	/// <summary>
	/// Add the specified floating status message.
	/// </summary>
	public void Add (object obj, float stayDuration,Transform position)
	{
		if (!enabled)
		{
			return;
		}
		bool isNum = false;
		float value = 0;
		if (obj is float)
		{
			isNum = true;
			value = (float)obj;
		}else if (obj is int)
		{
			isNum = true;
			value = (int)obj;
		}
		
		Entry ent = Create();
		ent.stay = stayDuration;
		ent.label.alpha = 0f;
		ent.val = value;
		ent.position = position;
		// The atlas must hold a sprite named after the object's string; an int 25 looks up the
		// sprite "25".
		ent.label.spriteName = obj.ToString();
		ent.label.width = wordAtlas.GetSprite(obj.ToString()).width;
		ent.label.height = wordAtlas.GetSprite(obj.ToString()).height;

		
		// Re-sorting after every add keeps the stacking pass in Update in start order.
		mList.Sort(Comparison);
	}
	

	

	/// <summary>
	/// Legacy functionality support.
	/// </summary>

	void OnEnable ()
	{
		// Moves a value in the legacy font field into trueTypeFont or bitmapFont, then clears it.
		if (font != null)
		{
			if (font.isDynamic)
			{
				trueTypeFont = font.dynamicFont;
				mUseDynamicFont = true;
			}
			else if (bitmapFont == null)
			{
				bitmapFont = font;
				mUseDynamicFont = false;
			}

			font = null;
		}
	}

	/// <summary>
	/// Determine the type of font used by the label.
	/// </summary>

	void OnValidate()
	{
		Font tt = trueTypeFont;
		UIFont fnt = bitmapFont;
		bitmapFont = null;
		trueTypeFont = null;
		
		if (tt != null && (fnt == null || !mUseDynamicFont))
		{
			bitmapFont = null;
			trueTypeFont = tt;
			mUseDynamicFont = true;
		}
		else if (fnt != null)
		{
			if (fnt.isDynamic)
			{
				trueTypeFont = fnt.dynamicFont;
				fontSize = fnt.defaultSize;
				mUseDynamicFont = true;
			}
			else
			{
				bitmapFont = fnt;
				mUseDynamicFont = false;
			}
		}
		else
		{
			trueTypeFont = tt;
			mUseDynamicFont = true;
		}
	}
	
	
	void OnDisable ()
	{
		// Walks backwards so that RemoveAt does not skip the next entry; labels are only disabled,
		// not returned to the pool.
		for (int i = mList.Count; i > 0;)
		{
			Entry ent = mList[--i];

			if (ent.label != null) ent.label.enabled = false;
			else mList.RemoveAt(i);
		}
	}

	/// <summary>
	/// Update the floating text.
	/// </summary>

	void Update ()
	{
		float time = Time.time;
		Keyframe[] offsetKfs = offsetCurve.keys;
		Keyframe[] alphaKfs = alphaCurve.keys;
		Keyframe[] scaleKfs = scaleCurve.keys;
		// Each curve's length is its last keyframe time; with the defaults maxDuration is 3.
		float offsetDuration = offsetKfs[offsetKfs.Length-1].time;
		float alphaDuration = alphaKfs[alphaKfs.Length-1].time;
		float scaleDuration = scaleKfs[scaleKfs.Length-1].time;
		float maxDuration = Mathf.Max(scaleDuration, Mathf.Max(offsetDuration, alphaDuration));
		
		// Update the positions
		for (int i = mList.Count; i > 0; )
		{
			Entry ent = mList[--i];
			// Lifetime is negative while the entry is still in its stay period, so with the
			// default curve the offset stays 0 until movement starts.
			float lifetime = time - ent.movementStart;
			ent.offset = offsetCurve.Evaluate(lifetime);
			ent.label.alpha = alphaCurve.Evaluate(lifetime);
			float scale = scaleCurve.Evaluate(time-ent.time);
			
			if(scale < 0.001f)
				scale = 0.001f;
			ent.label.cachedTransform.localScale = new Vector3(scale, scale, scale);
			
			// Expiry uses lifetime from movement start, so an entry stays on screen for its stay
			// time plus maxDuration.
			if (lifetime > maxDuration)
			{
				Delete(ent);
			}else
			{
				ent.label.enabled = true;
			}
		}


		// Running maximum from the end of the list: each entry is raised to at least the offset of
		// every entry after it, so an earlier message never sits below a later one.
		float offsetMax = 0f;
		
		for(int i= mList.Count; i > 0; )
		{
			Entry ent = mList[--i];
			offsetMax = Mathf.Max(offsetMax, ent.offset);
			// Maps the target from main-camera viewport space into UI-camera world space, so the
			// sprite follows the target on screen.
			Vector3 tempVec = Camera.main.WorldToViewportPoint(ent.position.position);
			Vector3 tempVec2 = UICamera.currentCamera.ViewportToWorldPoint(tempVec);
			ent.label.cachedTransform.position = new Vector3(0f, offsetMax / 100f, 0f) + tempVec2;
		}
	}
}
