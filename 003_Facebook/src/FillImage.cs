/*
 * Widens the object on screens wider than the 960x640 layout by scaling all three axes uniformly
 * once in Awake.
 */
using UnityEngine;

public class FillImage : MonoBehaviour {

    public float imageWidth = 960;

    void Awake()
    {
        float screenRate = ((float)Screen.width) / ((float)Screen.height);
        float rate = 1;
        // Only aspect ratios of 1.51 or more scale. On a 1920x1080 screen the rate is
        // (1920/960)/(1080/640) = 2/1.6875 ≈ 1.185.
        if (screenRate >= 1.51f)
        {
            rate = ((float)Screen.width)/imageWidth / ((float)Screen.height/640);
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x * rate, gameObject.transform.localScale.y * rate, gameObject.transform.localScale.z * rate);
        }
    }

	void Start () {
	
	}
	
	void Update () {
	
	}
}
