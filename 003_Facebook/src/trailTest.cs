using UnityEngine;

public class trailTest : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Moves this object to the drag point, projected 10 units along the main camera's ray.
    /// Camera.main must exist.
    /// </summary>
    void OnDrag(DragGesture gesture)
    {

        print("drag");
        Vector2 v = gesture.Position;

        Ray ray = Camera.main.ScreenPointToRay(new Vector3(v.x, v.y, 0));
        Vector3 p = ray.GetPoint(10);
        transform.position = p;

    }
}
