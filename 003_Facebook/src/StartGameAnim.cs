/*
 * On start, runs GC and plays "start.mp4" full screen, which input can cancel. It waits two
 * end-of-frame steps, then PlayBack runs GC again and calls UITool.inFightFirst with the async
 * field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartGameAnim : MonoBehaviour
{
	private bool isLoadScene;
	private AsyncOperation async;
	void Start ()
	{
		GameTool.GC();
        TeacherData.screen = "startgame";

        StartCoroutine(PlayLogoVedio(PlayBack));

	}

    IEnumerator PlayLogoVedio(Action callback)
    {
        Handheld.PlayFullScreenMovie("start.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

        // The two frame waits let the movie view come up before the callback runs.
        yield return new WaitForEndOfFrame();
        
        //等待加载视频界面 几帧
        yield return new WaitForEndOfFrame();
        
        if (callback != null)
        {
            callback();
        }
    }


    private void PlayBack()
    {
        GameTool.GC();
        UITool.inFightFirst(async);
    }
}
