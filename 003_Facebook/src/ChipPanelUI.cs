/*
 * Fills the end-of-fight chip panel and handles its two buttons. Init reads
 * Player.Instance.pvpWarEnd to choose the win or lose objects. On a win it fills the chip reward
 * labels from pveWarEndCont. In either case it sets the title, frame and stars on the shared end
 * UI. The ad button shows an ad with this panel as the callback. A fully watched ad sends a reward
 * request, adds the extra chips locally and then goes home the same way the return button does.
 */
using LuaInterface;
using UnityEngine;
using System;

public class ChipPanelUI:MonoBehaviour, ADInterface
{
    public UISprite chipSprite;
    public UILabel chipNum;
    public UILabel chipNum2;

    public GameObject winObject;
    public GameObject loseObject;

    public GameObject adButton;
    public UILabel adButtonText;
    public GameObject adParent;
    private bool isSuccess;

    void Start()
    {
       
    }

    void Update()
    {
    }

    public void Init()
    {
        // The ad button is shown only while ADManager.Enabled is true. Its text appends "x" and
        // the database's extra chip count to the localized label.
        adButton.SetActive(ADManager.Enabled);

        adButtonText.text = Localization.Localize("adextrachiptext") + "x"+GameResources.fightDataBase.adExtraChipNum;

        PvpWarEnd pvpWarEnd = Player.Instance.pvpWarEnd;
        //守住了
        isSuccess = pvpWarEnd.isSuccess.Equals("default");
        winObject.SetActive(isSuccess);
        loseObject.SetActive(!isSuccess);
        if (isSuccess)
        {
            chipSprite.spriteName = Player.Instance.pveWarEndCont.chipName + "1";
            chipNum.text = Localization.instance.Get("get") + " " + Localization.instance.Get(Player.Instance.pveWarEndCont.chipName) + " " + Localization.instance.Get("chips");

            chipNum2.text = "X " + Player.Instance.pveWarEndCont.chipNumber;
            // The title key uses the zero-based ChipMissionId plus one, so mission 0 gives
            // "chipdifficulty1".
            FightSceneManager.instance.ui.endUI.SetTitleLabel(1, "chipdifficulty" + (GameState.ChipMissionId + 1).ToString());
        }
        else
        {
            FightSceneManager.instance.ui.endUI.SetTitleLabel(0, "warFail");
        }

        FightSceneManager.instance.ui.endUI.SetFrameTitle(isSuccess);
        FightSceneManager.instance.ui.endUI.SetStars(-1);
    }

    public void DHEnd()
    { 
    }

    public void returnClick()
    {
        Load.init("home", false);
        Load.isHomeLoad = true;
        UITool.loadScreen("load");
    }

    public void AdClick()
    {
        ADManager.Show(adParent, null, this);
    }

    //Ad app 逻辑
    public void OnADFinished(bool isCompletedView)
    {
        // A view that is not completed gives no reward and leaves the panel open.
        if (isCompletedView)
        {
            // The server request is sent before the chips are added locally and before the home
            // scene load starts.
            SendGetRewardAD(4);
            Player.Instance.moodGame.addMood(Player.Instance.pveWarEndCont.chipName, GameResources.fightDataBase.adExtraChipNum);
            returnClick();
        }
    }

    public void SendGetRewardAD(byte type)
    {
        //调用服务器发送领取奖励请求
        ADGetRewardRequest request = new ADGetRewardRequest();
        request.type = type;
        BeelzebubRpcClient.INSTANCE.SendAsync(request);
    }

}
