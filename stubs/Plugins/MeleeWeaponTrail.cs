// Stands in for the MeleeWeaponTrail effect script, with the game's changes (public _colors, _sizes, _lifeTime,
// _trailObject, ClearTrail, static pause). Rendering is plain: the trail only holds its settings and whether it emits.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
	public static bool pause;

	public Color[] _colors;
	public float[] _sizes;
	public float _lifeTime;
	public GameObject _trailObject;

	public bool Emit = true;

	/// <summary>Drops the trail drawn so far; nothing is drawn here.</summary>
	public void ClearTrail()
	{
	}
}
