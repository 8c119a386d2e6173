// Stands in for Unity's loaded assets (Unity engine): AssetBundle and TextAsset.
// Plain: a downloaded asset bundle is blank (it holds no assets); a text asset holds its text/bytes.
using System;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		// A blank bundle holds nothing: no asset of any name, no assets of any type.
		public Object Load(string name, Type type) { return null; }
		public Object[] LoadAll(Type type) { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }

		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
	}
}
