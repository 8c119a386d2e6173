using UnityEngine;

public class TestRotate : MonoBehaviour
{

    public Transform target;


    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Orbits target at 20 degrees per unit of GameTool.DetalTime.
        this.transform.RotateAround(target.position, Vector3.up, 20 * GameTool.DetalTime);
    }
}
