/*
 * Same pulse as LLL but on a MeshRenderer: _LightColor becomes white times the curve, by default
 * 0.32 rising to 0.51 and back each second.
 */
using UnityEngine;

public class LLL1 : MonoBehaviour
{
	public AnimationCurve curve=new AnimationCurve(new Keyframe(0.0f,0.32f),new Keyframe(0.5f,0.51f),new Keyframe(1.0f,0.32f));
	private MeshRenderer mr;
	
	void Start ()
	{
		mr=GetComponent<MeshRenderer>();
		lll=mr.material.GetColor("_LightColor");
		timeLength=curve.keys[curve.length-1].time;
	}
	
	void Update ()
	{
		lll=Color.white*curve.Evaluate(Time.time%timeLength);
		mr.material.SetColor("_LightColor",lll);
	}
	private Color lll;
	private float timeLength;
}
