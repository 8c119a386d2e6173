/*
 * Fills one reward popup for several kinds of reward: a login gift, a plain rmb count, a job
 * reward, a prefab icon or one berg item. Each init method hides the slots it does not use, then
 * places and fills the ones it shows. It also calls init on those slots' Delay components and
 * plays the same sound. So the method that ran last decides the panel's content. The fixed slots
 * good1, good2 and goodPart hold single items. bergGoodList, bergSList and berNSList are parallel
 * lists, indexed alike, for multi-item rewards.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftRewardUI : MonoBehaviour {
    //单次
	public GameObject good1;
	public GameObject good2;
	public GameObject goodPart;
	public UILabel num1;
	public UILabel num2;
	public UISprite s1;
	public UISprite s2;
	public PartsSkinCreator partsSkinCreator;
    public List<GameObject> bergGoodList;
    public List<UISprite> bergSList;
    public List<UILabel> berNSList;
    /// <summary>
    /// Left position for good1 when a second item sits beside it; v2 centres good1 when it is shown
    /// alone.
    /// </summary>
    Vector3 v1 = new Vector3(-80, 30, 0);
    Vector3 v2 = new Vector3(0, 30, 0);
    /// <summary>
    /// Clone made by initGameObjectReward, kept so the next call can destroy it before making a new
    /// one.
    /// </summary>
    GameObject contents;
    public Delay d1, d2,dPart;
    public void initLoginReward(LoginGift myLg)
    {
        for (int i = 0; i < bergGoodList.Count; i++)
        {
            UITool.CloseUI(bergGoodList[i]);
        }
        good1.transform.localPosition = v1;
        // Any partId other than -1 means the gift carries a part, so goodPart replaces good1 and
        // the second slot shows the money. With -1, good1 shows the money and the second slot the
        // rmb amount.
        if (myLg.partId != -1)
        {
            UITool.CloseUI(good1);
            UITool.OpenUI(goodPart);
	        s2.spriteName = "money";
	        s2.width = 50;s2.height = 50;
	        num2.text = "X" + UITool.getLongToString(myLg.money);
            initPart(myLg);
            d2.init();
            dPart.init();
        }
        else
        {
            UITool.OpenUI(good1);
            UITool.CloseUI(goodPart);
            s1.spriteName = "money";
            s1.width = 50; s1.height = 50;
            num1.text = "X" + UITool.getLongToString(myLg.money);
            s2.spriteName = "rmb";
            s2.width = 50; s2.height = 50;
            num2.text = "X" + UITool.getLongToString(myLg.rmb);
            d1.init();
            d2.init();
        }
        AudioManager.PlaySoundOnce("Sound43_danbaozha");
    }
    private void initPart(LoginGift myLg)
    {
        // The skin is built only when the part object is present; a part id with a null part
        // leaves goodPart without a model.
        if (myLg.part != null)
        {
            IconTrans iconTrans = Player.Instance.iconTrans;
            partsSkinCreator.CreateSkin(myLg.part, "NGUI", iconTrans);
        }
    }
    public void initCjReward(int num)
    {
        good1.transform.localPosition = v2;
        for (int i = 0; i < bergGoodList.Count; i++)
        {
            UITool.CloseUI(bergGoodList[i]);
        }
        UITool.OpenUI(good1);
        UITool.CloseUI(good2);
        UITool.CloseUI(goodPart);
        s1.spriteName = "rmb";
        s1.width = 50; s1.height = 50;
        num1.text = "X" + UITool.getLongToString(num);
        d1.init();
        AudioManager.PlaySoundOnce("Sound43_danbaozha");
    }
    public void initJobReward(Job job)
    {
        // reward[0] is a type code. "1" switches to the multi-item layout. Any other code shows
        // one item in good1, with reward[1] as its count printed as the raw string.
        if (!job.reward[0].Equals("1"))
        {
            good1.transform.localPosition = v2;
            for (int i = 0; i < bergGoodList.Count; i++)
            {
                UITool.CloseUI(bergGoodList[i]);
            }
            UITool.OpenUI(good1);
            UITool.CloseUI(goodPart);
            UITool.CloseUI(good2);
            /*
             得到的type，0是钻石，2是金币，3是经验,4是新装备的分量,5是强化石的数量
              */
            if (job.reward[0].Equals("0"))
            {
                s1.spriteName = "rmb";
                s1.width = 50; s1.height = 50;
            }
            else if (job.reward[0].Equals("2"))
            {
                s1.spriteName = "money";
                s1.width = 50; s1.height = 50;
            }
            else if (job.reward[0].Equals("3"))
            {
                s1.spriteName = "expcube";
                s1.width = 70; s1.height = 70;
            }
            else if (job.reward[0].Equals("4"))
            {
                s1.spriteName = "samePart1";
                s1.width = 70; s1.height = 67;
            }
            else if (job.reward[0].Equals("5"))
            {
                s1.spriteName = "samename1";
                s1.width = 70; s1.height = 67;
            }
            // A code outside the listed ones keeps whatever sprite s1 had from the previous call.
            num1.text = "X" + job.reward[1];
            d1.init();
        }
        else
        {
            UITool.CloseUI(good1);
            UITool.CloseUI(goodPart);
            UITool.CloseUI(good2);
            for (int i = 0; i < bergGoodList.Count; i++)
            {
                UITool.CloseUI(bergGoodList[i]);
            }
            // From index 2 the array holds id/count pairs, so (Length - 2) / 2 slots open, capped
            // at the list size. For example, {"1", x, "5", "3", "7", "2"} opens two slots.
            for (int i = 0; i < (job.reward.Length - 2) / 2; i++)
            {
                if (i <= bergGoodList.Count - 1)
                {
                    UITool.OpenUI(bergGoodList[i]);
                }
            }
            // Each pair fills the slot at (i - 2) / 2. In that example, slot 0 gets the picture of
            // dataMap[5] with "X3", and slot 1 the picture of dataMap[7] with "X2".
            for (int i = 2; i < job.reward.Length; i += 2)
            {
                bergSList[(i - 2) / 2].spriteName = Player.Instance.bergGame.dataMap[int.Parse(job.reward[i])].picture;
                berNSList[(i - 2) / 2].text = "X" + job.reward[i + 1];
            }
        }
        AudioManager.PlaySoundOnce("Sound43_danbaozha");
    }
    //发送奖励的号码，主要是为了显示道具
    public void initGameObjectReward(GameObject go, int num)
    {
        good1.transform.localPosition = v2;
        for (int i = 0; i < bergGoodList.Count; i++)
        {
            UITool.CloseUI(bergGoodList[i]);
        }
        UITool.OpenUI(good1);
        UITool.CloseUI(good2);
        UITool.CloseUI(goodPart);
        // The default icon is hidden, and the given object is cloned under good1 at half scale on
        // the NGUI layer, replacing any clone from an earlier call.
        s1.gameObject.SetActive(false);
        Destroy(contents);
        contents = Instantiate(go) as GameObject;
        contents.transform.parent = good1.transform;
        contents.transform.localPosition = Vector3.zero;
        contents.transform.localScale = Vector3.one * 0.5f;
        contents.layer = LayerMask.NameToLayer("NGUI");
        num1.text = "X" + UITool.getLongToString(num);
        d1.init();
   
        AudioManager.PlaySoundOnce("Sound43_danbaozha");
    }
    public void initOneBergReward(Berg berg, int num)
    {
        for (int i = 0; i < bergGoodList.Count; i++)
        {
            UITool.CloseUI(bergGoodList[i]);
        }
        // Only the first berg slot is used, centred at v2, so all three berg lists need at least
        // one entry. Its Delay is found among its children rather than taken from d1.
        bergGoodList[0].transform.localPosition = v2;
        UITool.CloseUI(good1);
        UITool.CloseUI(good2);
        UITool.CloseUI(goodPart);
        UITool.OpenUI(bergGoodList[0]);
        bergSList[0].spriteName = berg.picture;
        berNSList[0].text = "X" + UITool.getLongToString(num);
        bergGoodList[0].GetComponentInChildren<Delay>().init();
        AudioManager.PlaySoundOnce("Sound43_danbaozha");
    }
    public void close()
    {
        // Hides the panel's own GameObject; the slots keep their content until the next init call.
        UITool.CloseUI(gameObject);
    }
}
