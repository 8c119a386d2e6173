/*
 * Review prompt whose three buttons all just close it; init does nothing.
 */
using UnityEngine;

public class ReviewUI : MonoBehaviour
{ 
    public void init()
    {

    }
    
    public void NowReviewClick()
    {
        
        UITool.CloseUI(this.gameObject);
    }
    
    public void LaterReviewClick()
    {
        UITool.CloseUI(this.gameObject);
    }
    
    public void NeverReviewClick()
    {
        UITool.CloseUI(this.gameObject);
    }
    
}
