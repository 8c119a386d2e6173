// Stands in for UnityEngine.Object (Unity engine): the base of engine objects; name, "destroyed equals null",
// Instantiate (clones the object tree), Destroy at frame end, DontDestroyOnLoad, FindObjectsOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public string name
		{
			get { Component c = this as Component; return c != null && c.gameObject is object ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if (c != null && c.gameObject is object) c.gameObject.name = value; else objectName = value; }
		}

		/// <summary>
		/// The identity hash code of the runtime, which two live objects may share, unlike Unity's
		/// instance IDs, which are unique among loaded objects.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object other) { return (other == null || other is Object) && (Object)other == this; }
		public override int GetHashCode() { return GetInstanceID(); }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public static bool operator ==(Object x, Object y)
		{
			if ((object)x == null || (object)y == null) return IsNull(x) && IsNull(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static T Instantiate<T>(T original) where T : Object { return (T)UnityPlayer.Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)UnityPlayer.Clone(original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) UnityPlayer.DestroyLater(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) UnityPlayer.DestroyNow(obj); }
		/// <summary>
		/// The flag is ignored here and the object goes as with one argument; Unity refuses to
		/// destroy an asset unless the flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			if (type.IsAssignableFrom(typeof(GameObject))) foreach (GameObject go in UnityPlayer.SceneObjects(false)) list.Add(go);
			foreach (Component c in UnityPlayer.SceneComponents(false)) if (type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
	}
}
