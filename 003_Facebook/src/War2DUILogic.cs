/*
 * Root of the battle UI. It holds the sub-panels, sets their starting visibility in Awake, and
 * passes show/hide calls on to them. uiShowed and uiSuperShowed make FlyIn and FlyOut, and their
 * Super versions, one-shot toggles, so a repeated call does not replay the animation. The black
 * screen fades in or out through iTween, which reports each frame's value to OnUpdateTween.
 */
using UnityEngine;

public class War2DUILogic : MonoBehaviour
{
    public WarUI warUI;
    public WarEndUI endUI;
    public TeachUI teachUI;
    public SuperUI superUI;
    public UILabel skip;
    public UISprite blackScreen;
    public ClickCross clickCross;
    public Camera uiCamera;

    private bool uiShowed;
    private bool uiSuperShowed;

    private void Awake()
    {
        endUI.gameObject.SetActive(false);
        warUI.gameObject.SetActive(false);
         
        superUI.gameObject.SetActive(true);
        blackScreen.transform.parent.gameObject.SetActive(true);
        blackScreen.gameObject.SetActive(true);
        // Hides the shared tutorial label at startup.
        teachUI.SetCenterLabel(null,0);
    }

    public void OpenWarUI()
    {
        warUI.gameObject.SetActive(true);
    }

    public void CloseWarUI()
    {
        warUI.gameObject.SetActive(false);
    }

    public void OpenSkip()
    {
        UITool.OpenUI(skip.gameObject);
    }

    public void CloseSkip()
    {
        UITool.CloseUI(skip.gameObject);
    }

    public void FlyIn()
    {
        if (uiShowed)
        {
            return;
        }
        uiShowed = true;
        warUI.FlyIn();
    }

    public void FlyOut()
    {
        if (!uiShowed)
        {
            return;
        }
        uiShowed = false;
        warUI.FlyOut();

    }

    public void FlyInSuper()
    {
        if (uiSuperShowed)
        {
            return;
        }
        uiSuperShowed = true;
        superUI.FlyInSuper();
    }

    public void FlyOutSuper()
    {
        if (!uiSuperShowed)
        {
            return;
        }
        uiSuperShowed = false;
        superUI.FlyOutSuper();
    }

    public void BlackIn()
    {
        BlackActive(true);
        blackScreen.alpha = 1;
        // Fades the black screen from opaque to clear over 1.5 seconds multiplied by
        // Time.timeScale. iTween calls OnUpdateTween by name with each value.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 1.5f * Time.timeScale, "onupdate", "OnUpdateTween"));
    }

    public void BlackOut()
    {
        BlackActive(true);
        blackScreen.alpha = 0;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 1.5f * Time.timeScale, "onupdate", "OnUpdateTween"));
    }

    void OnUpdateTween(float value)
    {
        blackScreen.alpha = value;
    }

    public void BlackActive(bool open)
    {
        // Stops any fade still running on this object first, so two fades never fight over the
        // alpha.
        iTween.Stop(gameObject);
        blackScreen.gameObject.SetActive(open);
    }

    public void ShowCrystalPanel()
    {
        warUI.crystalPanel.gameObject.SetActive(true);
        warUI.crystalPanel.InitCrystalPanel();
        warUI.showTopUI();
    }

    public void CloseCrystalPanel()
    {
        warUI.crystalPanel.CloseCrystalPanel();
    }

    public void ShowCrystalWin()
    {
        warUI.crystalPanel.InitWinPanel();
    }

    public void CloseCrystalWin()
    {
        warUI.crystalPanel.FlyOutWinPanel();
    }

    public void ShowCrystalLose()
    {
        warUI.crystalPanel.InitLosePanel();
    }

    public void ShowCrystalSummary()
    {
        warUI.crystalPanel.InitSummaryPanel();
        // The summary replaces the battle UI, so warUI is closed after the summary is set up.
        UITool.CloseUI(warUI.gameObject);
    }
}
