/*
 * Loads or saves a single object of type T as XML at a given path, either on the calling thread or
 * on a background thread. Instances come from getLoader or getSaver, which fix the mode; every
 * load or save method logs and returns at once if called in the other mode. Results are reported
 * through IsLoaded, IsSaved and Data, which a caller polls after an async call; a caught exception
 * is logged and the flag is set false.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System;
using System.Text;
using System.Threading;




public class XMLTools<T> :MonoBehaviour
{
	public enum Type
	{
		LOAD,
		SAVE,
	}
	Type type;
	
	T data;
	
	Thread ttt;
	string file;
	
	bool loaded = false;
	bool saved = false;
	
	public float process = 0;
	
	public bool IsLoaded
	{
		get
		{
			return loaded;
		}
	}
	
	public bool IsSaved
	{
		get
		{
			return saved;
		}
	}
	
	public T Data
	{
		get{return data;}
	}
	
	public static XMLTools<T> getLoader(string file)
	{
		XMLTools<T> x = new XMLTools<T>();
		
		x.file = file;
		x.type = XMLTools<T>.Type.LOAD;
		return x;
	}
	
	public static XMLTools<T> getSaver(T data,string file)
	{
		XMLTools<T> x = new XMLTools<T>();
		x.data = data;
		x.file = file;
		x.type = XMLTools<T>.Type.SAVE;
		
		return x;
	}
	
	public void LoadAsyncUTF8()
	{
		if(type != XMLTools<T>.Type.LOAD)
		{
			Debug.Log("this is not a loader");
			return;
		}
		
		// The worker thread writes data and loaded, so read Data only after IsLoaded turns true.
		ttt = new Thread(LoadUTF8);
		ttt.Start();
	}
	
	public void LoadUTF8()
	{
		if(type != XMLTools<T>.Type.LOAD)
		{
			Debug.Log("this is not a loader");
			return;
		}
		
		try
		{
            StreamReader sr = File.OpenText(file);
			
			if(sr == null)
			{
				loaded = false;
				return;
			}
			// Only the first line is read, so the whole XML document must sit on that one line.
			string aaa = sr.ReadLine();
			data = default(T);
			data = DeserializeObjectUTF8(aaa);
			sr.Close();
			loaded = true;
		}
		catch(Exception e)
		{
			Debug.Log(e);
			loaded = false;
		}
	}
	

	
	public void SaveAsyncUTF8()
	{
		if(type != Type.SAVE)
		{
			Debug.Log("this is not a saver");
			return;
		}
		
		ttt = new Thread(SaveUTF8);
		ttt.Start();
	}
	
	public void SaveUTF8()
	{
		if(type != Type.SAVE)
		{
			Debug.Log("this is not a saver");
			return;
		}
		
		try
		{
			FileInfo t = new FileInfo(file);
			if(t.Exists)
			{
				File.Delete(file); 
			}
			StreamWriter sw = t.CreateText();

			
			string res = SerializeObjectUTF8(data);
			sw.WriteLine(res);
			sw.Close();
			saved = true;
		}
		catch(Exception e)
		{
			Debug.Log(e);
			saved = false;
		}
	}
	
	string UTF8ByteArrayToString(byte[] characters)
	{
	       return string.Empty;
	}
	
	byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
	
	string SerializeObjectUTF8(object pObject)
	{
	        return string.Empty;
	}
	
	T DeserializeObjectUTF8(string pXmlizedString)
	{
		XmlSerializer xs = new XmlSerializer(typeof(T));
		// The string is converted back to UTF-8 bytes so that XmlSerializer can read it from a
		// stream.
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		return (T)xs.Deserialize(memoryStream);
	}
	
	public void SaveAsync(T data)
	{
		if(type != Type.SAVE)
		{
			Debug.Log("this is not a saver");
			return;
		}
		
		// data is replaced before the thread starts, so the worker writes this argument rather
		// than the object given to getSaver.
		this.data = data;
		ttt = new Thread(Save);
		ttt.Start();
	}
	
	public void Save()
	{
		if(type != Type.SAVE)
		{
			Debug.Log("this is not a saver");
			return;
		}
		
		try
		{
			Serialiaze(data);
			saved = true;
		}
		catch(Exception e)
		{
			Debug.Log(e);
			saved = false;
		}
	}
	
	public void Serialiaze(T data)//序列化
	{
		XmlSerializer xs=new XmlSerializer(typeof(T));
		// FileMode.Create truncates an existing file, so each save fully replaces it.
		Stream s = new FileStream(file,FileMode.Create,FileAccess.Write,FileShare.ReadWrite);
			
		xs.Serialize (s, data);
		
		s.Close();
	}
	
	public void LoadAsync()
	{
		if(type != Type.LOAD)
		{
			Debug.Log("this is not a loader");
			return;
		}
		
		ttt = new Thread(Load);
		ttt.Start();
	}
	
	public void Load()
	{
		if(type != Type.LOAD)
		{
			Debug.Log("this is not a loader");
			return;
		}
		
		try
		{
			data = Deserialize();
			loaded = true;
		}
		catch(Exception e)
		{
			Debug.Log(e);
			loaded = false;
		}
		
	}
	
	public T Deserialize()//反序列化
	{
		XmlSerializer xs =new XmlSerializer(typeof(T));
		// FileMode.Open throws when the file is missing; Load catches the exception and sets
		// loaded to false.
		Stream s=new FileStream (file,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
		T t = (T)xs.Deserialize (s);
		s.Close ();
		return t;
	}
	
	public void OnApplicationQuit()
	{
		// Stops a background load or save that is still running when the application quits.
		if(ttt != null)
			ttt.Abort();
	}
}
