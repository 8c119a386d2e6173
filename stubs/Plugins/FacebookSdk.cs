// Stands in for the pieces of the Facebook SDK for Unity that Facebook/IOSFacebookLoader.cs (itself an SDK file)
// builds on: FB.CompiledFacebookLoader, IFacebook, IOSFacebook, FBComponentFactory and IfNotExist.
// Nothing signs in here: the game's Facebook features go through FacebookWP8Client.
using UnityEngine;

public sealed class FB
{
	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract Facebook.IFacebook fb { get; }
	}
}

public enum IfNotExist { AddNew }

/// <summary>Keeps the SDK's components on one object that survives scene loads.</summary>
public static class FBComponentFactory
{
	static GameObject holder;

	public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour
	{
		if (holder == null)
		{
			holder = new GameObject("facebook");
			Object.DontDestroyOnLoad(holder);
		}
		T component = holder.GetComponent<T>();
		if (component == null && ifNotExist == IfNotExist.AddNew)
			component = holder.AddComponent<T>();
		return component;
	}
}

namespace Facebook
{
	public interface IFacebook
	{
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}
}
