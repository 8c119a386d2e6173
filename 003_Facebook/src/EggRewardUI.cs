/*
 * Runs one reward box. clickLogic turns off the box collider, reopens txGuang, sizes its particles
 * from count, plays a sound and sends partRewardUI closHand. An iTween shake of the object calls
 * dhStart when it completes. dhStart plays baoxiang04 and, only for id 0, sets isDH, so Update
 * waits for that animation to end, sends closeWhite and closeRewardDh, and turns the collider back
 * on. For other ids the collider stays off until openBox turns it on and sends openHand.
 */
using UnityEngine;

public class EggRewardUI : MonoBehaviour {
    public GameObject txGuang;
    private int id;//0为奖励 1为钱2为点券5为金币
    private bool isDH = false;
    private AnimPlayer animPlayer;
    GameObject partRewardUI;
    GameObject partsRewardLogic;
    ParticleSystem particleSystem;
    BoxCollider box;
    private int count = 0;
    /// <summary>
    /// Shake amounts picked by count, which must stay within 0 to 2.
    /// </summary>
    Vector3[] vlist = new Vector3[] { new Vector3(0.05f, 0.05f, 0), new Vector3(0.08f, 0.08f, 0), new Vector3(0.14f, 0.14f, 0) };
	// Use this for initialization
	void Start () {
        partRewardUI = GameObject.Find("PartReward2D");
        box = gameObject.GetComponent<BoxCollider>();
        partsRewardLogic = GameObject.Find("PartsRewardLogic");
	}
	
	// Update is called once per frame
	void Update () {
        if (isDH)
        {
            if (animPlayer.isNameAndOver("baoxiang04"))
            {
                partRewardUI.SendMessage("closeWhite");
                partsRewardLogic.SendMessage("closeRewardDh");
                box.enabled = true;
                isDH = false;
            }
        }
	}

    public void setId(int num)
    {
        id = num;
    }

    public void dhStart()
    {
        if (animPlayer == null)
        {
            animPlayer = gameObject.GetComponentInChildren<AnimPlayer>();
        }
        animPlayer.PlayAnim("baoxiang04");
        if (id == 0)
        {
            isDH = true;
        }
    }

    public void clickLogic()
    {
        box.enabled = false;
        UITool.CloseUI(txGuang);
        UITool.OpenUI(txGuang);
        if (particleSystem == null)
        {
            particleSystem = txGuang.GetComponentInChildren<ParticleSystem>();
        }
        // Example: count 0 gives 50 particles at 10 per second.
        particleSystem.maxParticles = 50 * (count+1);
        particleSystem.emissionRate = 10 * (count+1);
        AudioManager.PlaySoundOnce("Sound109_diandan2");
        iTween.ShakePosition(gameObject, iTween.Hash("amount", vlist[count], "time", 1f, "islocal", false, "oncomplete", "dhStart", "oncompletetarget", gameObject));
        partRewardUI.SendMessage("closHand");
    }

    public void openBox()
    {
        box.enabled = true;
        partRewardUI.SendMessage("openHand");
    }
}
