// Stands in for NGUI (UI library): UIWidget and the widgets the game uses (UISprite, UILabel, UITexture).
// Widgets hold their values; drawing them is not done.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	int mDepth, mWidth = 100, mHeight = 100;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public int width { get { return mWidth; } set { mWidth = value; } }
	public int height { get { return mHeight; } set { mHeight = value; } }
	public Transform cachedTransform { get { return transform; } }
}

public class UISprite : UIWidget
{
	public enum FillDirection { Horizontal, Radial360 }

	public UIAtlas atlas;
	public string spriteName;
	public FillDirection fillDirection = FillDirection.Radial360;
	public bool invert;
	float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }

	// The game's own addition: sizes the sprite to its picture in the atlas (called after the atlas or sprite name changes).
	public void SpritWH()
	{
		UISpriteData sp = atlas != null ? atlas.GetSprite(spriteName) : null;
		if (sp == null) return;
		width = sp.width;
		height = sp.height;
	}
}

public class UILabel : UIWidget
{
	public enum Effect { }

	string mText = "";
	public int fontSize = 16;
	public Color effectColor = Color.black;

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
