/*
 * Runs the 3D printer scene. Start creates a single reward egg from a prefab under egg, hides it,
 * and records where the camera starts. openConcel plays every particle system and schedules a
 * looping sound 0.8 s later through updatePlayTime, and stopConcelDH clears the particles. OpenEgg
 * shows the egg, plays its animation and scale tween and starts the camera tween; that tween's end
 * handler, cameroGoDhEnd, opens the hand on the 2D panel. stopConcel hides the eggs and puts the
 * camera back.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrintConcol : MonoBehaviour {

    public List<ParticleSystem> particleList;
    public List<GameObject> eggList = new List<GameObject>();
    public GameObject concel;
    public GameObject egg;
    public GameObject cameroObject;
    private GameObject temp;
    private Vector3 cameoStartP;
    private GameObject partRewardUI;
    private float endTime;
    private bool isPlayTimeStart = false;
    private bool isPlay = false;
    
    
    /************相机运动**************/
    public void cameroGoDh()
    {
        TweenPosition[] tp = cameroObject.GetComponents<TweenPosition>();
        TweenPosition.MyStart(tp[0]);
    }
    public void cameroGoDhEnd()
    {
        partRewardUI.SendMessage("openHand");
    }
	// Use this for initialization
	void Start () {
         // Relies on PartsRewardLogic having renamed reward2D to "PartReward2D".
         partRewardUI = GameObject.Find("PartReward2D");
        temp = Resources.Load("UIBJ/WarBox/Prefabs/baoxiang/baoxiangReward") as GameObject;
        int i = 0;
        //ngui bao bei
        GameObject temp1 = NGUITools.AddChild(egg, temp);
        // The one egg gets id 0, and OpenEgg always uses eggList[0].
        temp1.SendMessage("setId", i);
        eggList.Add(temp1);
        UITool.CloseUI(temp1);
        temp = null;

        this.cameoStartP = this.cameroObject.transform.localPosition;

	}
    public void Update() {
        this.updatePlayTime();
    }
    private void updatePlayTime() {
        if (this.isPlayTimeStart) {
            // Compares against scaled Time.time. Clearing the flag makes the loop sound start once
            // rather than every frame.
            if (Time.time >= endTime) {
                AudioManager.PlaySoundLoop("Sound42_3Dnengliangchixu", string.Empty, string.Empty);
                this.isPlayTimeStart= false;
            }
        }

    }
    /**打开 粒子最下面的打开动画 */
    public void openConcel()
    {
        UITool.OpenUI(concel);
        for (int ii = 0; ii < particleList.Count; ii++)
        {
            particleList[ii].Play();
        }
        this.endTime = Time.time + 0.8f;
        this.isPlayTimeStart = true;
    }
    /**关闭*/
    public void stopConcelDH()
    {
        for (int ii = 0; ii < particleList.Count; ii++) {
            particleList[ii].Clear();
        }
        UITool.CloseUI(concel);
    }
    /**再次重置 */
    public void stopConcel()
    {
        for (int i = 0; i < eggList.Count; i++) { 
            UITool.CloseUI(eggList[i]); 
        }
        // Restores the position captured in Start, so each camera tween starts from the same
        // place.
        this.cameroObject.transform.localPosition = cameoStartP;
    }
    /**开蛋 */
    public void OpenEgg()
    {
        UITool.OpenUI(eggList[0]);
        EggTx ngui=eggList[0].GetComponentInChildren<EggTx>();
        ngui.closeTx();
        AnimPlayer dh1= eggList[0].GetComponentInChildren<AnimPlayer>();
        dh1.PlayAnim("baoxiang00");
        TweenScale tsss = eggList[0].GetComponent<TweenScale>();
        TweenScale.MyStart(tsss);
        this.cameroGoDh();
    }
}
