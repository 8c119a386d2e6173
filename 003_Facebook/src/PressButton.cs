/*
 * Turns a held press into repeated step messages. On press-down it sends setMyNum with num to
 * hire. While held, it sends pressAdd or pressReduce (chosen by isAdd) about every 0.15 seconds,
 * with the whole seconds held so far.
 */
using UnityEngine;

public class PressButton : MonoBehaviour {

    public bool isAdd = false;
   
    // 按下的总时间
    float startTime = 0f;
    // 计算点击按钮后时间的过渡的时间
    float start1Time = 0f;
    float currentTime = 0f;
    float useTime = 0f;
    // 判断是否按下
    bool isPress = false;

    [SerializeField]
    GameObject hire;

    public int num;
    
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (isPress)
        {
            currentTime = Time.time;
            useTime = currentTime - start1Time;
          
            // start1Time moves to each send time, so messages repeat about every 0.15 s. The
            // argument truncates: held 1.9 s sends 1, held 2.4 s sends 2.
            if (useTime >= 0.150f)
            {
                if (isAdd)
                {
                    hire.SendMessage("pressAdd", (int)(currentTime - startTime));
                }
                else
                { 
                     hire.SendMessage("pressReduce",(int)(currentTime - startTime));
                }
                start1Time = currentTime;
            }

        }
    }

    /// <summary>
    /// NGUI sends OnPress on press and release; release only clears isPress, which stops the
    /// repeats in Update.
    /// </summary>
    void OnPress(bool isPressed)
    {
        isPress = isPressed;
        if (isPressed)
        {
            startTime = Time.time;
            // Setting start1Time to the press time delays the first step message by 0.15 s after
            // setMyNum.
            start1Time = startTime;
            
            hire.SendMessage("setMyNum",num);
            
        }
        else
        { 
            
        }
    }
}
