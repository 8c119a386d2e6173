/*
 * Keeps one shared GiftRewardUI. GetInstance builds it from the reward prefab under the given
 * parent on first use, then activates it and broadcasts start on every call. CloseInstance
 * destroys that component and clears the cache.
 */
using UnityEngine;
public class GiftRewardManager
{
    static GiftRewardUI instanceUI = null;
    public static GiftRewardUI GetInstance(GameObject parent)
    {
        if (instanceUI == null)
        {
            GameObject temp = Resources.Load("UI/prefab/home/reward", typeof(GameObject)) as GameObject;
            instanceUI = NGUITools.AddChild(parent, temp).GetComponent<GiftRewardUI>();
        }
        instanceUI.gameObject.SetActive(true);
        instanceUI.BroadcastMessage("start");
        return instanceUI;
    }
    public static void CloseInstance()
    {
        Object.Destroy(instanceUI);
        instanceUI = null;
    }
}
