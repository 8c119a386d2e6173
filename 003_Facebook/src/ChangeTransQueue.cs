/*
 * One-shot component: on Start it raises every child renderer material whose render queue is
 * exactly 3000 by the inspector-set value. It then destroys itself, so the shift happens only
 * once.
 */
using System;
using UnityEngine;

public class ChangeTransQueue:MonoBehaviour
{
    public int value;
    public ChangeTransQueue()
    {
    
    }
    private void Start()
    {
        Renderer[] rds = this.GetComponentsInChildren<Renderer>();
        foreach (Renderer r in rds)
        {
            foreach (Material m in r.materials)
            {
                if (m.renderQueue == 3000)
                {
                    m.renderQueue += value;
                }
            }
        }
        UnityEngine.Object.Destroy(this);
    }
}
