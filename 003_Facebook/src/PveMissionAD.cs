/*
 * Shows a watch-ad button for a boss point once its daily attempts are used up and ad uses remain.
 * A fully watched ad reports the point to the server, spends one local ad use and redraws the
 * point panel.
 */
using UnityEngine;

/// <summary>
/// 章节任务界面显示广告位
/// </summary>
public class PveMissionAD : MonoBehaviour,ADInterface
{
    public GameObject adButton;
    public PointCont1 ui;

    private PointData point;
    public void CheckADButton(PointData point)
    {
        this.point = point;
        // All four conditions must hold; if any fails, the button is hidden.
        if (ADManager.Enabled && point.isBoss == 1 && point.numDay >= point.numTotalDay && point.numAD >0)
        {
            adButton.SetActive(true);
        }
        else {
            adButton.SetActive(false);
        }
    }

    public void ADButtonClick() {
        ADManager.Show(gameObject,null,this);
    }

    public void OnADFinished(bool isCompletedView)
    {
        if (isCompletedView)
        {
            SendMessage();
            point.numAD--;
            ui.startUI(ui.mypointId);
        }
    }

    private void SendMessage() {
        PveMissionADRequest request = new PveMissionADRequest();
        request.pointId = point.id;
        BeelzebubRpcClient.INSTANCE.SendAsync(request);
    }
}
