/*
 * Plain holder of parallel lists of parts, atlases, icon names, levels and counts, plus an
 * isIconCont flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class IconDate
{
	public bool isIconCont;

	public List<Parts> PartsList = new List<Parts>();

	public List<UIAtlas> iconAtlasList = new List<UIAtlas>();

	public List<string> iconNameList = new List<string>();

	public List<string> levelList = new List<string>();

	public List<string> numList = new List<string>();
}
