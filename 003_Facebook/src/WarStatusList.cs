/*
 * Builds the guild-war status panel with two tabs. Init deletes old rows, then creates one log row
 * per entry in GameUnionWarManager.instance.warLogs and one rank row per entry in rankList. It
 * asks each UIGrid to reposition and opens the logs tab. The tab buttons toggle which list is
 * active and recolour titleList, and the close button destroys the whole panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class WarStatusList : MonoBehaviour
{
    public GameObject warLogs;

    public GameObject warRanks;

    public GameObject logItemPrefab;

    public GameObject rankItemPrefab;

    public GameObject logItemRoot;

    public GameObject rankItemRoot;

    public List<UISprite> titleList;

    private Color activitColor = Color.white;

    private Color noColor = new Color(2f / 3f, 2f / 3f, 2f / 3f);

    private Color effectColor = new Color(0f, 0f, 0f);

    private Color noeffectColor = new Color(1f, 1f, 1f);

    private void Start()
    {
    }

    public void Init()
    {
        // Clearing first keeps repeated Init calls from duplicating rows.
        this.ClearItems();
        foreach (string str in GameUnionWarManager.instance.warLogs)
        {
            WarStatusLogItem component = NGUITools.AddChild(this.logItemRoot, this.logItemPrefab).GetComponent<WarStatusLogItem>();
            component.gameObject.SetActive(true);
            component.SetLogText(str);
        }
        // repositionNow asks the grid to lay out the new children again.
        this.logItemRoot.GetComponent<UIGrid>().repositionNow = true;
        int num = 0;
        foreach (GameUnionWarManager.RankData data in GameUnionWarManager.instance.rankList)
        {
            // Ranks are 1-based and follow the order of rankList.
            num++;
            WarStatusRankItem item = NGUITools.AddChild(this.rankItemRoot, this.rankItemPrefab).GetComponent<WarStatusRankItem>();
            item.gameObject.SetActive(true);
            item.number.text = num.ToString();
            item.name.text = data.name;
            item.stars.text = "x " + data.stars;
            item.lefttimes.text = data.fightTimes.ToString();
        }
        this.rankItemRoot.GetComponent<UIGrid>().repositionNow = true;
        this.LogsButtonClick();
    }

    public void LogsButtonClick()
    {
        this.warLogs.SetActive(true);
        this.warRanks.SetActive(false);
        // Index 0 is the logs title and index 1 is the ranks title.
        this.changeLabelButton(0);
    }

    public void RanksButtonClick()
    {
        this.warLogs.SetActive(false);
        this.warRanks.SetActive(true);
        this.changeLabelButton(1);
    }

    public void ClearItems()
    {
        // GetComponentsInChildren includes the root's own Transform, so the root is skipped to
        // keep the container.
        foreach (Transform row in this.logItemRoot.GetComponentsInChildren<Transform>())
        {
            if (row.gameObject != this.logItemRoot)
            {
				UnityEngine.Object.Destroy(row.gameObject);
            }
        }
        foreach (Transform row in this.rankItemRoot.GetComponentsInChildren<Transform>())
        {
            if (row.gameObject != this.rankItemRoot)
            {
				UnityEngine.Object.Destroy(row.gameObject);
            }
        }
    }

    /// <summary>
    /// The selected title turns white and every other title turns two-thirds gray.
    /// </summary>
    private void changeLabelButton(int select)
    {
        for (int i = 0; i < this.titleList.Count; i++)
        {
            if (i == select)
            {
                this.titleList[i].color = this.activitColor;
            }
            else
            {
                this.titleList[i].color = this.noColor;
            }
        }
    }

    public void StatusCloseClick()
    {
		// Destroys the whole panel, not just its rows.
		UnityEngine.Object.Destroy(this.gameObject);
    }
}
