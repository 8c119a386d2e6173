// Stands in for NGUI (UI library): UIAtlas with its sprite list, and UIFont. The art itself is not here: a sprite
// asked for by name is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
	public string name;
	public int width, height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData sp in spriteList) if (sp.name == name) return sp;
		spriteList.Add(new UISpriteData { name = name });
		return spriteList[spriteList.Count - 1];
	}
}

public class UIFont : MonoBehaviour
{
	public Font dynamicFont;
	public int defaultSize;
	public bool isDynamic { get { return dynamicFont != null; } }
}
