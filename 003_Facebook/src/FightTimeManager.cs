/*
 * Keeps a fight clock separate from Time.time. Each Update adds the frame's Time.deltaTime to
 * currentTime unless the fight clock is paused, a talk is running or a super skill is playing.
 * Named start times are tagged with the clock they were taken on, so GetTimePass measures against
 * that same clock. TimePause and TimeResume also change Time.timeScale, while FightTimePause and
 * FightTimeResume only stop or restart the fight clock.
 */
using UnityEngine;
using System.Collections.Generic;


public class FightTimeManager : MonoBehaviour
{
    public static FightTimeManager instance;

    bool timePaused;
    float currentTime;
    float deltaTime;

    float gameTimeScale;


    Dictionary<string, float> startTimes;
    Dictionary<string, bool> startTimeTypes;
    void Awake()
    {
        instance = this;
        GameTool.GC();

        startTimes = new Dictionary<string, float>();
        startTimeTypes = new Dictionary<string, bool>();
    }

    void Update()
    {
        if (timePaused || TeacherData.isTalk || GameState.isSupering)
        {
            deltaTime = 0f;
        }
        else { 
            deltaTime = Time.deltaTime;
        }
        // While halted, deltaTime is zero, so fight durations leave out pauses, talks and supers.
        currentTime += DetalTime;
    }

    public float CurrentTime
    {
        get
        {
            return currentTime;
        }
    }

    public float DetalTime
    {
        get
        {
            return deltaTime;
        }
    }

    public void TimeStart()
    {
        deltaTime = 0f;
        currentTime = 0f;
    }

    public void FightTimePause()
    {
        timePaused = true;
    }

    public void FightTimeResume()
    {
        timePaused = false;
    }

    public void TimePause() {
        if (timePaused) return;

        timePaused = true;
        SetTimeScale(0);
    }

    public void TimeResume() {
        if (!timePaused) return;

        timePaused = false;
        SetTimeScale(gameTimeScale);
    }

    /// <summary>
    /// Saves the outgoing scale first. For example, at scale 1, TimePause stores 1 and sets 0;
    /// TimeResume then sets 1 again and stores 0.
    /// </summary>
    public void SetTimeScale(float timeScale) {
        gameTimeScale = Time.timeScale;
        Time.timeScale = timeScale;
    }

    public void SetStartTime(string key, bool isFight = true, object o = null)
    {
        // Suffixing the key with the object's hash code gives each caller object its own timer
        // under the same name.
        if (o != null)
            key += o.GetHashCode().ToString();
        if (isFight)
        {
            startTimes[key] = CurrentTime;
        }
        else
        {
            startTimes[key] = Time.time;
        }

        startTimeTypes[key] = isFight;
    }

    public float GetTimePass(string key, object o = null)
    {
        if (o != null)
            key += o.GetHashCode().ToString();
        if (!startTimes.ContainsKey(key))
        {
            // A timer that was never started reports float.MaxValue, so "enough time has passed"
            // checks succeed for it.
            return float.MaxValue;
        }

        if (startTimeTypes[key])
        {
            return GetTimePass(startTimes[key]);
        }
        else { 
            return GameState.GetTimePass(startTimes[key]);
        }
    }

    public float GetTimePass(float time)
    {
        return CurrentTime - time;
    }


}
