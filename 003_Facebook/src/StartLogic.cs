using System;
using UnityEngine;

public class StartLogic : MonoBehaviour
{
    public Animator animator;
	private bool isLoadScene;
	private AsyncOperation async;
	void Start ()
	{
        TeacherData.screen = "startgame";
		AudioManager.PlayMusic("Music3_PVE_ver02");
        TalkingDataManager.OnEvent("App:Cutscene");
	}
	
	void Update ()
	{
		// Escape, or reaching the "over" animator state, ends the cutscene.
		if(Input.GetKeyDown(KeyCode.Escape) || animator.GetCurrentAnimatorStateInfo(0).IsName("over"))
		{
            StartOver();
		}
	}

    /// <summary>
    /// The skip button records its own event, then ends the same way as watching to the end.
    /// </summary>
    public void Click()
    {
        CheckWarMessage.INSTANCE.SkipStart();
        TalkingDataManager.OnEvent("App:Cutscene_Skip");
        StartOver();
    }

    private void StartOver()
    {
        isLoadScene = true;
        GameTool.GC();
        UITool.inFightFirst(async);
    }
}
