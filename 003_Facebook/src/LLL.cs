/*
 * Each frame sets the skinned mesh material's _LightColor to white times the curve at Time.time
 * modulo the last key time, by default 0 rising to 0.25 and back each second.
 */
using UnityEngine;

public class LLL : MonoBehaviour
{
	public AnimationCurve curve=new AnimationCurve(new Keyframe(0.0f,0.0f),new Keyframe(0.5f,0.25f),new Keyframe(1.0f,0.0f));
	private SkinnedMeshRenderer smr;
	
	void Start ()
	{
		smr=GetComponent<SkinnedMeshRenderer>();
		lll=smr.material.GetColor("_LightColor");
		timeLength=curve.keys[curve.length-1].time;
	}
	
	void Update ()
	{
		lll=Color.white*curve.Evaluate(Time.time%timeLength);
		smr.material.SetColor("_LightColor",lll);
	}
	private Color lll;
	private float timeLength;
}
