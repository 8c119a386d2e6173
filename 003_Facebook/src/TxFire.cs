/*
 * Spawns one copy of the lihuaUI particle prefab under each object in fireObjectList at start,
 * offsetting each copy's start by its entry in the delay table and giving the second and third
 * copies their own colors.
 */
using UnityEngine;
using System.Collections.Generic;

public class TxFire : MonoBehaviour
{
    public List<GameObject> fireObjectList;
    private GameObject temp;
    /// <summary>
    /// Indexed by list position, so the fourth object starts at 1.7 s and the fifth at 1.3 s.
    /// </summary>
    private float[] delay = { 0, 0.4f, 0.9f, 1.7f, 1.3f };
    // Use this for initialization
    void Start()
    {
        temp = Resources.Load("animation/UI/lihuaUI", typeof(GameObject)) as GameObject;
        for (int i = 0; i < fireObjectList.Count; i++)
        {
            GameObject tempF = (GameObject)NGUITools.AddChild(fireObjectList[i], temp);
            ParticleSystem par = tempF.GetComponentInChildren<ParticleSystem>();
            par.startDelay = delay[i];
            if (i == 1)
            { 
                par.startColor = new Color(0,1,0.38039216f);
            } 
            if (i == 2)
            {
                par.startColor = new Color(0.3647059f, 0.09411765f, 0.9254902f);
            }   
            UITool.CloseUI(tempF);
            UITool.OpenUI(tempF);
        }
        // The prefab reference is dropped once every copy exists.
        temp = null;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
