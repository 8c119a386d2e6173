/*
 * Rotates the object about z at one full turn per aRoundSecond seconds, counted from Start.
 */
using UnityEngine;

/// <summary>
/// 精灵UI获得自转
/// </summary>

public class SpriteRotation : MonoBehaviour
{
	
	float startTime;
	public float aRoundSecond = 5;

	void Start ()
	{
		startTime = Time.time;
	}
	
	void Update ()
	{
		//只改Z轴的方向，使图片产生旋转效果
		transform.localEulerAngles = new Vector3 (0, 0, ((Time.time - startTime) / aRoundSecond) * 360.0f);
	}
}
