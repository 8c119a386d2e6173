/*
 * Spins a loading marker: once Time.time passes myTime, Update moves count to the next of eight
 * paired entries, wrapping to 0. It places load1 at that point around the centre, turns it in
 * 45-degree steps and schedules the next move 0.2 seconds later.
 */
using UnityEngine;

public class LoadingDH : MonoBehaviour {
    public GameObject load1;
    private int count = 0;
    /// <summary>
    /// rList and pList must keep equal length, since count indexes both.
    /// </summary>
    Vector3[] rList = new Vector3[]{new Vector3(0,0,0),new Vector3(0,0,-45),new Vector3(0,0,-90),new Vector3(0,0,-135),new Vector3(0,0,-180),
        new Vector3(0,0,-225),new Vector3(0,0,-270),new Vector3(0,0,-315)};
    Vector3[] pList = new Vector3[]{new Vector3(0,18,0),new Vector3(13,13,0),new Vector3(20,0,0),new Vector3(13,-13,0),new Vector3(0,-20,0),
        new Vector3(-13,-13,0),new Vector3(-20,0,0),new Vector3(-13,13,0)};
	float myTime = 0.2f;
	// Update is called once per frame
    void Update()
    {
        if (Time.time >= myTime)
        {
            count++;
            if (count >= rList.Length)
            {
                count = 0;
            }
            load1.transform.localPosition = pList[count];
            load1.transform.localEulerAngles = rList[count];
            myTime = Time.time + 0.2f;
        }
    }
}
