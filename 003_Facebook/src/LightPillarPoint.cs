/*
 * Restarts every child particle system when created. After time seconds, it replaces itself with
 * an instance of the lp pillar at the same position and rotation.
 */
using UnityEngine;

public class LightPillarPoint : MonoBehaviour
{
    [HideInInspector]
    public float time;
    public LightPillar lp;
    private float startTime;
    // Use this for initialization
    void Awake()
    {
        startTime = Time.time;
        ParticleSystem[] pss = this.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in pss)
        {
            ps.Stop();
            ps.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameState.GetTimePass(startTime) > time)
        {
            Instantiate(lp, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
