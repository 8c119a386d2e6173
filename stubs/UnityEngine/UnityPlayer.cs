// Stands in for the Unity player (the engine's native loop): the scene table and scene loading with the inspector
// wiring of the game's scripts, the frame (posted actions, Time, Start, Update, coroutines, invokes, LateUpdate,
// end-of-frame destroys), life-cycle calls by reflection, SendMessage delivery, Instantiate's tree copy, and the
// hooks the start uses (FindPath, Describe). Everything runs on the loop thread; only Post may be called from
// other threads.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	// an object of a registered scene: its name ("Root/Child" puts it under a root listed before it; a name listed
	// again adds to that object), the components it carries, whether it starts inactive or with its scripts off, its
	// tag, and links: a field of its components set to another object of the scene (field → path) or to a value
	// (UnityPlayer.Link)
	public sealed class SceneObject
	{
		public readonly string Name;
		public readonly Type[] Components;
		public bool Disabled { get; set; }
		public bool Inactive { get; set; }
		public string Tag { get; set; }
		public Dictionary<string, string> Links { get; } = new Dictionary<string, string>();
		public Dictionary<string, string> Values { get { return Links; } }

		public SceneObject(string name, params Type[] components) { Name = name; Components = components; }
	}

	public static class UnityPlayer
	{
		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due, rate;
		}

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Stopwatch watch = Stopwatch.StartNew();
		static readonly Dictionary<string, SceneObject[]> scenes = new Dictionary<string, SceneObject[]>();
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
		static readonly List<AsyncOperation> loadOps = new List<AsyncOperation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly ConditionalWeakTable<Component, HashSet<string>> keptNull = new ConditionalWeakTable<Component, HashSet<string>>();
		static bool inFrame;
		static string pendingScene;
		static int yieldCounter;
		static double frameStart;
		internal static int building;   // > 0 while templates or clones are put together: no scene, no life cycle

		public static bool RealTime { get; set; } = true;
		public static string CurrentScene { get; private set; } = "";
		public static string ResourcesFolder { get; set; } = "Resources";
		public static bool HasQuit { get; internal set; }

		internal static double Seconds() { return watch.Elapsed.TotalSeconds; }

		public static void RegisterScene(string scene, params SceneObject[] roots)
		{
			scenes[scene] = roots;
		}

		public static void Post(Action a) { posted.Enqueue(a); }

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

		// ---- scenes ----

		public static void LoadScene(string scene) { LoadScene(scene, null); }

		internal static void LoadScene(string scene, AsyncOperation op)
		{
			if (!scenes.ContainsKey(scene))
			{
				Debug.LogError("No scene named " + scene + " is registered; it is not loaded.");
				return;
			}
			if (op != null) loadOps.Add(op);
			if (inFrame) pendingScene = scene; else DoLoad(scene);
		}

		static void DoLoad(string scene)
		{
			foreach (GameObject go in roots.ToArray()) if (!go.keepOnLoad) DestroyNow(go);
			CurrentScene = scene;
			List<GameObject> made = new List<GameObject>();
			building++;
			try
			{
				foreach (SceneObject so in scenes[scene])
				{
					int cut = so.Name.LastIndexOf('/');
					// a path listed again adds its components to the object made before (Disabled switches off those only)
					GameObject go = FindIn(made, so.Name);
					bool again = go != null;
					int had = again ? go.components.Count : 0;
					if (again) foreach (Type t in so.Components) go.AddComponent(t);
					else go = new GameObject(so.Name.Substring(cut + 1), so.Components);
					if (so.Disabled) foreach (Component c in go.components.GetRange(had, go.components.Count - had)) if (c is Behaviour) ((Behaviour)c).enabled = false;
					if (so.Tag != null) go.tag = so.Tag;
					if (so.Inactive) go.SetActive(false);
					if (again) continue;
					if (cut < 0) made.Add(go);
					else go.transform.SetParent(FindIn(made, so.Name.Substring(0, cut)).transform, false);
				}
				foreach (SceneObject so in scenes[scene])
					foreach (KeyValuePair<string, string> link in so.Links) Link(FindIn(made, so.Name), link.Key, link.Value, path => FindIn(made, path));
				foreach (GameObject go in made)
					foreach (Transform t in new List<Transform>(go.transform.Tree()))
						foreach (Component c in t.gameObject.components.ToArray()) Wire(c, made, new HashSet<Type> { c.GetType() });
			}
			finally { building--; }
			foreach (GameObject go in made) { EnterScene(go); roots.Add(go); }
			foreach (GameObject go in made) Refresh(go);
			foreach (AsyncOperation op in loadOps) op.done = true;
			loadOps.Clear();
		}

		// a field of obj's components set from text: an object field to the object at that path (the GameObject, its
		// Transform or its component of the field's type; no text keeps the field null, left out of the wiring), a list
		// field to the objects at several paths (separated by commas), any other field to the text as the field's type
		// (a number, bool, enum name or string); "field#n" sets it on the n-th of the components that have the field only
		internal static void Link(GameObject obj, string field, string text, Func<string, GameObject> find)
		{
			int hash = field.IndexOf('#'), only = hash < 0 ? 0 : int.Parse(field.Substring(hash + 1)), n = 0;
			if (hash >= 0) field = field.Substring(0, hash);
			foreach (Component c in obj.components)
			{
				FieldInfo f = null;
				for (Type t = c.GetType(); t != null && f == null; t = t.BaseType) f = t.GetField(field, All);
				if (f == null || (only > 0 && ++n != only)) continue;
				Type ft = f.FieldType;
				if (typeof(Object).IsAssignableFrom(ft) && string.IsNullOrEmpty(text)) { f.SetValue(c, null); keptNull.GetOrCreateValue(c).Add(field); }
				else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, ft == typeof(GameObject) ? find(text) : find(text).GetComponent(ft));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
				{
					// a list of objects: their paths, separated by commas
					IList entries = (IList)Activator.CreateInstance(ft);
					Type et = ft.GetGenericArguments()[0];
					foreach (string path in text.Split(',')) entries.Add(et == typeof(GameObject) ? find(path.Trim()) : find(path.Trim()).GetComponent(et));
					f.SetValue(c, entries);
				}
				else f.SetValue(c, ft.IsEnum ? Enum.Parse(ft, text) : Convert.ChangeType(text, ft, System.Globalization.CultureInfo.InvariantCulture));
			}
		}

		// inspector wiring of the game's scripts (the game assembly's types; the UI library's and the other stand-ins'
		// fields are left as they are): null serialized fields of GameObject/component type point at the child named
		// after the field, or a carrier in the pool (not for a game script's UI widgets), or get a blank child named
		// after the field; arrays and lists get their entries (below); strings ""
		internal static void Wire(Component c, List<GameObject> pool, HashSet<Type> wiring)
		{
			if (c.GetType().Assembly.GetName().Name != "Facebook") return;
			foreach (FieldInfo f in Fields(c.GetType(), false))
			{
				Type ft = f.FieldType;
				bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
				if (ft.IsArray || list) { f.SetValue(c, Entries(c, f.Name, ft, (IList)f.GetValue(c), pool, wiring)); continue; }
				HashSet<string> kept;
				// Unity leaves an unassigned object field null; here such a field instead gets a
				// component found by name or in the pool, or a blank child.
				if (f.GetValue(c) is object || (keptNull.TryGetValue(c, out kept) && kept.Contains(f.Name))) continue;
				if (ft == typeof(string)) f.SetValue(c, "");
				else if (ft == typeof(GameObject)) f.SetValue(c, Blank(c, f.Name).gameObject);
				else if (ft == typeof(Transform)) f.SetValue(c, Blank(c, f.Name));
				else if (typeof(Component).IsAssignableFrom(ft))
				{
					Transform named = c.transform.Find(f.Name);
					Component found = named != null ? named.gameObject.GetComponent(ft) : null;
					// a game script's widget, tween or panel (the UI library's types) is its own, not another one of the scene's
					if (found == null && (ft.Assembly == c.GetType().Assembly || ft.Assembly.GetName().Name != "NGUI")) foreach (GameObject go in pool)
						foreach (Transform t in go.transform.Tree())
							foreach (Component k in t.gameObject.components) if (found == null && k != c && ft.IsInstanceOfType(k)) found = k;
					if (found == null && !ft.IsAbstract && !wiring.Contains(ft))
					{
						found = Blank(c, f.Name).gameObject.AddComponent(ft);
						if (found != null) { wiring.Add(ft); Wire(found, pool, wiring); wiring.Remove(ft); }
					}
					f.SetValue(c, found);
				}
			}
		}

		// A list or array of objects gets as entries the children of the child named after the field ("list/0",
		// "list/1" ...), each as the element type (a blank one of that type added when the child lacks it; a blank
		// asset, e.g. a Material, for an asset type); a
		// code-sized array's empty slots point at those children the same way, made blank when missing.
		static IList Entries(Component c, string name, Type ft, IList given, List<GameObject> pool, HashSet<Type> wiring)
		{
			Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
			if (!typeof(Object).IsAssignableFrom(et)) return given ?? (IList)Activator.CreateInstance(ft, ft.IsArray ? new object[] { 0 } : null);
			if (ft.IsArray && given != null && given.Count > 0)
			{
				for (int i = 0; i < given.Count; i++)
					if (given[i] == null) given[i] = Entry(Blank(Blank(c.transform, name), i.ToString()), et, pool, wiring);
				return given;
			}
			Transform holder = c.transform.Find(name);
			List<object> found = new List<object>();
			if (holder != null) foreach (Transform t in holder.children.ToArray()) found.Add(Entry(t, et, pool, wiring));
			IList entries = given != null && !ft.IsArray ? given : (IList)Activator.CreateInstance(ft, ft.IsArray ? new object[] { found.Count } : null);
			for (int i = 0; i < found.Count; i++)
				if (ft.IsArray) entries[i] = found[i]; else entries.Add(found[i]);
			return entries;
		}

		static object Entry(Transform t, Type et, List<GameObject> pool, HashSet<Type> wiring)
		{
			if (et == typeof(GameObject)) return t.gameObject;
			if (et == typeof(Transform)) return t;
			if (!typeof(Component).IsAssignableFrom(et)) return et.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(et) : RuntimeHelpers.GetUninitializedObject(et);
			Component k = t.gameObject.GetComponent(et);
			if (k == null && !et.IsAbstract && !wiring.Contains(et))
			{
				k = t.gameObject.AddComponent(et);
				if (k != null) { wiring.Add(et); Wire(k, pool, wiring); wiring.Remove(et); }
			}
			return k;
		}

		static Transform Blank(Component c, string name) { return Blank(c.transform, name); }

		// a child named after the field (from a view file) is used before a blank one is made
		static Transform Blank(Transform parent, string name)
		{
			Transform named = parent.Find(name);
			if (named != null) return named;
			GameObject go = new GameObject(name);
			go.transform.SetParent(parent, false);
			return go.transform;
		}

		static void EnterScene(GameObject go) { foreach (Transform t in go.transform.Tree()) t.gameObject.inScene = true; }

		// ---- the frame ----

		public static void Frame()
		{
			double now = Seconds();
			if (RealTime)
			{
				// A targetFrameRate of zero or less paces frames at 30 per second here; Unity
				// takes it as the platform default, which on desktop runs without a cap.
				double wait = frameStart + 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30) - now;
				if (wait > 0 && Time.frameCount > 0) { Thread.Sleep(TimeSpan.FromSeconds(wait)); now = Seconds(); }
			}
			frameStart = now;
			inFrame = true;
			try
			{
				Action a;
				while (posted.TryDequeue(out a)) Guard(a);
				float dt = RealTime ? (float)Math.Min(now - Time.clockMark, 1.0 / 3.0) : 1f / 30f;
				Time.clock += RealTime ? now - Time.clockMark : 1.0 / 30.0;
				Time.clockMark = now;
				Time.unscaledDeltaTime = dt;
				Time.deltaTime = dt * Time.timeScale;
				Time.time += Time.deltaTime;
				Time.frameCount++;
				RunStarts();
				Each("Update");
				Resume(false);
				RunInvokes();
				Each("LateUpdate");
				Resume(true);
				foreach (KeyValuePair<Object, float> d in doomed.ToArray())
					if (Time.time >= d.Value) { doomed.Remove(d); DestroyNow(d.Key); }
			}
			finally { inFrame = false; }
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; DoLoad(s); }
		}

		static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
		}

		static void RunStarts()
		{
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour mb in behaviours.ToArray())
					if (!mb.started && mb.onEnabled && !mb.destroyed) { mb.started = true; again = true; Call(mb, "Start"); }
			}
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.onEnabled && !mb.destroyed) Call(mb, method);
			behaviours.RemoveAll(mb => mb.destroyed);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invocations.ToArray())
			{
				if (inv.owner.destroyed || !inv.owner.invokes.Contains(inv)) { invocations.Remove(inv); continue; }
				if (Time.time < inv.due) continue;
				if (inv.rate < 0) { invocations.Remove(inv); inv.owner.invokes.Remove(inv); }
				else inv.due += Math.Max(inv.rate, 0.0001f);
				MethodInfo m = Method(inv.owner.GetType(), inv.method, 0);
				if (m == null) Debug.LogError("Invoke: " + inv.owner.GetType().Name + " has no method " + inv.method + " without parameters.");
				else Guard(() => m.Invoke(inv.owner, null));
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			Invocation inv = new Invocation { owner = mb, method = method, due = Time.time + time, rate = rate };
			mb.invokes.Add(inv);
			invocations.Add(inv);
		}

		// ---- life cycle ----

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = Method(mb.GetType(), method, 0);
			if (m == null) return;
			try
			{
				IEnumerator routine = m.Invoke(mb, null) as IEnumerator;
				// Any life-cycle method that returns an IEnumerator starts a coroutine here,
				// Update and Awake included; Unity runs Start this way but reports an error for
				// Update or Awake written as a coroutine.
				if (routine != null) StartRoutine(mb, routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
		}

		internal static void Created(GameObject go)
		{
			if (building > 0) return;
			go.inScene = true;
			roots.Add(go);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
			{
				Debug.LogError("AddComponent: " + type + " is not a component that can be added.");
				return null;
			}
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.required != null && go.GetComponent(r.required) == null) AddComponent(go, r.required);
			// the component knows its GameObject before its constructor (field initialisers) runs, as in Unity
			Component c = (Component)RuntimeHelpers.GetUninitializedObject(type);
			c.owner = go;
			go.components.Add(c);
			ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try { if (ctor != null) ctor.Invoke(c, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			return c;
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Transform t in go.transform.Tree())
				foreach (Component c in t.gameObject.components.ToArray()) if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
		}

		// Awake once the object is active in the scene; OnEnable/OnDisable as enabled && active changes
		internal static void Refresh(MonoBehaviour mb)
		{
			if (building > 0 || mb.destroyed || mb.owner == null || !mb.owner.inScene) return;
			bool active = mb.owner.activeInHierarchy;
			if (active && !mb.awoken) { mb.awoken = true; behaviours.Add(mb); Call(mb, "Awake"); }
			if (mb.destroyed) return;
			active = mb.owner.activeInHierarchy;
			bool on = active && mb.enabled;
			if (on && !mb.onEnabled) { mb.onEnabled = true; Call(mb, "OnEnable"); }
			else if (!on && mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
			if (!active) mb.StopAllCoroutines();
		}

		internal static void Reparented(Transform t)
		{
			GameObject go = t.gameObject;
			if (go == null) return;
			if (go.inScene && t.parent == null) { if (!roots.Contains(go)) roots.Add(go); }
			else roots.Remove(go);
			Refresh(go);
		}

		internal static void DestroyLater(Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<Transform> tree = new List<Transform>(go.transform.Tree());
				foreach (Transform t in tree) foreach (Component c in t.gameObject.components.ToArray()) Retire(c);
				foreach (Transform t in tree) { t.gameObject.destroyed = true; roots.Remove(t.gameObject); }
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				return;
			}
			if (obj is Transform) { Debug.LogError("Destroy: a Transform goes only with its object."); return; }
			Component comp = obj as Component;
			if (comp != null) { Retire(comp); if (comp.owner != null) comp.owner.components.Remove(comp); return; }
			obj.destroyed = true;
		}

		static void Retire(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.onEnabled) { mb.onEnabled = false; Call(mb, "OnDisable"); }
				if (mb.awoken) Call(mb, "OnDestroy");
				mb.StopAllCoroutines();
				mb.invokes.Clear();
			}
			c.destroyed = true;
		}

		internal static void Quit()
		{
			// Quitting calls only OnApplicationQuit here; in Unity, OnDisable and OnDestroy follow
			// as the scene is torn down.
			foreach (MonoBehaviour mb in behaviours.ToArray()) if (!mb.destroyed) Call(mb, "OnApplicationQuit");
			HasQuit = true;
		}

		// ---- coroutines ----

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.owner != null && mb.owner.inScene && !mb.owner.activeInHierarchy)
			{
				Debug.LogError("StartCoroutine on " + mb.name + ": the object is switched off, so the coroutine does not start.");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb };
			co.stack.Push(routine);
			mb.routines.Add(co);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		// runs the coroutine to its next yield; a yielded IEnumerator runs nested at once
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.Stop(); break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.Stop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.wait = y;
				co.yieldFrame = Time.frameCount;
				co.yieldSeq = ++yieldCounter;
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			coroutines.Remove(co);
			foreach (Coroutine waiting in coroutines.ToArray()) if (waiting.wait == co && !waiting.done) Step(waiting);
		}

		static void Resume(bool endOfFrame)
		{
			int seq = yieldCounter;
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) { coroutines.Remove(co); continue; }
				if (co.yieldSeq > seq || !Ready(co, endOfFrame)) continue;
				Step(co);
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || Time.frameCount <= co.yieldFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		// ---- messages ----

		// calls methodName on every script of go (disabled ones too); false when none has it
		internal static bool Send(GameObject go, string methodName, object value)
		{
			if (go.inScene && !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				MethodInfo m = null;
				if (value != null) { m = Method(mb.GetType(), methodName, 1); if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null; }
				if (m == null) m = Method(mb.GetType(), methodName, 0) ?? Method(mb.GetType(), methodName, 1);
				if (m == null) continue;
				received = true;
				object[] args = null;
				if (m.GetParameters().Length == 1)
				{
					Type pt = m.GetParameters()[0].ParameterType;
					args = new object[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
				}
				try
				{
					IEnumerator routine = m.Invoke(mb, args) as IEnumerator;
					if (routine != null) StartRoutine(mb, routine);
				}
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
				catch (ArgumentException e) { Debug.LogError("SendMessage " + methodName + ": " + e.Message); }
			}
			return received;
		}

		// instance method by name with the given parameter count, private ones and base classes included
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
					if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
				foreach (Type t in all) if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
				if (found != null) break;
			}
			if (found != null) types[name] = found;
			return found;
		}

		// ---- finding ----

		internal static IEnumerable<GameObject> SceneObjects(bool includeInactive)
		{
			foreach (GameObject root in roots.ToArray())
				foreach (Transform t in root.transform.Tree())
					if (!t.gameObject.destroyed && (includeInactive || t.gameObject.activeInHierarchy)) yield return t.gameObject;
		}

		internal static IEnumerable<Component> SceneComponents(bool includeInactive)
		{
			foreach (GameObject go in SceneObjects(includeInactive)) foreach (Component c in go.components.ToArray()) yield return c;
		}

		// "Root/Child/Grandchild" among the scene's roots, inactive ones included
		public static GameObject FindPath(string path) { return FindIn(roots, path); }

		static GameObject FindIn(List<GameObject> among, string path)
		{
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject root in among.ToArray())
			{
				if (root.name != first || root.destroyed) continue;
				Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
				if (t != null) return t.gameObject;
			}
			return null;
		}

		// the printed screen: active objects, indented, with any string member "text" or "spriteName" of their components
		public static string Describe()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in roots.ToArray()) if (root.activeSelf) Describe(root.transform, 0, sb);
			return sb.ToString();
		}

		static void Describe(Transform t, int depth, StringBuilder sb)
		{
			sb.Append(' ', depth * 2).Append(t.name);
			foreach (Component c in t.gameObject.components)
			{
				string text = Member(c, "text"), sprite = Member(c, "spriteName");
				if (text != null) sb.Append("  \"").Append(text.Replace("\n", "\\n")).Append('"');
				if (!string.IsNullOrEmpty(sprite)) sb.Append("  [").Append(sprite).Append(']');
			}
			sb.Append('\n');
			foreach (Transform c in t.children) if (c.gameObject.activeSelf) Describe(c, depth + 1, sb);
		}

		static string Member(object o, string name)
		{
			foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
				if (p.Name == name && p.PropertyType == typeof(string) && p.CanRead && p.GetIndexParameters().Length == 0)
				{
					try { return (string)p.GetValue(o); } catch (TargetInvocationException) { return null; }
				}
			FieldInfo f = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public);
			return f != null && f.FieldType == typeof(string) ? (string)f.GetValue(o) : null;
		}

		// ---- Instantiate ----

		static readonly object Skip = new object();

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null) throw new ArgumentException("Instantiate: nothing to copy (null).");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null)
			{
				// A shallow copy: reference fields of the copy point at the same lists and objects
				// as the original, whereas Unity copies an asset's serialized data into the new
				// object.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			building++;
			try
			{
				clone = CopyTree(src.transform, map).gameObject;
				foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			finally { building--; }
			clone.name = src.name + "(Clone)";
			clone.transform.localPosition = position ?? src.transform.position;
			clone.transform.localRotation = rotation ?? src.transform.rotation;
			clone.transform.localScale = src.transform.lossyScale;
			EnterScene(clone);
			roots.Add(clone);
			Refresh(clone);
			return (Object)map[original];
		}

		static Transform CopyTree(Transform src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src.gameObject] = go;
			map[src] = go.transform;
			go.tag = src.gameObject.tag;
			go.layer = src.gameObject.layer;
			go.SetActive(src.gameObject.activeSelf);
			go.transform.localPosition = src.localPosition;
			go.transform.localRotation = src.localRotation;
			go.transform.localScale = src.localScale;
			foreach (Component c in src.gameObject.components)
			{
				if (c is Transform) continue;
				Component copy = go.AddComponent(c.GetType());
				if (copy != null) map[c] = copy;
			}
			foreach (Transform child in src.children)
			{
				Transform t = CopyTree(child, map);
				t.SetParent(go.transform, false);
			}
			return go.transform;
		}

		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
			bool engine = src.GetType().Assembly == typeof(Object).Assembly;
			foreach (FieldInfo f in Fields(src.GetType(), true))
			{
				object v = CloneValue(f.GetValue(src), f.FieldType, map, 0, engine);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		static object CloneValue(object v, Type declared, Dictionary<object, object> map, int depth, bool engine)
		{
			if (v == null) return null;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			Type t = v.GetType();
			// Every struct value is copied as it is, [Serializable] or not; Unity leaves a custom
			// struct field at its default unless the struct is marked [Serializable].
			if (t.IsValueType || v is string) return v;
			if (depth > 7) return Skip;
			if (v is Array)
			{
				Array a = (Array)v, copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { object e = CloneValue(a.GetValue(i), t.GetElementType(), map, depth + 1, engine); copy.SetValue(e == Skip ? null : e, i); }
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) { object c = CloneValue(e, t.GetGenericArguments()[0], map, depth + 1, engine); list.Add(c == Skip ? null : c); }
				return list;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t))
			{
				object copy = RuntimeHelpers.GetUninitializedObject(t);
				foreach (FieldInfo f in Fields(t, true))
				{
					object e = CloneValue(f.GetValue(v), f.FieldType, map, depth + 1, engine);
					f.SetValue(copy, e == Skip ? null : e);
				}
				return copy;
			}
			return engine ? v : Skip;
		}

		// fields Unity serializes (public or [SerializeField], not [NonSerialized], not readonly), up to the engine's
		// own classes; for cloning also auto-property backing fields, and every field of engine stand-ins
		static readonly Dictionary<Type, FieldInfo[]>[] fieldCache = { new Dictionary<Type, FieldInfo[]>(), new Dictionary<Type, FieldInfo[]>() };

		internal static FieldInfo[] Fields(Type type, bool forCopy)
		{
			Dictionary<Type, FieldInfo[]> cache = fieldCache[forCopy ? 1 : 0];
			FieldInfo[] found;
			if (cache.TryGetValue(type, out found)) return found;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(Transform)) break;
				bool engine = t.Assembly == typeof(Object).Assembly;
				if (engine && !forCopy) break;
				foreach (FieldInfo f in t.GetFields(All))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.Name.Contains("<");
					// For copying, auto-property backing fields are included, so Instantiate
					// carries property values over; Unity does not serialize these fields, so its
					// clones have them at their defaults.
					if (serialized || (forCopy && (engine || f.Name.EndsWith(">k__BackingField")))) list.Add(f);
				}
			}
			found = list.ToArray();
			cache[type] = found;
			return found;
		}
	}
}
