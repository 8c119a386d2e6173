using UnityEngine;

/// <summary>
/// 下翻上翻按钮
/// </summary>
public class RankPage : MonoBehaviour {
    /// <summary>
    /// pagetype =1为下一页
    /// pagetype =2为上一页
    /// </summary>
    private int pagetype = 1;
    /// <summary>
    /// 按钮文字
    /// </summary>
    public UILabel buttonPageLabel;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="type"></param>
    public void init(int type)
    {
        // Type 1 is next page and type 2 is previous page; any other value leaves the label
        // unchanged and makes the click do nothing.
        pagetype = type;
        if (pagetype == 1)
        {
            buttonPageLabel.text = Localization.instance.Get("ranknextpage");
        }
        if (pagetype == 2)
        {
            buttonPageLabel.text = Localization.instance.Get("ranklastpage");
        }
    }
    /// <summary>
    /// 点击按钮
    /// </summary>
    public void PageClick()
    {
        // Finds the ranking window by its instantiated name, so it only works while that clone is
        // in the scene under that name.
        GameObject gameObject = GameObject.Find("RankUI(Clone)");
        if (pagetype == 1)
        {
            gameObject.SendMessage("NextClick");
        }
        if (pagetype == 2)
        {
            gameObject.SendMessage("LastClick");
        }
    }
}
