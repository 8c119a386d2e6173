/*
 * Central spawner for fight-scene visuals. Start registers each prefab in effectDatas under its
 * GameObject name. It then creates HUD text and sprite widgets under HUDRoot.go, plus an HP-bar
 * widget in PVM fights only. Other code reaches it through the static instance, so Start must have
 * run before any Show* call or any SetEffect or SetHitEffect call; those two look prefabs up by
 * name and parent the clones under effectBase. Hit effects are frozen right after spawning and
 * resumed later by a coroutine, while celebration effects are scheduled with Invoke at random
 * cumulative delays and destroyed after three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("RobotWar/FightScene/EffectManager")]
public class EffectManager : MonoBehaviour
{
    //特效预设列表
    public GameObject[] effectDatas;
    public GameObject effectBase;

    /// <summary>
    /// Prefab lookup keyed by GameObject name; two prefabs in effectDatas with the same name make
    /// Add throw in Start.
    /// </summary>
    Dictionary<string, GameObject> effects;
    GameObject effectGo;

    /// <summary>
    /// Assigned in Start; the static helpers and the instance methods all go through this
    /// reference, so a second EffectManager replaces the first.
    /// </summary>
    public static EffectManager instance;

    #region 不同特效的HUD
    public GameObject damageprefab;
    HUDText mTextDamage;

    public GameObject damageprefabPoison;
    HUDText mTextDamagePoison;

    public GameObject hpupprefab;
    HUDText mTextHpup;

    public GameObject crithitprefab;
    HUDText mTextCrithit;

    public GameObject debuffWordsPrefab;
    HUDSprite debuffWords;

    public GameObject hudHpPrefab;
    HUDHp hudHp;

    public bool hudHpShow;
    #endregion

    #region 恭喜特效
    public GameObject lihuaPrefab;
    public GameObject flowerPrefab;
    #endregion

    void Start()
    {
        instance = this;
        effects = new Dictionary<string, GameObject>();

        foreach (GameObject effect in effectDatas)
        {
            effects.Add(effect.name, effect);
            // When GameSetting.LD is off, each prefab is spawned once far outside the battlefield,
            // with this object's layer; nothing in this class destroys those copies.
            if (!GameSetting.LD)
            {
                SetEffect(effect.name, new Vector3(1000000, -100000, 1000000), Quaternion.identity, 1f, this.transform);
            }
        }

        GameObject go = NGUITools.AddChild(HUDRoot.go, damageprefab);
        mTextDamage = go.GetComponentInChildren<HUDText>();

        go = NGUITools.AddChild(HUDRoot.go, damageprefabPoison);
        mTextDamagePoison = go.GetComponentInChildren<HUDText>();

        go = NGUITools.AddChild(HUDRoot.go, hpupprefab);
        mTextHpup = go.GetComponentInChildren<HUDText>();

        go = NGUITools.AddChild(HUDRoot.go, crithitprefab);
        mTextCrithit = go.GetComponentInChildren<HUDText>();

        go = NGUITools.AddChild(HUDRoot.go, debuffWordsPrefab);
        debuffWords = go.GetComponentInChildren<HUDSprite>();

        // hudHp is created only in PVM mode, so AddHudHp, UpdateHudHp and CloseHudHp require that
        // mode.
        if (GameState.fightMode == GameState.FightMode.PVM)
        {
            go = NGUITools.AddChild(HUDRoot.go, hudHpPrefab);
            hudHp = go.GetComponentInChildren<HUDHp>();
        }
    }

    /// <summary>
    /// 创建一个打击效果
    /// </summary>
    public void SetHitEffect(string name, Vector3 point, bool random, float pauseTime)
    {
        // Unlike SetEffect, an unknown name throws KeyNotFoundException here, and the low-effect
        // filter is not applied.
        GameObject e = Instantiate(effects[name], point, Quaternion.identity) as GameObject;
        e.name = name;
        e.transform.parent = instance.effectBase.transform;
        // random moves the spawn point by a unit-length vector in a random direction.
        if (random)
        {
            e.transform.position += UnityEngine.Random.onUnitSphere;
        }
        // Each particle system is advanced 0.02 s so a first frame shows, then paused;
        // PauseParticleSystem resumes them after pauseTime, e.g. 0.05 s for FirePool's Bomb hit.
        ParticleSystem[] ps = e.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in ps)
        {
            p.Simulate(0.02f);
            p.Pause();
        }
        instance.StartCoroutine(instance.PauseParticleSystem(e, pauseTime));
    }

    /// <summary>
    /// Runs on instance; it waits pauseTime seconds of scaled time, then plays every particle
    /// system found under e at that moment.
    /// </summary>
    public IEnumerator PauseParticleSystem(GameObject e, float pauseTime)
    {
        yield return new WaitForSeconds(pauseTime);
        ParticleSystem[] ps = e.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in ps)
        {
            p.Play();
        }
    }

    /// <summary>
    /// 创建一个特效
    /// </summary>
    public GameObject SetEffect(string name, Vector3 point, Quaternion rotation, float scale, Transform parent)
    {
        // Filtered names return null before the dictionary lookup, so callers must accept null.
        if (IsLowEffect(name))
        {
            return null;
        }
        try
        {
            GameObject e = Instantiate(effects[name], point, rotation) as GameObject;
            e.name = name;
            e.transform.parent = instance.effectBase.transform;
            // Scale is applied to the transform and, through GameTool.RescaleParticleSystem, to
            // the particles; parent only supplies the layer, since the clone is parented under
            // effectBase.
            e.transform.localScale = Vector3.one * scale;
            GameTool.RescaleParticleSystem(e, scale);
            e.layer = parent.gameObject.layer;
            return e;
        }
        catch (KeyNotFoundException exception)
        {
            Debug.LogError(exception + " effect name " + name);
            return null;
        }
    }

    public void SetGroundEffect(string name, Transform parent, float scale)
    {
        // The clone is parented at the local origin of the given transform, so it follows that
        // object; an EffectGround component is added and aimed at the same transform.
        GameObject e = Instantiate(effects[name]) as GameObject;
        e.AddComponent<EffectGround>();
        EffectGround eg = e.GetComponentInChildren<EffectGround>();
        eg.target = parent;
        e.name = name;
        e.transform.parent = parent;
        e.transform.localPosition = Vector3.zero;
        GameTool.RescaleParticleSystem(e, scale);
    }

    public static void ShowLifeUp(int value, Transform position)
    {
        instance.mTextHpup.Add(value, Color.green, 0f, position);
    }

    /// <summary>
    /// type 0 is normal damage in red, 1 is critical in yellow and 2 is poison in red plus blue;
    /// any other value shows nothing. The value is negated, so a positive amount of damage is
    /// displayed as negative.
    /// </summary>
    public static void ShowDamage(int value, Transform position, int type)
    {
        switch (type)
        {
            case 1:
                instance.mTextCrithit.Add(-value, Color.yellow, 0f, position);
                break;
            case 0:
                instance.mTextDamage.Add(-value, Color.red, 0f, position);
                break;
            case 2:
                instance.mTextDamagePoison.Add(-value, Color.red + Color.blue, 0f, position);
                break;
        }
    }

    public static void ShowDebuffWord(string debuff, Transform position)
    {
        instance.debuffWords.Add(debuff, 0f, position);
    }

    #region 恭喜特效
    public void CreateLiHua()
    {
        float time = 0;
        // Twenty launches are scheduled at running totals of random 0.5–1.5 s gaps, so the show
        // spans about 10–30 s; the sound plays once, right away.
        for (int i = 0; i < 20; i++)
        {
            float x = Random.Range(0.5f, 1.5f);
            time += x;
            Invoke("CreateOneLihua", time);
        }
        AudioManager.PlaySoundOnce("Sound27_lihua");
    }

    Color[] colors = new Color[]{
        new Color(0, 1, 0.38039215686f),
        new Color(0.36470588235f, 0.0941176470588f,0.92549019607f),
        Color.white,
        Color.red,
        new Color (0, 1, 1),
        new Color(0.45882352941f, 0.8117647058823f,1),
        new Color(0.45882352941f, 0.25490196078f,0.53333333333f)};

    public void CreateOneLihua()
    {
        GameObject go = Instantiate(lihuaPrefab) as GameObject;
        // Integer Random.Range excludes the maximum, so x is -10..9, and y and z are 5..9.
        go.transform.position = new Vector3(Random.Range(-10, 10), Random.Range(5, 10), Random.Range(5, 10));
        ParticleSystem ps = go.GetComponentInChildren<ParticleSystem>();
        // Each firework takes a random start color from the colors table.
        ps.startColor = colors[Random.Range(0, colors.Length)];
        Destroy(go, 3);
    }

    public void CreateFlowers()
    {
        float time = 0;
        // Five flowers at cumulative random 0.2–0.5 s gaps, so the last one appears 1–2.5 s after
        // the call.
        for (int i = 0; i < 5; i++)
        {
            float x = Random.Range(0.2f, 0.5f);
            time += x;
            Invoke("CreateOneFlower", time);
        }
    }

    public void CreateOneFlower()
    {
        GameObject go = Instantiate(flowerPrefab) as GameObject;
        go.transform.position = new Vector3(Random.Range(-5, 5), Random.Range(3, 5), Random.Range(-1, -2));
        Destroy(go, 3);
    }
    #endregion

    #region 头顶的hudHp
    public void AddHudHp(Transform t, float scale)
    {
        instance.hudHp.Add(t, scale);
    }

    public void UpdateHudHp(int id, int currentHp, int totalHp)
    {
        // The fill is passed as a 0..1 fraction, e.g. 250 of 1000 gives 0.25; a totalHp of 0 gives
        // infinity or NaN.
        instance.hudHp.SetHp(id, (float)currentHp / (float)totalHp);
    }

    public void CloseHudHp(int id)
    {
        instance.hudHp.DeleteAt(id);
    }
    #endregion
    public static string[] lowEffects = new string[] 
    {
        "MoveDust",
        "MoveDustBack",
    };
    /// <summary>
    /// Returns true only when GameSetting.LD is on, FightSceneManager.instance.lowEffect is on, and
    /// the name exactly matches an entry in lowEffects.
    /// </summary>
    public static bool IsLowEffect(string e)
    {
        if (!GameSetting.LD)
        {
            return false;
        }

        if (!FightSceneManager.instance.lowEffect)
        {
            return false;
        }

        foreach (string le in lowEffects)
        {
            if (e == le)
            {
                return true;
            }
        }

        return false;
    }
}
