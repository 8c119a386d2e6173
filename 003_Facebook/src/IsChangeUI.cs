/*
 * Confirmation dialog for making a member the agent. Yes closes it, calls setAgent with 1 and
 * refreshes the MyGuildManage list; no only closes it.
 */
using UnityEngine;

public class IsChangeUI : MonoBehaviour
{
    public UILabel cont;

    public MyGuildManage manage;

    private UnionPerson person;

    public void init(UnionPerson p)
    {
        this.person = p;
        this.cont.text = Localization.instance.Get("guildtips31") + " [-][00ff00]" + p.name + "[-]";
    }

    public void noUI()
    {
        UITool.CloseUI(base.gameObject);
    }

    public void yesUI()
    {
        UITool.CloseUI(base.gameObject);
        Player.Instance.myunion.setAgent(this.person, 1);
        this.manage.RefreshPeoplesList();
    }
}
