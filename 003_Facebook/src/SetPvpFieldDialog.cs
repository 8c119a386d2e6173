/*
 * Confirmation dialog for choosing which map serves as the player's PVP field. Open takes a
 * 0-based map index and whether that map is passed, and shows either a set prompt or an unset
 * prompt. SetPvpField toggles the field: choosing the current field clears it to 0, and choosing
 * another map sets it. The new value goes to the server, is stored on the player, and is pushed
 * back to PveMission's button.
 */
using UnityEngine;

public class SetPvpFieldDialog : MonoBehaviour
{
    private int selectId;
    private bool useAble;
    public UILabel message;
    public UILabel buttonLabel;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public void Open(int id,bool useAble) {
        this.useAble = useAble;
        // Field ids are 1-based, so map 0 is field 1 and 0 means no field.
        this.selectId = id + 1;
        if (!useAble)
        {
            message.text = Localization.instance.Get("setpvpfielddialog1");
            buttonLabel.text = Localization.instance.Get("setpvpfielddialog2");
        }
        else { 
            //当前可开启的区域
            if (this.selectId == Player.Instance.fieldId)
            {
                message.text = Localization.instance.Get("setpvpfielddialog3");
                buttonLabel.text = Localization.instance.Get("setpvpfielddialog4");
            }
            else {
                message.text = Localization.instance.Get("setpvpfielddialog1");
                buttonLabel.text = Localization.instance.Get("setpvpfielddialog2");
            }
        }

        Debug.LogError("map selectId:"+id + "  this selectId:"+this.selectId+"  current field:"+Player.Instance.fieldId);
        gameObject.SetActive(true);
    }

    public void ClosePvpFieldDialog() {
        gameObject.SetActive(false);
    }

    public void SetPvpField() {
        // The dialog closes before any outcome, including the refusal.
        ClosePvpFieldDialog();
        if (!useAble) {
            if (TipsLogic.getTipsLogic() != null)
            {
                TipsLogic.getTipsLogic().addTips(Localization.instance.Get("setpvpfielddialogtip3"));
            }
        }
        else { 
            int fieldId;
            if(selectId == Player.Instance.fieldId){
                fieldId = 0;
                if (TipsLogic.getTipsLogic() != null)
                {
                    TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("setpvpfielddialogtip2"));
                }
            }else{
                fieldId = selectId;
                if (TipsLogic.getTipsLogic() != null)
                {
                    TipsLogic.getTipsLogic().addTips1(Localization.instance.Get("setpvpfielddialogtip1"));
                }
            }
            Debug.LogError("aa map selectId:"+fieldId + "  this selectId:"+this.selectId+"  current field:"+Player.Instance.fieldId);
            MissionMessage.INSTANCE.SetPvpField(fieldId);
            // The local field id is updated before PveMission is told to refresh, so its button
            // compares against the new value.
            Player.Instance.fieldId = fieldId;
            Debug.LogError("bb  map selectId:"+fieldId + "  this selectId:"+this.selectId+"  current field:"+Player.Instance.fieldId);
            if (GameObject.Find("PveMission") != null)
            {
                GameObject.Find("PveMission").SendMessage("SetPvpFieldStatus");
            }
        }
    }
}
