/*
 * Starts and stops the assigned particle system on request.
 */
using UnityEngine;

public class StorgeUI : MonoBehaviour {
	
	public ParticleSystem particle;
	
	public void player()
	{
		particle.Play();
	}
	public void stop()
	{
		particle.Stop();
	}
}
