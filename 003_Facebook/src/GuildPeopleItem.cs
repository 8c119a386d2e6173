/*
 * Shows one member of the player's own union in the member list and drives the action menu that
 * opens when the row is tapped. init caches the "MyGuildPanel" object, stores the member, colours
 * the job label and fills the labels. The click asks the panel to show tipObj and lays out only
 * the buttons the union reports for that member. Action buttons call Player.Instance.myunion with
 * the stored member and then ask "MyGuildPanel" to rebuild its list. Visiting sets OtherPlayer
 * flags that GuildRoot.Start reads when the player returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildPeopleItem : MonoBehaviour
{
    public GameObject tipObj;

    public UISprite tipBg;

    public List<GameObject> tipsBtnList;

    public UILabel rank;

    public UILabel name;

    public UILabel offer;

    public UILabel job;

    public UILabel cup;

    public UILabel waroffer;

    public UnionPerson selectUnionPerson;

    public UISprite president1Icon;

    public UISprite president2Icon;

    public GameObject banObj;

    private GameObject myGuildManage;

    public void init(UnionPerson selectPerson)
    {
        // The reference stays null when the panel is absent. ItemClick and OnDrag check for that
        // before sending.
        if (GameObject.Find("MyGuildPanel") != null)
        {
            this.myGuildManage = GameObject.Find("MyGuildPanel");
        }
        UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.ItemClick);
        this.selectUnionPerson = selectPerson;
        // Both badges start hidden. Of them, only president2Icon is reopened below, and only on
        // the local player's own row.
        UITool.CloseUI(this.president1Icon.gameObject);
        UITool.CloseUI(this.president2Icon.gameObject);
        // Jobs 3, 4 and 100 get a yellow label and job 2 a green one. Other jobs keep the label's
        // existing colour.
        if (selectPerson.job == 3 || selectPerson.job == 4 || selectPerson.job == 100)
        {
            this.job.color = Color.yellow;
        }
        else
        {
            UITool.CloseUI(this.president1Icon.gameObject);
        }
        if (selectPerson.job == 2)
        {
            this.job.color = Color.green;
        }
        else
        {
            UITool.CloseUI(this.president2Icon.gameObject);
        }
        if (selectPerson.gameId == Player.Instance.uid)
        {
            UITool.OpenUI(this.president2Icon.gameObject);
        }
        this.InitLabels(selectPerson);
        // An isTalk of 1 hides the ban marker and shows a white name. Any other value shows the
        // marker and uses the custom name colour.
        if (selectPerson.isTalk == 1)
        {
            UITool.CloseUI(this.banObj);
            this.name.color = Color.white;
        }
        else
        {
            UITool.OpenUI(this.banObj);
            Color color = new Color(1f, 252f / 255f, 0f);
            this.name.color = color;
        }
    }

    private void InitLabels(UnionPerson person)
    {
        this.rank.text = person.rank.ToString();
        this.name.text = person.name;
        this.offer.text = person.unionScord.ToString();
        this.job.text = this.ChangeJobToStr(person.job);
        this.cup.text = person.pvpScord.ToString();
        this.waroffer.text = person.homeLevel.ToString();
    }

    private string ChangeJobToStr(int job)
    {
        string result = string.Empty;
        // Job codes without a case, such as 5, give an empty label.
        switch (job)
        {
            case 0:
                result = Localization.instance.Get("guildnovice");
                break;
            case 1:
                result = Localization.instance.Get("guildmember");
                break;
            case 2:
                result = Localization.instance.Get("guildelite");
                break;
            case 3:
                result = Localization.instance.Get("guildactingpresident");
                break;
            case 4:
            case 100:
                result = Localization.instance.Get("guildpresident");
                break;
        }
        return result;
    }

    public void ItemClick(GameObject item)
    {
        if (this.myGuildManage != null)
        {
            this.myGuildManage.SendMessage("ShowTips", this.tipObj);
        }
        this.SetTipBtns();
    }

    private void SetTipBtns()
    {
        // The list holds indexes into tipsBtnList, one per button to show. An empty list means
        // there are no actions, so the menu is hidden.
        List<int> selectPerson = Player.Instance.myunion.getSelectPerson(this.selectUnionPerson, 0);
        if (selectPerson.Count == 0)
        {
            UITool.CloseUI(this.tipObj);
        }
        else
        {
            foreach (GameObject current in this.tipsBtnList)
            {
                UITool.CloseUI(current);
            }
            // The background grows by 50 for each extra button: with 3 buttons it is 80 + 50 * 2 =
            // 180.
            this.tipBg.height = 80 + 50 * (selectPerson.Count - 1);
            for (int i = 0; i < selectPerson.Count; i++)
            {
                UITool.OpenUI(this.tipsBtnList[selectPerson[i]]);
            }
            // Visible buttons are stacked downward 50 apart in tipsBtnList order, not in the
            // returned order. With 3 buttons they land at y 150, 100 and 50.
            int num = 50 + (selectPerson.Count - 1) * 50;
            for (int j = 0; j < this.tipsBtnList.Count; j++)
            {
                if (this.tipsBtnList[j].activeSelf)
                {
                    this.tipsBtnList[j].transform.localPosition = new Vector3(this.tipsBtnList[j].transform.localPosition.x, (float)num, this.tipsBtnList[j].transform.localPosition.z);
                    num -= 50;
                }
            }
        }
    }

    public void visitClick()
    {
        // Load.init names the scene that the "load" screen moves on to. isUnionVisit makes
        // GuildRoot.Start open the own-guild panel when the player comes back.
        Load.init("otherPlayer", false);
        OtherPlayer.isWar = false;
        OtherPlayer.isRevenge = false;
        OtherPlayer.isUnionVisit = true;
        Player.Instance.otherUID = this.selectUnionPerson.gameId;
        Player.Instance.jobManage.addVisit();
        UITool.loadScreen("load");
    }

    public void promoteClick()
    {
        Player.Instance.myunion.setJob(this.selectUnionPerson);
        this.RefreshPeoples();
    }

    public void demotionClick()
    {
        Player.Instance.myunion.setJob(this.selectUnionPerson);
        this.RefreshPeoples();
    }

    public void proxyClick()
    {
        // When the player's own job is 3, the member goes to the panel's openSelect handler
        // instead of being made agent here.
        if (Player.Instance.myunion.getMyJob() == 3)
        {
            this.myGuildManage.SendMessage("openSelect", this.selectUnionPerson);
        }
        else
        {
            Player.Instance.myunion.setAgent(this.selectUnionPerson, 1);
            this.RefreshPeoples();
        }
    }

    public void noproxyClick()
    {
        Player.Instance.myunion.setAgent(this.selectUnionPerson, 0);
        this.RefreshPeoples();
    }

    public void shotClick()
    {
        this.myGuildManage.SendMessage("ShowShotClick", this.selectUnionPerson);
    }

    public void BanClick()
    {
        Player.Instance.myunion.setIstalkMessage(1, this.selectUnionPerson.gameId);
        this.RefreshPeoples();
    }

    public void NoBanClick()
    {
        Player.Instance.myunion.setIstalkMessage(2, this.selectUnionPerson.gameId);
        this.RefreshPeoples();
    }

    private void RefreshPeoples()
    {
        // The panel is looked up again by name rather than through the cached reference, and
        // nothing is sent if it is gone.
        if (GameObject.Find("MyGuildPanel") != null)
        {
            GameObject.Find("MyGuildPanel").SendMessage("RefreshPeoplesList");
        }
    }

    private void OnDrag()
    {
        // Dragging the list closes every open menu through the panel.
        if (this.myGuildManage != null)
        {
            this.myGuildManage.SendMessage("CloseAllTips");
        }
    }
}
