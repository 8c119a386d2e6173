/*
 * Pickup that falls onto the battlefield. Each late frame it reverses its horizontal velocity
 * while outside the battlefield radius, and marks itself Ground once it is below height 1.5. GetIt
 * consumes it, playing a sound and a pickup effect.
 */
using UnityEngine;

public class Egg : MonoBehaviour
{
    public int ownerIndex;

    public State state = State.Hidden;

    /// <summary>
    /// 下落血量
    /// </summary>
    public float dropHp;

    /// <summary>
    /// 碰到人后的特效
    /// </summary>
    public GameObject getEffect;

    public enum State
    {
        Null,
        Hidden,//隐藏
        Drop,//下落
        Ground,//地上
    }

    void LateUpdate()
    {
        if (Vector3.Distance(GameTool.PositionY0(transform.position), Vector3.zero) > GameState.BATTLEFIELD_RANGE)
        {
            // Negating x and z reverses its horizontal motion and keeps its vertical speed.
            rigidbody.velocity = new Vector3(-rigidbody.velocity.x, rigidbody.velocity.y, -rigidbody.velocity.z);
        }

        // Ground is decided by height alone, whatever the state was before.
        if (transform.position.y < 1.5f)
        {
            state = State.Ground;
        }
    }

    public void GetIt()
    {
        state = State.Null;
        gameObject.SetActive(false);
        AudioManager.PlaySoundOnce("Sound17_shuangdaochuanci");
        Instantiate(getEffect, transform.position, Quaternion.identity);
    }
}
