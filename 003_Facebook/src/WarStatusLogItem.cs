/*
 * Turns one comma-separated war log entry into coloured text. If field 1 is "0", the text is green
 * with one icon, otherwise yellow with another. Field 0 picks the localized template, which is
 * filled with every field.
 */
using System;
using UnityEngine;

public class WarStatusLogItem : MonoBehaviour
{
    public UILabel logLabel;
	public UISprite icon;

    public void SetLogText(string s)
    {
        string[] args = s.Split(new char[] { ',' });
		if (args[1] == "0")
        {
			logLabel.text = "[00ff00]";
			icon.spriteName="anim3";
			icon.SpritWH();
        }
        else
        {
			logLabel.text = "[fffc00]";
			icon.spriteName="point4.";
			icon.SpritWH();
        }
		logLabel.text += string.Format(Localization.Localize("UnionWarMessage" + args[0]), args);
    }
}
