/*
 * Marks as selected the LanguageSet entry whose setTo equals TalkNet.INSTANCE.to, clears every
 * other entry's selection, and can hide its own object through close.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetUI : MonoBehaviour
{
    public List<LanguageSet> list;
    void Start()
    {

    }

    public void init()
    {
        for (var i = 0; i < list.Count; ++i)
        {
            if (list[i].setTo.Equals(TalkNet.INSTANCE.to))
            {
                list[i].setSelet(true);
            }
            else
            {
                list[i].setSelet(false);
            }
        }
    }

    public void close()
    {
        UITool.CloseUI(this.gameObject);
    }

}
