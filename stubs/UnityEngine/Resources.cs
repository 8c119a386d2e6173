// Stands in for UnityEngine.Resources (Unity engine). A prefab path reads the view file
// <UnityPlayer.ResourcesFolder>/<path>.txt: a line starting with "#" is a comment; "Type, Type" lists the root's components;
// "child/path: Type, Type" makes that child path carrying those components ("inactive" among them switches the
// object off, as a prefab's template child is; "disabled" switches off the scripts listed before it on its line, as a tween
// that waits for the code to play it); "child/path: field = target/path" (or "field = target/path" for the
// root) points a field of that object's components at another object of the view ("." is the root, nothing
// keeps the field null) or sets a number or string field to the text ("field#2 = ..." on the second component
// that has the field only; UnityPlayer.Link); "list/0: Type" is an entry of the list or array field "list" (UnityPlayer.Wire). The prefab is a template outside the
// scene, its game scripts wired once (UnityPlayer.Wire); Instantiate clones it into the scene. A path with no file gives a blank
// placeholder of the asked type (a blank GameObject for a prefab, an empty TextAsset, a blank Texture ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(UnityPlayer.ResourcesFolder, path + ".txt");
			bool prefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			string key = prefab ? path : path + "|" + type.FullName;
			Object found;
			if (!loaded.TryGetValue(key, out found))
			{
				if (prefab) found = Template(path, File.Exists(file) ? file : null, type);
				else if (type == typeof(TextAsset)) found = new TextAsset(File.Exists(file) ? File.ReadAllBytes(file) : new byte[0]);
				else found = (Object)(type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : RuntimeHelpers.GetUninitializedObject(type));
				found.name = Path.GetFileName(path);
				loaded[key] = found;
			}
			if (!prefab || type.IsInstanceOfType(found)) return found;
			Component c = ((GameObject)found).GetComponent(type);
			return c;
		}

		static GameObject Template(string path, string file, Type type)
		{
			UnityPlayer.building++;
			try
			{
				GameObject root = new GameObject(Path.GetFileName(path));
				if (file == null)
				{
					if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform)) root.AddComponent(type);
					return root;
				}
				List<(GameObject, string, string)> links = new List<(GameObject, string, string)>();
				foreach (string raw in File.ReadAllLines(file))
				{
					string line = raw.Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					Transform at = root.transform;
					int colon = line.IndexOf(':');
					if (colon >= 0)
					{
						foreach (string seg in line.Substring(0, colon).Trim().Split('/'))
						{
							Transform next = at.Find(seg);
							if (next == null) { next = new GameObject(seg).transform; next.SetParent(at, false); }
							at = next;
						}
						line = line.Substring(colon + 1);
					}
					string[] link = line.Split('=');
					if (link.Length == 2) { links.Add((at.gameObject, link[0].Trim(), link[1].Trim())); continue; }
					int had = at.gameObject.components.Count;
					foreach (string name in line.Split(','))
					{
						if (name.Trim().Length == 0) continue;
						if (name.Trim() == "inactive") { at.gameObject.SetActive(false); continue; }
						if (name.Trim() == "disabled") { foreach (Component c in at.gameObject.components.GetRange(had, at.gameObject.components.Count - had)) if (c is Behaviour) ((Behaviour)c).enabled = false; continue; }
						Type t = UnityPlayer.FindType(name.Trim());
						if (t == null) Debug.LogError("View " + path + ": no component type " + name.Trim());
						else if (t != typeof(Transform)) at.gameObject.AddComponent(t);
					}
				}
				foreach ((GameObject obj, string field, string target) in links)
					UnityPlayer.Link(obj, field, target, p => p == "." ? root : root.transform.Find(p).gameObject);
				List<GameObject> pool = new List<GameObject> { root };
				foreach (Transform t in root.transform.Tree())
					foreach (Component c in t.gameObject.components.ToArray()) UnityPlayer.Wire(c, pool, new HashSet<Type> { c.GetType() });
				return root;
			}
			finally { UnityPlayer.building--; }
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
	}
}
