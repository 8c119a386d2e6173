/*
 * Loops a sprite fill that rises from 0 to full over 0.5 seconds, stays full until 1 second has
 * passed, then resets and starts again.
 */
using UnityEngine;

public class vDH : MonoBehaviour
{
    private UISprite v;
    private float startTime;
    private float num;

    // Use this for initialization
    void Start()
    {
        v = gameObject.GetComponent<UISprite>();
        startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time >= startTime + 1f)
        {
            v.fillAmount = 0f;
            startTime = Time.time;
        }
        else
        {
            // At 0.25 seconds num is 0.5. Past 0.5 seconds num exceeds 1 and is clamped below.
            num = (Time.time - startTime) / 0.5f;
            v.fillAmount = num;
            if (v.fillAmount > 1f)
            {
                v.fillAmount = 1f;
            }
        }
    }
}
