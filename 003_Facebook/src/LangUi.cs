/*
 * Language option button. It passes its setTo code and label text to WorldGuildManage.setMyLanage
 * and shows its select marker.
 */
using UnityEngine;

public class LangUi : MonoBehaviour
{
    public string setTo;

    public WorldGuildManage word;

    public GameObject select;

    public UILabel label;

    private void Start()
    {
    }

    public void setSelet()
    {
        this.word.setMyLanage(this.setTo, this.label.text);
        UITool.OpenUI(this.select);
    }
}
