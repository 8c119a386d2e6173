// Stands in for NGUI (UI library): UIWidget and the widgets the game uses (UISprite, UILabel, UITexture).
// Widgets hold their values; drawing them is not done.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color tint = Color.white;
	int order, wide, high;

	public Color color { get { return tint; } set { tint = value; } }
	public float alpha { get { return tint.a; } set { tint.a = value; } }
	public int depth { get { return order; } set { order = value; } }
	public int width { get { return wide; } set { wide = value; } }
	public int height { get { return high; } set { high = value; } }
	public Transform cachedTransform { get { return transform; } }
}

public class UISprite : UIWidget
{
	public enum FillDirection { Horizontal, Radial360 }

	public UIAtlas atlas;
	public string spriteName = "";
	public FillDirection fillDirection;
	public bool invert;
	float filled = 1f;

	public float fillAmount { get { return filled; } set { filled = Mathf.Clamp01(value); } }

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

	string shown = "";
	public int fontSize = 16;
	public Color effectColor;

	public string text { get { return shown; } set { shown = value ?? ""; } }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
