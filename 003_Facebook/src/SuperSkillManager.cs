/*
 * Runs a fighter's super-skill sequence as a chain of steps read from
 * GameResources.superSkillDatas. SetSuper and SetHitedActor first put the attacker, the target and
 * the bystanders on separate render layers and freeze the bystanders. Each SuperSkill call then
 * applies one step: time scale, state changes, placement, camera choice and culling, and camera
 * motion, and it can schedule the next step through WaitCallBack. LateUpdate tracks the camera
 * each frame from currentUpdateType and times the "slip" window. Calls to SlipAdd fill a counter
 * during that window; filling it starts a weapon-specific burst of attacks, while timing out goes
 * to DoSuper2. End and ForceEnd restore scale, layers, input, animation, time scale and the main
 * camera.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class SuperSkillManager : MonoBehaviour
{

    #region output

    /// <summary>
    /// Must be set before SuperSkill or any slip method runs, since most of them read it without a
    /// null check. Its children go on the "Player" layer.
    /// </summary>
    public ActorController attackActor = null;
    /// <summary>
    /// Target of the super. SetSuper and End set it to null and SetHitedActor sets it, so
    /// SetHitedActor must come after SetSuper. Many steps check it for null.
    /// </summary>
    public ActorController hitedActor = null;
    /// <summary>
    /// At most one of the two speed lines is active after a SuperSkill step; the step turns both
    /// off first.
    /// </summary>
    public ParticleSystem speedLine1 = null;
    public ParticleSystem speedLine2 = null;
    /// <summary>
    /// Camera picked by the latest step's currentCamera value. Culling and camera motion are
    /// applied to it.
    /// </summary>
    Camera currentCamera = null;
    public Camera skillCamera = null;
    public Camera mainCamera = null;

    #endregion output

    #region internal
    /// <summary>
    /// Set when a scaleOne step has forced actors to unit scale. End restores the saved scales only
    /// while this is set. SetSuper clears it.
    /// </summary>
    bool scaleChanged = false;
    /// <summary>
    /// Names the per-frame camera behaviour that UpdateSuperSkill runs. A value of null, or any
    /// value without a case there, means no per-frame update.
    /// </summary>
    String currentUpdateType = null;
    SuperSkillData currentData = null;
    /// <summary>
    /// target and targetTransform give the point the camera looks at or moves to, and the transform
    /// whose axes orient targetP. The two cameraBase fields anchor the camera position and cameraP
    /// in the same way. A "last_position" step keeps whatever values were there before.
    /// </summary>
    Transform target = null;
    Transform targetTransform = null;
    Transform cameraBaseTarget = null;
    Transform cameraBaseTargetTransform = null;

    #endregion internal

    #region Slip
    /// <summary>
    /// Scales saved before a scaleOne step, so that End can put them back.
    /// </summary>
    float hitedActorScale = 1f;
    float atkActorScale = 1f;

    /// <summary>
    /// slipStartTime is the Time.time at which the slip window opened; slipTotalTime is the window
    /// length compared against GameTool elapsed time.
    /// </summary>
    float slipStartTime = 0;
    float slipTotalTime = 0;
    public bool sliping = false;

    #endregion Slip

    /// <summary>
    /// Runs after the normal Update pass, so the camera follows where the actors ended up this
    /// frame. While a slip window is open it also reports progress and handles the timeout. Both
    /// are skipped while FightTeach is in the "fliping" state.
    /// </summary>
    void LateUpdate()
    {
        UpdateSuperSkill();

        if (sliping)
        {
            if(FightTeach.instance.IsState("fliping"))
            {
                return;
            }

            // Progress is elapsed time over window length; for example, 1.5 against 3 sends 0.5 to
            // the bar.
            FightSceneManager.instance.ui.superUI.SuperTime(GameState.GetTimePass(slipStartTime) / slipTotalTime);
            if (GameState.GetTimePass(slipStartTime) > slipTotalTime)
            {
                // When the window expires without filling, the window closes first and then the
                // finisher runs. A filled window clears sliping in FullSlip, so this branch does
                // not run for it.
                EndSlip();
                DoSuper2();
            }
        }
    }

    #region controller

    /// <summary>
    /// Prepares a new super. Bystanders that are active go on "Robot" and the attacker goes on
    /// "Player"; GetComponentsInChildren(true) includes inactive children too. Camera tweens stop,
    /// motion blur turns off and every non-attacker is paused. The type argument only sets flags:
    /// "Shield" or "Gun" marks the attacker as supering, and "Start" clears the global GameState
    /// flag.
    /// </summary>
    public void SetSuper(string type, ActorController a)
    {
        attackActor = a;
        scaleChanged = false;

        foreach (ActorController i in FightSceneManager.instance.actors)
        {
            if (i.isActiveAndEnabled && i != attackActor)
            {
                Transform[] ts = i.GetComponentsInChildren<Transform>(true);
                foreach (Transform t in ts)
                {
                    t.gameObject.layer = LayerMask.NameToLayer("Robot"); ;
                }
            }
        }

        {
            Transform[] ts = attackActor.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in ts)
            {
                t.gameObject.layer = LayerMask.NameToLayer("Player"); ;
            }
        }

        sliping = false;

        if (Camera.main != null)
        {
            // Assumes the tagged main camera has a MotionBlur component.
            Camera.main.GetComponent<MotionBlur>().enabled = false;
            iTween.Stop(Camera.main.gameObject);
        }
        if (skillCamera != null)
        {
            iTween.Stop(skillCamera.gameObject);
        }

        foreach (ActorController i in FightSceneManager.instance.actors)
        {
            if (i != attackActor)
            {
                i.PauseCurrentAnimation();
            }
        }

        switch (type)
        {
            case "Shield":
                a.actor.isSupering = true;
                break;
            case "Gun":
                a.actor.isSupering = true;
                break;
            case "Start":
                GameState.isSupering = false;
                break;
        }
        // Clears any target left from an earlier super; SetHitedActor supplies the new one.
        hitedActor = null;
    }
    /// <summary>
    /// Changes only the attacker reference and leaves all layers as they are.
    /// </summary>
    public void SetAttackActor(ActorController aa)
    {
        attackActor = aa;
    }
    /// <summary>
    /// Puts the active bystanders on "Robot", the attacker on "Player" and b on "Actor", in that
    /// order, so b's layer is the one that stays. If a super is already running, every other living
    /// actor also loses its trails, animation and input.
    /// </summary>
    public void SetHitedActor(ActorController b)
    {
        hitedActor = b;

        foreach (ActorController i in FightSceneManager.instance.actors)
        {
            if (i.isActiveAndEnabled && i != attackActor && i != hitedActor)
            {
                Transform[] ts = i.GetComponentsInChildren<Transform>(true);
                foreach (Transform t in ts)
                {
                    t.gameObject.layer = LayerMask.NameToLayer("Robot"); ;
                }
            }
        }

        {
            Transform[] ts = attackActor.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in ts)
            {
                t.gameObject.layer = LayerMask.NameToLayer("Player"); ;
            }
        }
        {
            Transform[] ts = b.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in ts)
            {
                t.gameObject.layer = LayerMask.NameToLayer("Actor"); ;
            }
        }

        if (GameState.isSupering)
        {
            foreach (ActorController i in FightSceneManager.instance.actors)
            {
                if (i != b && i != attackActor && !i.doDie)
                {
                    i.StopTrails();
                    i.PauseCurrentAnimation();
                    i.actor.currentInputState = GameState.InputState.NONE;
                }
            }
        }

    }

    /// <summary>
    /// Applies one step. The global supering flag is set first. Types with their own case do one
    /// specific job and return early; any other type goes through the full pipeline below in a
    /// fixed order: states, time scale, placement, input, scale, camera, fade, speed lines,
    /// culling, camera motion and the chained step.
    /// </summary>
    public void SuperSkill(String id)
    {
        currentData = GameResources.superSkillDatas[id];

        GameState.isSupering = true;

        switch (currentData.type)
        {
            case "TimeScale":
                currentUpdateType = null;
                FightTimeManager.instance.SetTimeScale(currentData.timeScale);
                return;
            // Moves the attacker so its center sits at the origin and shifts the target by the
            // same horizontal amount. For example, with the root at (2,0,3) and the center at
            // (3,0,3), mypos is (1,0,0), so the root goes to (-1,0,0) and the center to the
            // origin. A target at (5,0,5) moves to (2,0,2), which keeps its offset from the
            // center.
            case "GoCenter":
                currentUpdateType = null;
                Vector3 mypos = GameTool.PositionY0(attackActor.playerCenter.position - attackActor.transform.position);

                if (hitedActor != null)
                {
                    hitedActor.transform.position -= GameTool.PositionY0(attackActor.playerCenter.position);
                }
                attackActor.transform.position = (Vector3.zero) - mypos;

                return;
            // "End" and "GunEnd" do the same thing: full teardown through End.
            case "End":
                currentUpdateType = null;



                End();

                return;
            case "GunEnd":
                currentUpdateType = null;

                End();

                return;
            // Returns to the main camera and gives input and animation back to the other actors.
            // Unlike End, it leaves the attacker's own supering flag, its scale and every actor's
            // layer as they are.
            case "MainCamera":
                currentUpdateType = null;


                skillCamera.enabled = false;
                mainCamera.enabled = true;
                FightTimeManager.instance.SetTimeScale(currentData.timeScale);
                GameState.isSupering = false;

                foreach (ActorController i in FightSceneManager.instance.actors)
                {
                    if (i != attackActor)
                    {
                        i.actor.currentInputState = GameState.InputState.NORMAL;
                        i.ResumeCurrentAnimation();
                    }
                }


                return;
            case "NextStartStep":
                currentUpdateType = null;

                FightSceneManager.instance.fightCourse.NextStartStep();
                mainCamera.enabled = true;
                return;
            // Runs only the target placement from the general pipeline.
            case "HiterPosition":
                currentUpdateType = null;

                if (currentData.hiterPosition != Vector3.zero)
                {
                    Debug.Log("change hiter position");
                    if (hitedActor != null)
                    {
                        // The offset is in the attacker's local axes and scaled by the attacker's
                        // scale. For example, hiterPosition (0,0,2) at scale 1.5 puts the target 3
                        // units in front of the attacker's center, after which the two face each
                        // other.
                        hitedActor.transform.position = GameTool.PositionY0(attackActor.playerCenter.position) + (attackActor.transform.forward * currentData.hiterPosition.z + attackActor.transform.right * currentData.hiterPosition.x + attackActor.transform.up * currentData.hiterPosition.y) * attackActor.actor.scale;
                        hitedActor.RoteWithCenter(attackActor.playerCenter.position);
                        attackActor.RoteWithCenter(hitedActor.playerCenter.position);
                    }
                }

                return;
            case "Slay":
                {
                    GameObject g = attackActor.ShowBufferEffect("Slay");
                    ParticleSystem[] ps = g.GetComponentsInChildren<ParticleSystem>(true);
                    foreach (ParticleSystem p in ps)
                    {
                        // Speeds up the effect to match the slowed time scale; for example, a time
                        // scale of 0.25 gives playback 4, so the effect runs at normal real-time
                        // pace.
                        p.playbackSpeed = 1f / Time.timeScale;
                    }
                }
                return;
        }

        if (currentData.attackerChangeState != null)
        {
            attackActor.ChangeState(currentData.attackerChangeState);
        }
        if (currentData.defenderChangeState != null && hitedActor != null)
        {
            hitedActor.ChangeState(currentData.defenderChangeState);
        }

        FightTimeManager.instance.SetTimeScale(currentData.timeScale);

        if (currentData.hiterPosition != Vector3.zero)
        {
            Debug.Log("change hiter position");
            if (hitedActor != null)
            {
                hitedActor.transform.position = GameTool.PositionY0(attackActor.playerCenter.position) + (attackActor.transform.forward * currentData.hiterPosition.z + attackActor.transform.right * currentData.hiterPosition.x + attackActor.transform.up * currentData.hiterPosition.y) * attackActor.actor.scale;
                hitedActor.RoteWithCenter(attackActor.playerCenter.position);
                attackActor.RoteWithCenter(hitedActor.playerCenter.position);
            }
        }

        if (currentData.inputState != null)
        {
            // Enum.Parse throws if the string is not an InputState name. NONE or NORMAL closes the
            // slip window; any other state opens one through ShowSlip.
            attackActor.actor.currentInputState = (GameState.InputState)System.Enum.Parse(typeof(GameState.InputState), currentData.inputState);
            if (attackActor.actor.currentInputState == GameState.InputState.NONE || attackActor.actor.currentInputState == GameState.InputState.NORMAL)
            {
                EndSlip();
            }
            else
            {
                ShowSlip();
            }
        }

        if (currentData.hiterInputState != null)
        {
            foreach (ActorController i in FightSceneManager.instance.actors)
            {
                if (i != attackActor)
                {
                    // Every actor other than the attacker gets the same input state, dead ones
                    // included.
                    i.actor.currentInputState = (GameState.InputState)System.Enum.Parse(typeof(GameState.InputState), currentData.hiterInputState);
                }
            }
        }

        // Saves each scale, sets localScale to one and shrinks particles by the inverse. For
        // example, a scale of 2 rescales particles by 0.5. End reverses this by rescaling by the
        // saved value.
        if (currentData.scaleOne)
        {
            Debug.Log("scale one -------------------");

            if (hitedActor != null)
            {
                hitedActorScale = hitedActor.actor.scale;

                hitedActor.gameObject.transform.localScale = Vector3.one;
                GameTool.RescaleParticleSystem(hitedActor.gameObject, 1f / hitedActorScale);
                hitedActor.actor.scale = 1f;
            }

            atkActorScale = attackActor.actor.scale;

            attackActor.gameObject.transform.localScale = Vector3.one;
            GameTool.RescaleParticleSystem(attackActor.gameObject, 1f / atkActorScale);
            attackActor.actor.scale = 1f;

            scaleChanged = true;
        }



        // A value of 1 renders through the skill camera. A value of 0 returns to the main camera,
        // clears the global supering flag and resumes the bystanders.
        if (currentData.currentCamera == 1)
        {
            skillCamera.enabled = true;
            mainCamera.enabled = false;

            currentCamera = skillCamera;

            GameState.isSupering = true;
        }
        else if (currentData.currentCamera == 0)
        {
            skillCamera.enabled = false;
            mainCamera.enabled = true;

            currentCamera = mainCamera;

            GameState.isSupering = false;

            foreach (ActorController i in FightSceneManager.instance.actors)
            {
                if (i != attackActor)
                {
                    i.ResumeCurrentAnimation();
                }
            }
        }
        else
        {
            currentCamera = null;
            Debug.Log("!!!!!!!!!!!!!!!!!!  carmera data error!");
        }

        // A fadeType of 1 fades to black in, 2 fades out, and any other value leaves the screen
        // alone.
        if (currentData.fadeType == 1)
        {
            FightSceneManager.instance.ui.BlackIn();
        }
        if (currentData.fadeType == 2)
        {
            FightSceneManager.instance.ui.BlackOut();
        }

        speedLine1.gameObject.SetActive(false);
        speedLine2.gameObject.SetActive(false);
        
        // A speedLineType of 1000 selects the second line. Any other value of 0 or more selects
        // the first and becomes its parent's Z rotation in degrees; negative values show neither.
        // Playback is scaled as for Slay.
        if (currentData.speedLineType == 1000)
        {
            Debug.Log("open speed line 2");
            speedLine2.gameObject.SetActive(true);
            speedLine2.playbackSpeed = 1f / Time.timeScale;
        }
        else if (currentData.speedLineType > -1)
        {
            Debug.Log("open speed line 1");
            speedLine1.gameObject.SetActive(true);
            speedLine1.playbackSpeed = 1f / Time.timeScale;
            speedLine1.transform.parent.localRotation = Quaternion.Euler(0, 0, currentData.speedLineType);
        }

        // The mask is rebuilt on every step: it starts with all layers, then each XOR flips one
        // layer off. The three UI layers are always hidden, and "Robot" bystanders are hidden
        // during FIGHT.
        currentCamera.cullingMask = ~0;
        currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("NGUI");
        currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("NGUI2");
        currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("TOTALUI");

        if (FightSceneManager.instance.IsFightState(CourseBase.FightState.FIGHT))
        {
            currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("Robot");
        }

        if (currentData.cameraCullingMask == "Player")
        {
            // Skipping a target on "Robot" means the Robot bit is never flipped a second time, so
            // during FIGHT those actors stay hidden. Note that clearFlags are set on skillCamera
            // even when the main camera is current.
            if (hitedActor != null && hitedActor.gameObject.layer != LayerMask.NameToLayer("Robot"))
            {
                currentCamera.cullingMask ^= 1 << hitedActor.gameObject.layer;
            }
            skillCamera.clearFlags = CameraClearFlags.Skybox;
        }
        else if (currentData.cameraCullingMask == "Actors")
        {
            currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("Ground");
            currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("Egg");
            skillCamera.clearFlags = CameraClearFlags.Depth;
        }
        else if (currentData.cameraCullingMask == "OnlyPlayer")
        {
            if (hitedActor != null && hitedActor.gameObject.layer != LayerMask.NameToLayer("Robot"))
            {
                currentCamera.cullingMask ^= 1 << hitedActor.gameObject.layer;
            }
            currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("Ground");
            currentCamera.cullingMask ^= 1 << LayerMask.NameToLayer("Egg");
            skillCamera.clearFlags = CameraClearFlags.Skybox;
        }

        // Camera placement and motion happen only when the step names an updateType. An unknown
        // target name clears only targetTransform, and an unknown base name clears only
        // cameraBaseTargetTransform.
        if (currentData.updateType != null)
        {
            if (currentData.target == "attacker")
            {
                target = attackActor.playerCenter.transform;
                targetTransform = attackActor.transform;
            }
            else if (currentData.target == "defender")
            {
                target = hitedActor.playerCenter.transform;
                targetTransform = hitedActor.transform;
            }
            else if (currentData.target == "main_camera")
            {
                target = mainCamera.transform;
                targetTransform = mainCamera.transform;
            }
            else if (currentData.target == "last_position")
            {
            }
            else
            {
                targetTransform = null;
            }

            if (currentData.cameraBaseTarget == "attacker")
            {
                cameraBaseTarget = attackActor.playerCenter.transform;
                cameraBaseTargetTransform = attackActor.transform;
            }
            else if (currentData.cameraBaseTarget == "defender")
            {
                cameraBaseTarget = hitedActor.playerCenter.transform;
                cameraBaseTargetTransform = hitedActor.transform;
            }
            else if (currentData.cameraBaseTarget == "main_camera")
            {
                cameraBaseTarget = mainCamera.transform;
                cameraBaseTargetTransform = mainCamera.transform;
            }
            else if (currentData.cameraBaseTarget == "last_position")
            {
            }
            else
            {
                cameraBaseTargetTransform = null;
            }

            // The camera goes to the anchor plus cameraP in the anchor's axes, times the
            // attacker's scale. For example, cameraP (0,2,-5) at scale 1 puts it 5 units behind
            // and 2 above. It then takes the anchor's rotation, optionally turned about its own
            // local axis by cameraRotateAngle degrees.
            currentCamera.transform.position = cameraBaseTarget.position + (cameraBaseTargetTransform.forward * currentData.cameraP.z + cameraBaseTargetTransform.right * currentData.cameraP.x + cameraBaseTargetTransform.up * currentData.cameraP.y) * attackActor.actor.scale;

            currentCamera.transform.rotation = cameraBaseTargetTransform.rotation;

            if (currentData.cameraRotateAxis != null)
            {
                switch (currentData.cameraRotateAxis)
                {
                    case "up":
                        currentCamera.transform.Rotate(Vector3.up, currentData.cameraRotateAngle);
                        break;
                    case "right":
                        currentCamera.transform.Rotate(Vector3.right, currentData.cameraRotateAngle);
                        break;
                    case "forward":
                        currentCamera.transform.Rotate(Vector3.forward, currentData.cameraRotateAngle);
                        break;
                }
            }

            switch (currentData.updateType)
            {
                // "Stand" aims once. Because UpdateSuperSkill has no case for it, the camera then
                // stays put.
                case "Stand":
                    currentUpdateType = currentData.updateType;

                    currentCamera.transform.rotation = cameraBaseTargetTransform.rotation;

                    currentCamera.transform.LookAt(target.position + (targetTransform.forward * currentData.targetP.z + targetTransform.right * currentData.targetP.x + targetTransform.up * currentData.targetP.y) * attackActor.actor.scale);

                    break;
                // "MoveTo" tweens the camera over itweenTime and leaves currentUpdateType as the
                // previous step set it.
                case "MoveTo":
                    Vector3 pos = target.position + (targetTransform.forward * currentData.targetP.z + targetTransform.right * currentData.targetP.x + targetTransform.up * currentData.targetP.y) * attackActor.actor.scale;
                    iTween.MoveTo(currentCamera.gameObject, pos, currentData.itweenTime);
                    break;

                case "MoveAndLook":

                    // "MoveAndLook" tweens the camera toward the point while UpdateSuperSkill
                    // turns it toward target every frame.
                    Vector3 pos4 = target.position + (targetTransform.forward * currentData.targetP.z + targetTransform.right * currentData.targetP.x + targetTransform.up * currentData.targetP.y) * attackActor.actor.scale;
                    iTween.MoveTo(currentCamera.gameObject, pos4, currentData.itweenTime);

                    currentUpdateType = currentData.updateType;
                    break;
                default:
                    // Other names, such as "FlowLookAt", "LookAt" or "RotateAround", are stored
                    // here and driven only by UpdateSuperSkill.
                    currentUpdateType = currentData.updateType;
                    break;
            }

        }

        if (currentData.invokeSkill != null)
        {
            Debug.Log(" ========    invoke");
            // Chains the next step. WaitForSeconds counts scaled time, so a 1 s wait at time scale
            // 0.5 takes 2 real seconds.
            StartCoroutine(WaitCallBack(currentData.invokeSkill, currentData.invokeTime));
        }
    }

    /// <summary>
    /// Tears the super down. The string "null" matches no case in UpdateSuperSkill, so camera
    /// tracking stops. Scales return only if a scaleOne step ran and the value differs. The
    /// attacker goes back to "Robot" only in that case, while the target always does. Everyone
    /// resumes, the time scale returns to 1, the main camera takes over and the target reference is
    /// cleared. scaleChanged is not reset here.
    /// </summary>
    public void End()
    {
        currentUpdateType = "null";

        ClearCamera();
        if (attackActor != null)
        {
            attackActor.actor.isSupering = false;

            attackActor.AnimEventStopAttack();
            attackActor.actor.currentInputState = GameState.InputState.NORMAL;

            if (atkActorScale != attackActor.actor.scale && scaleChanged)
            {
                attackActor.actor.scale = atkActorScale;
                attackActor.gameObject.transform.localScale = Vector3.one * attackActor.actor.scale;
                // Rescaling by the restored scale undoes the earlier 1/scale shrink.
                GameTool.RescaleParticleSystem(attackActor.gameObject, attackActor.actor.scale);

                Transform[] ts = attackActor.GetComponentsInChildren<Transform>(true);
                foreach (Transform t in ts)
                {
                    t.gameObject.layer = LayerMask.NameToLayer("Robot"); ;
                }
            }
        }
        else
        {
            Debug.LogError("1111111111");
        }

        GameState.isSupering = false;

        foreach (ActorController i in FightSceneManager.instance.actors)
        {
            if (i != attackActor)
            {
                i.actor.currentInputState = GameState.InputState.NORMAL;
                i.ResumeCurrentAnimation();
            }
        }

        FightTimeManager.instance.SetTimeScale(1);
        skillCamera.enabled = false;
        mainCamera.enabled = true;
        currentCamera = mainCamera;

        if (hitedActor != null)
        {
            hitedActor.actor.currentInputState = GameState.InputState.NORMAL;

            if (hitedActorScale != hitedActor.actor.scale && scaleChanged)
            {
                hitedActor.actor.scale = hitedActorScale;
                hitedActor.gameObject.transform.localScale = Vector3.one * hitedActor.actor.scale;
                GameTool.RescaleParticleSystem(hitedActor.gameObject, hitedActor.actor.scale);
            }

            Transform[] ts = hitedActor.GetComponentsInChildren<Transform>(true);
            foreach (Transform t in ts)
            {
                t.gameObject.layer = LayerMask.NameToLayer("Robot"); ;
            }
        }


        FightSceneManager.instance.ui.FlyIn();

        foreach (ActorController i in FightSceneManager.instance.actors)
        {
            i.ResumeCurrentAnimation();
            i.actor.currentInputState = GameState.InputState.NORMAL;
        }

        hitedActor = null;
    }

    /// <summary>
    /// Runs the step named by id after time seconds; SuperSkill starts it as a coroutine on this
    /// component.
    /// </summary>
    public IEnumerator WaitCallBack(String id, float time)
    {
        yield return new WaitForSeconds(time);

        SuperSkill(id);
    }

    /// <summary>
    /// Runs every LateUpdate. "FlowLookAt" re-anchors the camera each frame as in SuperSkill and
    /// then aims it. "RotateAround" orbits the target about world up by 1000 times
    /// GameTool.DetalTime degrees per frame.
    /// </summary>
    void UpdateSuperSkill()
    {
        switch (currentUpdateType)
        {
            case "FlowLookAt":
                currentCamera.transform.position = cameraBaseTarget.position + (cameraBaseTargetTransform.forward * currentData.cameraP.z + cameraBaseTargetTransform.right * currentData.cameraP.x + cameraBaseTargetTransform.up * currentData.cameraP.y) * attackActor.actor.scale;
                currentCamera.transform.LookAt(target);
                break;
            case "MoveAndLook":
                currentCamera.transform.LookAt(target);
                break;
            case "LookAt":
                currentCamera.transform.LookAt(target);
                break;
            case "RotateAround":
                currentCamera.transform.RotateAround(target.position, Vector3.up, 1000.0f * GameTool.DetalTime);
                currentCamera.transform.LookAt(target);
                break;
        }
    }

    /// <summary>
    /// Each call adds one to the attacker's counter and shows the fill ratio; for example, 3 of 10
    /// shows 0.3. Reaching SuperSlipTimes triggers FullSlip. This method does not check whether a
    /// window is open.
    /// </summary>
    public void SlipAdd()
    {
        AudioManager.PlaySoundOnce("Sound101_huazhong");
        attackActor.actor.playerSuperCount++;
        FightSceneManager.instance.ui.superUI.SuperEnergyAdd((float)attackActor.actor.playerSuperCount / (float)attackActor.actor.SuperSlipTimes);

        if (attackActor.actor.playerSuperCount >= attackActor.actor.SuperSlipTimes)
        {
            FullSlip();
        }
    }

    /// <summary>
    /// Shows the super UI with an empty bar and timer, then opens the window 0.6 s later. Invoke
    /// looks up the method by name string, so renaming StartSlip would silently break this.
    /// </summary>
    void ShowSlip()
    {
        FightSceneManager.instance.ui.FlyInSuper();
        FightSceneManager.instance.ui.superUI.SuperEnergyAdd(0);
        FightSceneManager.instance.ui.superUI.SuperTime(0);

        Invoke("StartSlip", 0.6f);
    }

    /// <summary>
    /// The window length is a base time plus one slot per required tap. For example, 1 + 10 × 0.2
    /// gives 3 s. For a non-player attacker the length is multiplied again by slipOneTime, so 3
    /// becomes 0.6.
    /// </summary>
    void StartSlip()
    {

        if(attackActor.actor.isPlayer)
        {
            FightSceneManager.instance.ui.teachUI.openBsAddUI();
        }

        sliping = true;
        slipStartTime = Time.time;
        slipTotalTime = GameResources.fightDataBase.slipStartTime + attackActor.actor.SuperSlipTimes * GameResources.fightDataBase.slipOneTime;
        if(!attackActor.actor.isPlayer)
        {
            slipTotalTime = slipTotalTime * GameResources.fightDataBase.slipOneTime;
        }
    }

    /// <summary>
    /// Does nothing unless a window is open, so calling it again or from the NONE/NORMAL input path
    /// is harmless.
    /// </summary>
    void EndSlip()
    {
        if (!sliping)
        {
            return;
        }

        if (hitedActor != null)
        {
            hitedActor.ResumeCurrentAnimation();
        }
        FightSceneManager.instance.ui.teachUI.closeBsAddUI();
        FightSceneManager.instance.ui.FlyOutSuper();
        sliping = false;
    }

    /// <summary>
    /// Clears sliping first so the LateUpdate timeout cannot also run DoSuper2. Both fighters pause
    /// for 1 s while the full effect plays, then the weapon burst starts.
    /// </summary>
    void FullSlip()
    {
        sliping = false;

        attackActor.PauseCurrentAnimation(1.0f);
        if (hitedActor != null)
        {
            hitedActor.PauseCurrentAnimation(1.0f);
        }

        FightSceneManager.instance.ui.superUI.ShowFull(FightSceneManager.instance.ui.superUI.target.position);

        Invoke("EndSlipFull", 1f);
    }

    /// <summary>
    /// Dispatches on weapon type. An unlisted type runs no burst, but the UI still closes.
    /// </summary>
    void EndSlipFull()
    {
        switch (attackActor.actor.weaponType)
        {
            case "Double":
                DoSuperDouble();
                break;
            case "Gun":
                DoSuperGun();
                break;
            case "Shield":
                DoSuperShield();
                break;
            case "Heavy":
                DoSuperHeavy();
                break;
            case "Spear":
                DoSuperSpear();
                break;
        }

        FightSceneManager.instance.ui.teachUI.closeBsAddUI();
        FightSceneManager.instance.ui.FlyOutSuper();
    }

    #region Five Wapen

    void DoSuperShield()
    {
        FightSceneManager.instance.ui.FlyIn();

        attackActor.ChangeState("SuperHeavy1");

        // Spreads the hits over 0.8 s starting at 0.1 s. For example, 4 hits gives tt 0.2 and
        // calls at 0.1, 0.3, 0.5 and 0.7, alternating attack 1, 2, 1, 2. This burst schedules no
        // DoSuper2.
        float tt = 0.8f / (float)attackActor.actor.SuperAttackTimes;

        for (int i = 0; i < attackActor.actor.SuperAttackTimes; i++)
        {
            if (i % 2 == 0)
            {
                Invoke("DoSuperAttackShield1", 0.1f + i * tt);
            }
            else
            {
                Invoke("DoSuperAttackShield2", 0.1f + i * tt);
            }
        }
    }

    void DoSuperAttackShield1()
    {
        Debug.Log("shield invok 1");
        attackActor.AnimEventStartAttack("attack_superEND_1");
    }

    void DoSuperAttackShield2()
    {
        Debug.Log("shield invok 2");
        attackActor.AnimEventStartAttack("attack_superEND_2");
    }

    void DoSuperGun()
    {
        FightSceneManager.instance.ui.FlyIn();

        // Counting from 1 makes the first shot wait one interval; 3 shots come at 1.05, 2.10 and
        // 3.15 s.
        float t = 1.05f;

        attackActor.ChangeState("SuperStart");
        for (int i = 1; i <= attackActor.actor.SuperAttackTimes; i++)
        {
            Invoke("DoSuperAttackGun", i * t);
        }
    }

    void DoSuperAttackGun()
    {
        attackActor.actor.GiveNextAnim("Super2");
    }


    void DoSuperDouble()
    {
        FightSceneManager.instance.ui.FlyIn();

        // Hits land every 0.2 s from time 0, then the finisher runs. For example, 5 hits come at 0
        // to 0.8 s and DoSuper2 at 1.0 s.
        float tt = 0.2f;

        for (int i = 0; i < attackActor.actor.SuperAttackTimes; i++)
        {
            Invoke("DoSuperAttackDouble", i * tt);
        }

        Invoke("DoSuper2", attackActor.actor.SuperAttackTimes * tt);
    }

    void DoSuperAttackDouble()
    {
        // Needs a target. The hit direction is the horizontal line from the attacker's center
        // toward the target's, normalized.
        attackActor.HitedActor(hitedActor, hitedActor.playerCenter.position,
        GameTool.PositionY0(hitedActor.playerCenter.position - attackActor.playerCenter.position).normalized,
        attackActor.actor.GetAttackData("super_windstick"));

        attackActor.HitedPerformance(hitedActor, attackActor.actor.GetAttackData("super_windstick"));
    }

    void DoSuperHeavy()
    {
        FightSceneManager.instance.ui.FlyIn();

        float t = 1.18f;

        attackActor.ChangeState("Super_Hua");
        // The ChangeState call plays the first swing, so only SuperAttackTimes − 1 follow-ups are
        // queued, at 0.5 + i × 1.18 s.
        for (int i = 0; i < attackActor.actor.SuperAttackTimes - 1; i++)
        {
            Invoke("DoSuperAttackHeavy", 0.5f + i * t);
        }
    }

    void DoSuperAttackHeavy()
    {
        attackActor.actor.GiveNextAnim("Super_Hua");
    }


    void DoSuperSpear()
    {
        FightSceneManager.instance.ui.FlyIn();

        // Places the attacker 7 units along the target's forward axis, at ground height, facing
        // the target's center. It re-faces before each thrust, and the finisher follows the last
        // one.
        attackActor.transform.position = GameTool.PositionY0(hitedActor.playerCenter.position) + hitedActor.transform.forward * 7;
        attackActor.RoteWithCenter(hitedActor.playerCenter.position);
        float tt = 0.667f;

        attackActor.AnimEventSuper("spear_bunenghua");

        for (int i = 0; i < attackActor.actor.SuperAttackTimes ; i++)
        {
            Invoke("DoSuperAttackSpear", i * tt);
        }

        Invoke("DoSuper2", attackActor.actor.SuperAttackTimes * tt);
    }

    void DoSuperAttackSpear()
    {
        attackActor.RoteWithCenter(hitedActor.playerCenter.position);
        attackActor.ChangeState("Super_Hua");
    }

    #endregion Five Wapen

    /// <summary>
    /// Plays the finisher for the attacker's weapon. Every weapon except Gun also schedules
    /// ForceEnd after 5 s so the super ends even if nothing else ends it.
    /// </summary>
    void DoSuper2()
    {
        FightSceneManager.instance.ui.FlyIn();
        
        switch (attackActor.actor.weaponType)
        {
            case "Double":
                attackActor.ChangeState("Super_Heavy");
                Invoke("ForceEnd", 5f);
                break;
            case "Gun":
                attackActor.ChangeState("SuperStart");
                break;
            case "Heavy":
                attackActor.ChangeState("Super_Heavy");
                Invoke("ForceEnd", 5f);
                break;
            case "Spear":
                // The spear finisher starts farther out than the burst, at 15 units along the
                // target's forward axis, facing the target's ground point.
                attackActor.transform.position = GameTool.PositionY0(hitedActor.playerCenter.position) + hitedActor.transform.forward * 15;
                attackActor.transform.LookAt(GameTool.PositionY0(hitedActor.playerCenter.position));
                attackActor.ChangeState("Super_Heavy_Start");
                Invoke("ForceEnd", 5f);
                break;
            case "Shield":
                attackActor.ChangeState("SuperHeavy1");
                Invoke("ForceEnd", 5f);
                break;
        }
    }

    public void ForceEnd()
    {
        // Returns early once End has already cleared the attacker's supering flag, so the 5 s
        // fallback does nothing after a normal end.
        if (!attackActor.actor.isSupering)
        {
            return;
        }
        // Kept in a local because End clears hitedActor before both fighters are sent back to
        // "Stand".
        ActorController defender = hitedActor;

        End();



        attackActor.ChangeState("Stand");
        if (defender != null)
        {
            defender.ChangeState("Stand");
        }
    }
    #endregion  controller

    /// <summary>
    /// Hides the speed lines and disables the skill camera without enabling the main one; End does
    /// that afterwards.
    /// </summary>
    public void ClearCamera()
    {
        speedLine1.gameObject.SetActive(false);
        speedLine2.gameObject.SetActive(false);
        skillCamera.enabled = false;
    }
}
