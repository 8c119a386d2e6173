/*
 * One colour entry from xml/color.xml. initColor scales its 0 to 255 channels into a Unity Color,
 * fully transparent for id 0 and opaque for every other id.
 */
using UnityEngine;
using System;
[Serializable]
public class ColorData
{
	public int id;
	public string name;
	public float red;
	public float green;
	public float blue;
	public Color color;
	
	public ColorData ()
	{
	}

	public void initColor(){
		if (id == 0) {
			color = new Color((float)red/255, (float)green/255, (float)blue/255, 0f);
		} else {
			color = new Color((float)red/255, (float)green/255, (float)blue/255, 1f);
		}
	}

}
