/*
 * Fog hazard. When the fight starts, Update spawns the fog GUITexture, starts its particles and
 * tweens its children to grey at alphaColor over fadeInTime. After startTime seconds,
 * TweenColorLoop starts an endless ping-pong toward pingpongColor. The fog is hidden outside
 * fights and during supers. EffectCheck centers the fog on an actor's screen position and sizes it
 * from scale0 and the camera's orthographic size.
 */
using UnityEngine;

public class FieldMist : FieldEffect
{
    public GUITexture mistPrefab;
    GUITexture mist;
    ParticleSystem mistParticle;

    float scale0;
    float scaleM;

    bool inited;

    /// <summary>
    /// 雾出现的时间
    /// </summary>
    float fadeInTime = 5;
    /// <summary>
    /// 雾出现的最终颜色值
    /// </summary>
    byte alphaColor = 117;
    /// <summary>
    /// 开始变化位置的色差的时间
    /// </summary>
    float startTime = 15;
    /// <summary>
    /// 雾的色差的最终值
    /// </summary>
    byte pingpongColor = 200;
    /// <summary>
    /// 色差变化所用时间
    /// </summary>
    float pingpongFadeinTime = 5;
    /// <summary>
    /// 色差变化的延迟
    /// </summary>
    float pingpangDelayTime = 5;

    // Update is called once per frame
    void Update()
    {
        // Before initialization mist is null, so the guard is what lets this branch run outside
        // fights.
        if (!FightSceneManager.instance.IsFighting)
        {
            if (mist != null)
            {
                mist.gameObject.SetActive(false);
            }
            return;
        }

        if (!inited)
        {
            mist = Instantiate(mistPrefab) as GUITexture;
            mist.transform.parent = transform;
            mistParticle = mist.GetComponentInChildren<ParticleSystem>();
            mistParticle.Play();
            mist.gameObject.SetActive(true);
            inited = true;

            foreach (GUITexture tex in mist.GetComponentsInChildren<GUITexture>())
            {
                // Grey 127 with alphaColor 117 gives about 0.5 grey at alpha 117/255 ≈ 0.46.
                iTween.ColorTo(tex.gameObject, (Color)new Color32(127, 127, 127, alphaColor), fadeInTime);
            }
            // Invoke counts scaled game time, not the fight clock.
            Invoke("TweenColorLoop", startTime);
        }

        if (GameState.isSupering)
        {
            mist.gameObject.SetActive(false);
        }
        else
        {
            mist.gameObject.SetActive(true);
        }
    }

    void TweenColorLoop()
    {
        foreach (GUITexture tex in mist.GetComponentsInChildren<GUITexture>())
        {
            // After pingpangDelayTime, alpha moves toward pingpongColor/255 (200/255 ≈ 0.78 by
            // default) over pingpongFadeinTime and back, repeating.
            iTween.ColorTo(tex.gameObject, iTween.Hash("color", new Color(0.5f, 0.5f, 0.5f, pingpongColor / 255f),
            "time", pingpongFadeinTime,
                "delay", pingpangDelayTime,
                "looptype", iTween.LoopType.pingPong));
        }
    }

    public override void SplitData(string[] dataStr)
    {
        // Fields 3–4 are read when there are more than 3 fields, and 5–8 when there are more than
        // 5, so a valid line has 3, 5, or 9 or more fields.
        scale0 = float.Parse(dataStr[2]);
        if (dataStr.Length > 3)
        {
            alphaColor = byte.Parse(dataStr[3]);
            fadeInTime = float.Parse(dataStr[4]);
        }
        if (dataStr.Length > 5)
        {
            pingpongColor = byte.Parse(dataStr[5]);
            startTime = float.Parse(dataStr[6]);
            pingpongFadeinTime = float.Parse(dataStr[7]);
            pingpangDelayTime = float.Parse(dataStr[8]);
        }
    }

    public override void EffectCheck(ActorController actorController)
    {
        if (mist == null)
        {
            return;
        }
        // GUITexture positions are in viewport units from 0 to 1, so the screen point is divided
        // by the screen size; e.g. x 480 on a 960-wide screen gives 0.5.
        Vector3 humanPosition = Camera.main.WorldToScreenPoint(actorController.playerCenter.position);
        float x = humanPosition.x / Screen.width;
        float y = humanPosition.y / Screen.height;
        mist.transform.position = new Vector3(x, y, mist.transform.position.z);

        // A larger orthographicSize shrinks the fog; y is multiplied by the aspect ratio so width
        // and height cover the same number of screen pixels.
        float f = scale0 / Camera.main.orthographicSize;
        mist.transform.localScale = new Vector3(f, f * Screen.width / Screen.height, 1f);
    }
}
