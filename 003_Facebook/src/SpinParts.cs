/*
 * Rotates its object at speed degrees per second: type 0 about world up, type 1 about local z.
 */
using UnityEngine;

public class SpinParts : MonoBehaviour 
{
	public int type = 0;
	public float speed = 10;
	
    void Update() 
	{
		if(type == 0)
        	transform.Rotate(Vector3.up,  speed * Time.deltaTime, Space.World);
		else if(type == 1)
			transform.Rotate(0, 0, speed * Time.deltaTime,Space.Self);
    }
}
