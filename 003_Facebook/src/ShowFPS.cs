/*
 * Shows a frame-rate counter and four memory readings as on-screen labels, and keeps its object
 * alive across scene loads. Update counts frames and refreshes fps once per updateInterval, while
 * OnGUI only draws the most recent value.
 */
using UnityEngine;

[AddComponentMenu("GameTools/ShowFPS")]
public class ShowFPS: MonoBehaviour
{
    public float updateInterval = 0.5f;
    private float lastInterval;
    private int frames ;
    private float fps ;
    
    private void Start () 
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
		 DontDestroyOnLoad(gameObject);
    }
    
    private void OnGUI () 
    {
        GUI.Label (new Rect (Screen.width-300, 0, 200, 100), "FPS:" + fps.ToString("f2"));
		GUI.Label (new Rect (100, 150, 200, 100), "total   memory:" + FacebookWP8Client.MainClass.GetTotalMemory());
		GUI.Label (new Rect (100, 200, 200, 100), "current memory:" + FacebookWP8Client.MainClass.GetCurrentMemoryUsage());
		GUI.Label (new Rect (100, 250, 200, 100), "peak    memory:" + FacebookWP8Client.MainClass.GetPeakMemoryUsage());
		GUI.Label (new Rect (100, 300, 200, 100), "Usage    Limit:" + FacebookWP8Client.MainClass.GetApplicationMemoryUsageLimit());
    }
    
    private void Update () 
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // Averages over the real time elapsed, so 31 frames over 0.52 s gives about 59.6;
            // realtimeSinceStartup is not affected by Time.timeScale.
            fps = frames / (timeNow - lastInterval);
            frames = 0;
            lastInterval = timeNow;
        }
        
    }
}
