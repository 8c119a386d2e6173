/*
 * Plays two particle effects when clicked and scales their start size to the parent's scale the
 * first time; Update hides the first effect once it has played for more than one second.
 */
using UnityEngine;

public class ClickNPC : MonoBehaviour {
    public ParticleSystem p1;
    public ParticleSystem p2;
    bool rescale = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (p1.time > 1)
        {
            p1.Stop();
            p1.gameObject.SetActive(false);
        }
	}
    public void Click()
    {
        if (!rescale)
        {
        // The multiplier applies 30% of the parent's extra scale, so parent scale 2 gives 1 + 1 *
        // 0.3 = 1.3; the rescale flag makes this happen once.
        p1.startSize *= (1 + (transform.parent.localScale.x-1)*0.3f);
        p2.startSize *= (1 + (transform.parent.localScale.x-1)*0.3f);
        rescale = true;
        }
        // If p2 is active the effect is already showing, so repeat clicks do not restart it.
        if (p2.gameObject.activeSelf)
            return;
        p1.gameObject.SetActive(true);
        p1.Stop();
        p1.Play();
        p2.gameObject.SetActive(true);
        p2.Stop();
        p2.Play();

    }
    public void CloseClick()
    {
        p1.gameObject.SetActive(false);
        p2.gameObject.SetActive(false);
    }
}
