/*
 * Loads every colour entry once at construction, converts each to a Color and indexes it by id.
 * Duplicate ids in the file make loading throw, and getColorData throws for an unknown id.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorDataManage
{
	public int sameColorNum;
	public int length;
	public Dictionary<int,ColorData> colorMap = new Dictionary<int, ColorData>();
	public ColorDataManage ()
	{
		init ();
	}

	void init ()
	{
		List<ColorData> list = GallavexXmlTools.Deserialize<List<ColorData>> ("xml/color.xml");
		length = list.Count;
		for (int i = 0; i < list.Count; i++) {
			list[i].initColor();
			colorMap.Add (list [i].id, list [i]);
		}
	}

	public ColorData getColorData(int id){
		return colorMap[id];
	}
}
