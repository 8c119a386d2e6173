/*
 * Draws a radius-1 wire sphere at this object's position in the editor.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour
{
	void OnDrawGizmos () {
        Gizmos.DrawWireSphere(transform.position, 1);
    }
}
