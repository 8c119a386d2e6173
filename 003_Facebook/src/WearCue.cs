using UnityEngine;

/// <summary>
/// Fix button: asks myHome, if present, to run changeClickFix.
/// </summary>
public class WearCue : MonoBehaviour {
    
	public void fixClick()
    {  
        GameObject myhome = GameObject.Find("myHome");
        if(myhome!=null)
        myhome.SendMessage("changeClickFix");
    }
}
