/*
 * Sends an achievement request whose body is two shorts. The first is the teaching manager's
 * getStartCheck result. The second is the saved "buttonTeacher" preference, or 0 when that key is
 * unset.
 */
using System;
using UnityEngine;

public class AchieveRequest : GameRequest
{
    

	public AchieveRequest()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_ACHIEVE;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
	{
        short sum = (short)Player.Instance.teachManage.getStartCheck();
        output.PutShort(sum);
        // The literal "null" is the default that marks a missing key. A stored value that is not a
        // valid short makes Int16.Parse throw.
        string buttonState = PlayerPrefs.GetString("buttonTeacher",
                    "null");
        if(buttonState.Equals("null"))
            output.PutShort(0);
        else {
            short id = Int16.Parse(buttonState);
            output.PutShort(id);
        }
        
    }
    void DebugString()
    {
    }
}
