/*
 * XML load and save helpers built on XmlSerializer. Serialiaze writes a file under the application
 * data path. Deserialize reads from a file under GameSetting.FileBaseURL + "Xmls/" when local XML
 * is on. Otherwise it reads byte arrays that must already be loaded into the static asset
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;
public class GallavexXmlTools
{
	public static Dictionary<string,byte[]> asset = new Dictionary<string, byte[]>();
    public static void Serialiaze<T>(T t,string str)
    {
        XmlSerializer xs = new XmlSerializer(typeof(T));
        Stream fs = new FileStream(Application.dataPath + str,FileMode.Create,FileAccess.Write,FileShare.ReadWrite);
        Debug.LogError(Application.dataPath + str);
        xs.Serialize(fs,t);
        fs.Close();
    }
    public static T Deserialize<T>(string str)
    {
        XmlSerializer xs = new XmlSerializer(typeof(T));
    	Stream fs;
		if(GameSetting.LocalXml)
		{
	        fs = new FileStream(GameSetting.FileBaseURL+"Xmls/"+str,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
	        T t = (T)xs.Deserialize(fs);
			fs.Close();
			return t;
		}
		else
		{
			// The asset key is the name without folder or extension: "xml/teacher.xml" becomes
			// "teacher.xml", then "teacher". That key must already be in asset, or the lookup
			// throws.
			string name = str.Substring(str.IndexOf('/') + 1);
			name = name.Substring(0,name.IndexOf(".xml"));
			fs = new MemoryStream(asset[name]);
			T t = (T)xs.Deserialize(fs);
			fs.Close();
			return t;
		}
    }
}
