/*
 * Drives a decorative repair character using iTween movement and legacy Animation clips. Start
 * places it at a random path node and sets it following the path in a loop. Each time a clip
 * finishes, Update keeps it moving, pauses it to stay (30% chance) or resumes the tween after a
 * stay or touch. RepairGo sends it to a repair point, Update switches to RepairStay when it gets
 * within 3 units, and RepairOver returns it to the path. Clicks play a touch clip that changes
 * after repeated taps.
 */
using UnityEngine;

public class RepairController : MonoBehaviour
{
    [SerializeField]
    private Transform[] path;
    [SerializeField]
    private Transform[] repairPoint;

    
    private AnimationState currentAnimation;

    private bool isRepairing;

    private string actorName;

    private GameObject homeObject;

    private bool goRepairing;

    private int repairIndex;
    
    private int touchIndex;
    private float touchTime = -1000;
    
	void Start () 
    {
        // The GameObject's name picks the clip prefix. Clips must exist as that prefix plus Move,
        // Stay, Repair, Touch1 and Touch2.
        if (name == "girl")
            actorName = "RepairGril_";
        else
            actorName = "RepairDog_";

        // Places the character at a random node of the path before the path tween starts.
        int i = Random.Range(0, path .Length);

        transform.position = path[i].position;
        MovePath();
    }

    void Update()
    {
        // normalizedTime reaches 1 when the current clip has played through once.
        if (currentAnimation.normalizedTime >= 1)
        {
            if (currentAnimation.name.Contains("Move"))
            {
                if (isRepairing)
                {
                    PlayAnim("Move");
                    return;
                }
                else
                {
                    // Random.Range on ints excludes the upper bound and gives 0 to 99, so values
                    // below 30 give a 30% chance to stop and stay.
                    int i = Random.Range(0, 100);
                    if (i < 30)
                        DoStay();
                    else
                    {
                        PlayAnim("Move");
                    }
                }
            }
            else
            {
                // When a Stay or Touch clip ends, the paused tween resumes. A finished Repair clip
                // is left alone until RepairOver is called.
                if(!currentAnimation.name.Contains("_Repair"))
                {
                    iTween.Resume(gameObject);
                    PlayAnim("Move");
                }
            }
        }

        // The check uses '_Repair' because the clip prefix itself contains 'Repair'. Without it,
        // the Move clip would match, and RepairStay would not re-fire every frame after arrival.
        if (isRepairing && Vector3.Distance(transform.position, repairPoint[repairIndex].position) < 3.0f && !currentAnimation.name.Contains("_Repair"))
            RepairStay(repairIndex);
    }

    /// <summary>
    /// Stops all clips before playing actorName plus anim. currentAnimation must be set here before
    /// Update first reads it.
    /// </summary>
    private void PlayAnim(string anim)
    {
        animation.Stop();
        currentAnimation = animation[actorName + anim];
        animation.Play(currentAnimation.name);
    }

    private void MovePath()
    {       
        PlayAnim("Move");
        // DoMoveComplete calls MovePath again when the path ends, which makes the patrol loop.
        iTween.MoveTo(gameObject, iTween.Hash(
            "path", path,
            "speed", 1.5,
            "orienttopath", true,
            "looktime", 0.6,
            "easetype", "linear",
            "oncomplete", "DoMoveComplete"
            ));
    }

    /// <summary>
    /// goRepairing makes DoTouch ignore taps until DoRepair clears it.
    /// </summary>
    public void RepairGo(int index)
    {
        repairIndex = index;
        goRepairing = true;
        isRepairing = true;
        PlayAnim("Move");
        // This tween has no oncomplete, so Update detects arrival by distance instead.
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", repairPoint[index],
            "speed", 4,
            "orienttopath", true,
            "looktime", 0.6,
            "easetype", "linear"
            ));
    }

    public void RepairStay(int index)
    {
        iTween.Stop(gameObject);
        isRepairing = true;
        transform.position = repairPoint[index].position;
        DoRepair();
    }

    public void RepairOver(int index)
    {
        isRepairing = false;
        MovePath();
        DoOver();
        transform.position = repairPoint[index].position;
        // FaceToCamera has just reset the rotation, so this step leaves the character 1.5 units
        // along -z from the repair point. Touch1 then plays, and when it ends Update resumes the
        // path tween.
        transform.Translate(transform.forward * -1.5f);
    }

    private void DoMoveComplete()
    {
        MovePath();
    }

    private void DoRepair()
    {
        goRepairing = false;
        FaceToCamera();
        PlayAnim("Repair");
    }

    private void DoStay()
    {
        iTween.Pause(gameObject);
        FaceToCamera();
        PlayAnim("Stay");
    }

    private void DoOver()
    {
        iTween.Pause(gameObject);
        FaceToCamera();
        PlayAnim("Touch1");
    }

    private void DoTouch()
    {
        if (homeObject == null)
        {
            homeObject = GameObject.Find("myHome");
        }
        if (homeObject != null)
        {
            homeObject.SendMessage("closeDownIcon");
        }
        if (goRepairing)
            return;

        // Taps are ignored unless Move or Stay is playing, so repair and touch clips are not
        // interrupted.
        if (!animation.IsPlaying(actorName + "Move") && !animation.IsPlaying(actorName + "Stay"))
            return;
        // The tap count restarts when GameState.GetTimePass(touchTime) exceeds 10. Otherwise it
        // increases, so the third quick tap and later ones play Touch2.
        if ((GameState.GetTimePass(touchTime) > 10))
        {
            touchIndex = 0;
        }
        else
        {
            touchIndex = touchIndex + 1;
        }
        touchTime = Time.time;
        FaceToCamera();
        iTween.Pause(gameObject);
        if (touchIndex < 2)
            PlayAnim("Touch1");
        else
            PlayAnim("Touch2");
    }

    private void OnFingerDown(FingerDownEvent e)
    {

    }
    private void OnClick()
    {
        DoTouch();
    }

    private void FaceToCamera()
    {
        transform.rotation = Quaternion.identity;
        transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    public void PlaySound(string sound)
    {
        AudioManager.PlaySoundOnce(sound);
    }

    void OnDrawGizmos()
    {
        iTween.DrawPath(path);
    }
}
