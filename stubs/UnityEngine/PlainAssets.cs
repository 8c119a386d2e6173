// Stands in for Unity's loaded assets (Unity engine): AssetBundle and TextAsset.
// Plain: a downloaded asset bundle is blank art: a model asked for by name is a blank model of that name (one skinned
// mesh with its one material, as a part is), and it lists no assets; a text asset holds its text/bytes.
using System;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		// a template outside the scene, as a loaded prefab is; Instantiate copies it in
		public Object Load(string name, Type type)
		{
			UnityPlayer.building++;
			try { return new GameObject(name, typeof(SkinnedMeshRenderer)); }
			finally { UnityPlayer.building--; }
		}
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
