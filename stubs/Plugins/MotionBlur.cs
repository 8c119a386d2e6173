// Stands in for the MotionBlur image effect (Unity Standard Assets). Rendering is plain: the game only switches it on and off.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}
