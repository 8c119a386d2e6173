/*
 * Periodic earthquake. SplitData picks the first delay between minTime and maxTime. Update starts
 * the clock on the first fighting frame and shows a countdown message and a warning object in the
 * last seconds. EffectCheck triggers the quake once the delay has passed: it shakes the camera,
 * schedules the next quake and puts the actor into a shock state. Both pause while no fight is
 * running or during a super.
 */
using UnityEngine;

public class FieldQuake : FieldEffect
{
    float quakeTime;
    float minTime;
    float maxTime;
    public GameObject warningPrefab;
    GameObject warningGameobject;

    bool showing;

    // Use this for initialization
    void Start()
    {
    }

    float startTime = -1;

    // Update is called once per frame
    void Update()
    {
        if (!FightSceneManager.instance.IsFighting || GameState.isSupering)
        {
            return;
        }

        if (startTime == -1)
        {
            startTime = FightTimeManager.instance.CurrentTime;
        }
        // time is whole seconds left, truncated toward zero; the countdown shows from 2 down and
        // displays time+1, e.g. 2.7 s left gives time 2 and shows 3.
        int time = (int)(quakeTime - FightTimeManager.instance.GetTimePass(startTime));

        if (time <= 2)
        {
            FightSceneManager.instance.ui.warUI.quakeMessage.gameObject.SetActive(true);
            FightSceneManager.instance.ui.warUI.quakeMessage.text = string.Format(Localization.Localize("fieldEffectQuake"), time + 1);
            // showing limits ShowWarning to one warning object per countdown; it is cleared once
            // more than 2 s remain again.
            ShowWarning();
        }
        else
        {
            FightSceneManager.instance.ui.warUI.quakeMessage.gameObject.SetActive(false);
            showing = false;
        }
    }

    public override void SplitData(string[] dataStr)
    {
        minTime = float.Parse(dataStr[2]);
        maxTime = float.Parse(dataStr[3]);
        quakeTime = Random.Range(minTime, maxTime);
    }

    public override void EffectCheck(ActorController actorController)
    {
        if (!FightSceneManager.instance.IsFighting || GameState.isSupering)
        {
            return;
        }

        // startTime is reset by the first actor checked after the delay, so actors checked later
        // in the same pass find a fresh timer and are not shocked.
        if (FightTimeManager.instance.GetTimePass(startTime) > quakeTime)
        {
            CameraMoveNew.instance.StartShake();

            // Every delay after the first gets 2 extra seconds.
            quakeTime = Random.Range(minTime, maxTime) + 2;

            startTime = FightTimeManager.instance.CurrentTime;

            // Dodging actors and actors that can't be attacked still see the shake but are not
            // shocked.
            if (!actorController.actor.IsDodoging && actorController.actor.CanBeAttack)
            {
                actorController.ChangeState("COMMON_Shock");
                actorController.actor.currentInputState = GameState.InputState.NORMAL;
            }
        }
    }

    void ShowWarning()
    {
        if (showing)
        {
            return;
        }
        showing = true;
        warningGameobject = Instantiate(warningPrefab) as GameObject;
    }
}
