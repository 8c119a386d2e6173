/*
 * Writes any object XmlSerializer can handle to cc.xml under Application.dataPath and reads it
 * back; Serialiaze creates or overwrites that file, and Deserialize needs the file to exist.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.IO;

public class MyTemp
{
	public void Serialiaze<T>(T t)//序列化
	{
		XmlSerializer xs=new XmlSerializer(typeof(T));
		Stream s=new FileStream (Application.dataPath + "/cc.xml",FileMode.Create,FileAccess.Write,FileShare.ReadWrite);
		xs.Serialize (s, t);
		s.Close ();
	}
	public T Deserialize<T>()//反序列化
	{
		XmlSerializer xs =new XmlSerializer(typeof(T));
		Stream s=new FileStream (Application.dataPath + "/cc.xml",FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
		T t = (T)xs.Deserialize (s);
		s.Close ();
		return t;
	}
}
