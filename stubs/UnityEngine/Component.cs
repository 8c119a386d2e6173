// Stands in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine): a part attached to a GameObject;
// lookups and messages forward to its GameObject; Behaviour.enabled drives OnEnable/OnDisable.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner != null ? owner.transform : null; } }
		/// <summary>
		/// Read-only here; Unity's Component.tag can also be set, which sets the GameObject's tag.
		/// </summary>
		public string tag { get { return owner.tag; } }
		public bool CompareTag(string tag) { return owner.tag == tag; }

		// Unity 4's shortcuts to the first component of a kind
		public Animation animation { get { return owner.animation; } }
		public Camera camera { get { return owner.camera; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { owner.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set { if (on == value) return; on = value; if (this is MonoBehaviour) UnityPlayer.Refresh((MonoBehaviour)this); }
		}

		public bool isActiveAndEnabled { get { return on && owner != null && owner.activeInHierarchy; } }
	}
}
