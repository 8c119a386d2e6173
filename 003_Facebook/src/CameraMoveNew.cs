/*
 * Positions and sizes the orthographic fight camera each LateUpdate. It follows the player's focus
 * point alone, or the midpoint of player and enemy, and widens the view as they move apart. The
 * base size and minimum distance come from the PvP field flag or the fight mode. DieHit holds the
 * camera over a dying actor with a zoom, optional motion blur and slowed fight time. After a delay
 * a callback undoes these and reports the death to the fight course. Temporary effects are added
 * on top of the computed size and position: blurScale, startScale and a shake.
 */
using UnityEngine;

public class CameraMoveNew : MonoBehaviour 
{
    #region Public var

    [HideInInspector]
    public static CameraMoveNew instance;
    public float blurScale; 
    public float blurScaleSpeed;
    public float startScale; 
    public float startScaleSpeed;

    #endregion

    #region Private var

    Vector3 target;
    Vector3 idealPos;
    Transform cachedTransform;
    float minDistance;
    float baseSize;

    /// <summary>
    /// Last known focus positions of the player (p) and enemy (n); a null focus leaves the previous
    /// value in place.
    /// </summary>
    Vector3 p;
    Vector3 n;
    public float size;

    bool shakeing;
    float shakeStartTime;

    #endregion

    #region  Api
    void Awake()
    {
        cachedTransform = transform;
    }

    void Start()
    {
        instance = this;

        p = Vector3.zero;
        n = Vector3.zero;
        target = Vector3.zero;

        // Restarting the dieMove timer makes the first cameraDieSmoothTime seconds use
        // cameraDieSmoothSpeed.
        FightTimeManager.instance.SetStartTime("dieMove", true, this);

        // Uses the same offset as LateUpdate: cameraY above the target and cameraZ back along Z.
        transform.position = new Vector3(target.x, target.y + GameResources.fightDataBase.cameraY, target.z - GameResources.fightDataBase.cameraZ);
        transform.LookAt(target);
        idealPos = cachedTransform.position;
    }

    void LateUpdate()
    {
        // While a death is shown, normal framing is skipped entirely; size eases toward
        // cameraDieSize and the camera sits over diePosion.
        if (dieHit)
        {
            size = iTween.FloatUpdate(size, GameResources.fightDataBase.cameraDieSize, GameResources.fightDataBase.cameraDieSizeSpeed);
            camera.orthographicSize = size;
            cachedTransform.position = new Vector3(diePosion.position.x, diePosion.position.y + GameResources.fightDataBase.cameraY, diePosion.position.z - GameResources.fightDataBase.cameraZ);

            return;
        }
        // The PvP field check wins over fight mode; PV2 and PVM change only baseSize and keep the
        // earlier minDistance.
        if (GameState.inPvpField)
        {
            minDistance = GameResources.fightDataBase.cameraMinDistancePvp;
            baseSize = GameResources.fightDataBase.cameraBaseSizePvp;
        }else if(GameState.fightMode == GameState.FightMode.PV2)
        {
            baseSize = GameResources.fightDataBase.cameraBaseSizePv2;
        }
        else if (GameState.fightMode == GameState.FightMode.PVM)
        {
            baseSize = GameResources.fightDataBase.cameraBaseSizePvM;
        }else
        {
            minDistance = GameResources.fightDataBase.cameraMinDistancePve;
            baseSize = GameResources.fightDataBase.cameraBaseSizePve;
        }

        float smoothSpeed = 0;

        if (FightTimeManager.instance.GetTimePass("dieMove", this) > 0 && FightTimeManager.instance.GetTimePass("dieMove", this) < GameResources.fightDataBase.cameraDieSmoothTime)
        {
            smoothSpeed= GameResources.fightDataBase.cameraDieSmoothSpeed;
        }else
        {
            smoothSpeed = GameResources.fightDataBase.cameraSmoothSpeed;
        }

        // CameraReset's flag lasts one frame; with smoothSpeed 0, the two-actor branch sets
        // idealPos directly.
        if(reset)
        {
            smoothSpeed = 0;
            reset = false;
        }
        
        
        if (FightSceneManager.instance.fightCourse.enemy.cameraFocus != null)
        {
            n = FightSceneManager.instance.fightCourse.enemy.cameraFocus.position;
        }
        if (FightSceneManager.instance.fightCourse.player.cameraFocus != null)
        {
            p = FightSceneManager.instance.fightCourse.player.cameraFocus.position;
        }

        // After the fight, both points collapse onto the winner, so the midpoint is the winner and
        // dist is 0, giving baseSize.
        if (FightSceneManager.instance.IsFightState(CourseBase.FightState.OVER))
        {
            if (FightSceneManager.instance.fightCourse.playerIsWinner)
            {
                n = p;
            }else
            {
                p = n;
            }
        }
        if (GameState.playerView)
        {
            // The target is p passed through GameTool.PositionY0 and then raised one unit.
            target = GameTool.PositionY0( p) + Vector3.up;
            camera.orthographicSize = baseSize;

            idealPos = new Vector3(target.x, target.y + GameResources.fightDataBase.cameraY, target.z - GameResources.fightDataBase.cameraZ);
            cachedTransform.position = Vector3.Lerp(cachedTransform.position, idealPos,GameTool.DetalTime * smoothSpeed);
        }
        else
        {
            target = (p + n) / 2;

            idealPos = new Vector3(target.x, target.y + GameResources.fightDataBase.cameraY, target.z - GameResources.fightDataBase.cameraZ);

            if (smoothSpeed > 0)
            {
                cachedTransform.position = Vector3.Lerp(cachedTransform.position, idealPos, GameTool.DetalTime * smoothSpeed);
            }else
            {
                cachedTransform.position = idealPos;
            }
            
            float dist = Vector3.Distance(p, n);
            
            // Example: baseSize 5, minDistance 10, dist 14, cameraSizeScale 0.5 gives 5 + 4 * 0.5
            // = 7.
            if(dist > minDistance)
            {
                camera.orthographicSize = baseSize + (dist - minDistance) * GameResources.fightDataBase.cameraSizeScale;
            }else
            {
                camera.orthographicSize = baseSize;
            }
        }
        // blurScale shrinks by blurScaleSpeed per frame, not per second; the effect stops once it
        // reaches zero or below.
        if(blurScale > 0)
        {
            camera.orthographicSize -= blurScale;
            blurScale -= blurScaleSpeed;
        }

        // With CameraStart's values, the view starts 10 wider and returns to normal in about 3.3
        // seconds at 3 per second.
        if(startScale > 0)
        {
            camera.orthographicSize += startScale;
            startScale -= startScaleSpeed * GameTool.DetalTime;
        }

        // Offsets the camera up to one unit per frame for 1.5 real seconds; real time means slowed
        // fight time does not lengthen the shake.
        if (shakeing)
        {
            cachedTransform.position += Random.insideUnitSphere;
            if (Time.realtimeSinceStartup - shakeStartTime > 1.5f)
            {
                shakeing = false;
            }
        }
    }

    public void StartShake()
    {
        shakeing = true;
        shakeStartTime = Time.realtimeSinceStartup;
    }

    #endregion

    #region  Die

    public Transform diePosion;
    public bool dieHit;

    public void DieHit(Transform p, Actor actor)
    {
        // In PVM an NPC death skips the zoom and slowdown, and only reports the death after 4
        // seconds.
        if(GameState.fightMode == GameState.FightMode.PVM && !actor.isPlayer)
        {
            Invoke("DieCallBackNpc", 4);

            return;
        }
        diePosion = p;
        dieHit = true;
        size = GameResources.fightDataBase.cameraDieSizeStart;

        // Blur is turned on only when GameSetting.LD is false, but DieCallBack turns it off in
        // every case.
        if (!GameSetting.LD)
        {
            UnityEngine.Camera.main.GetComponent<MotionBlur>().enabled = true;
        }
        FightTimeManager.instance.SetTimeScale(GameResources.fightDataBase.cameraDieHitTimeScale);

        if (actor.isPlayer)
        {
            Invoke("DieCallBackPlayer", GameResources.fightDataBase.cameraDieHitInvokeTime);
        }else
        {
            Invoke("DieCallBackNpc", GameResources.fightDataBase.cameraDieHitInvokeTime);
        }
    }

    public void DieCallBackPlayer()
    {
        DieCallBack();
        FightSceneManager.instance.fightCourse.ActorDie(true);
    }

    public void DieCallBackNpc()
    {
        DieCallBack();

        
        CheckWarMessage.INSTANCE.checkWar(0);
        FightSceneManager.instance.fightCourse.ActorDie(false);
    }

    /// <summary>
    /// Clears dieHit so normal framing resumes, and restores fight time and a time scale of 1. It
    /// restarts dieMove so the camera glides back at the die smoothing speed.
    /// </summary>
    private void DieCallBack()
    {
        dieHit = false;
        UnityEngine.Camera.main.GetComponent<MotionBlur>().enabled = false;

        FightTimeManager.instance.FightTimeResume();
        FightTimeManager.instance.SetStartTime("dieMove", true, this);
        FightTimeManager.instance.SetTimeScale(1);
    }
    #endregion

    
    /// <summary>
    /// Shows the camera and starts the zoom-in that LateUpdate applies through startScale.
    /// </summary>
    public void CameraStart()
    {
        gameObject.SetActive(true);
        gameObject.GetComponent<Camera>().enabled = true;
        startScale = 10;
        startScaleSpeed = 3;
    }

    bool reset;
    public void CameraReset()
    { 
        reset = true;
    }
}
