/*
 * Translates union chat messages through the Baidu translation HTTP API and caches the results in
 * PlayerPrefs. initUrl builds the query from cont and to, sendTalk issues it, and
 * OnUserInfoFinished writes the translation into the preset talk and persists it via setTranTalk.
 * Translations per message uid live in tranTalkMap and the serialized talkLan preference, while
 * system messages of types 1 to 4 are cached in talkArray and talk1 to talk4. The target language
 * to is chosen by initToLanguage or setToLanguage, and initShow gives its display name.
 */
using UnityEngine;
using System;
using System.Text;
using LitJson;
using BestHTTP;
using System.Collections.Generic;

using System.Text.RegularExpressions;

/// <summary>
/// One translation pair from the API result; only dst is read here.
/// </summary>
public class Result
{

    public Result()
    {
    }

    public string scr;
    public string dst;
}



public class TalkNet
{
    /// <summary>
    /// Cleared once any translation response arrives; nothing in this class sets it back to true.
    /// </summary>
    public static bool isSendTran = true;

    /// <summary>
    /// Shared instance; all the state below lives on it.
    /// </summary>
    public static TalkNet INSTANCE = new TalkNet();

    public  string appId = "YOUR_TRANSLATE_APP_ID";
    /// <summary>
    /// salt and md5 are sent unchanged as the salt and sign parameters.
    /// </summary>
    public int salt = 1435660288;
    public string md5 = "1234";

    private String myurl = "http://api.fanyi.baidu.com/api/trans/vip/translate?";
    private String url;

    public UnionTalk talk;
    public String cont = "talk";
    public String to = "zh";
    public String show = "Chinese";

    /// <summary>
    /// Cached translations, keyed by message uid as a string.
    /// </summary>
    public Dictionary<String, TranTalk> tranTalkMap = new Dictionary<string, TranTalk>();
    /// <summary>
    /// Slots 0–3 hold cached text for system talk types 1–4, and "0" marks an empty slot.
    /// </summary>
    public String[] talkArray = { "0", "0", "0", "0", "0", "0" };


    /// <summary>
    /// Separators for the talkLan preference: @##@ between entries, and :@: between id, language
    /// and text.
    /// </summary>
    private Regex regex = new Regex("@##@");
    private Regex regex1 = new Regex(":@:");
	
    public void initUrl()
    {
        // cont is replaced by its escaped form, so it must hold raw text before each call.
        cont = Uri.EscapeDataString(cont);
        // The source language is always auto, and to is the target.
        url = myurl + "q=" + cont + "&from=auto&to=" + to + "&appid=" + appId + "&salt=" + salt + "&sign=" + md5;

    }

    public void sendTalk()
    {

        // initUrl must run first; the reply arrives in OnUserInfoFinished.
        HTTPManager.SendRequest(url, OnUserInfoFinished);

    }



    public void OnUserInfoFinished(HTTPRequest request, HTTPResponse response)
    {
        // The loading indicator is closed whether or not a response came back.
        GameObject loaderObj = GameObject.Find("guild");
        if (loaderObj != null)
        {
            loaderObj.GetComponent<GuildRoot>().closeLoadObj();
        }
        if (response != null)
        {
            isSendTran = false;
            string rp = response.DataAsText;

            JsonReader reader = new JsonReader(response.DataAsText);
            // Unknown JSON fields are skipped instead of failing the mapping.
            reader.SkipNonMembers = true;
            BaiduResult result = JsonMapper.ToObject<BaiduResult>(reader);


            List<Result> set = result.trans_result;
            // An error_code from the API shows the localized tranError tip and leaves talk
            // unchanged.
            if (result.error_code != null)
            {
                TipsLogic tipsLogic = TipsLogic.getTipsLogic();
                if (tipsLogic != null)
                {
                    tipsLogic.addTips1(Localization.instance.Get("tranError"));
                }
            }
            else if (set != null)
            {
                // Only the first translation is used, and talk must be set before sendTalk.
                talk.talkcont = set[0].dst;
                talk.language = to;



                //添加到tranTalk里面
                GameObject talkUIObj = GameObject.Find("UnionTalkUI(Clone)");
                if (talkUIObj != null)
                {
                    talkUIObj.GetComponent<UnionTalkManage>().SetOnceTalkCont();
                }
                // Rebuilds the cache from the talk list, which now includes the translated text.
                setTranTalk();
            }

        }
    }

    /// <summary>
    /// Expects exactly three fields split by ":@:"; an entry with fewer fields is skipped.
    /// For duplicate ids the first entry wins.
    /// </summary>
    private void addMap(String t)
    {
        // Fields after the third are ignored. Example: 42:@:en:@:hello stores id 42, language en
        // and text hello.
        String[] strArr = regex1.Split(t);
        if (strArr.Length < 3)
        {
            return;
        }
        TranTalk talk = new TranTalk();
        talk.id = strArr[0];
        talk.language = strArr[1];
        talk.tranTalk = strArr[2];
        if (!tranTalkMap.ContainsKey(talk.id))
        {
            tranTalkMap.Add(talk.id, talk);
        }
    }

    private void setSystemTran(UnionTalk talk)
    {
        // Type 2 fills slot 1 and saves it under talk2; a slot that is already filled is kept as
        // it is.
        if (talk.talkType >= 1 && talk.talkType <= 4 && talkArray[talk.talkType - 1].Equals("0"))
        {
            talkArray[talk.talkType - 1] = talk.talkcont;
            PlayerPrefs.SetString("talk" + talk.talkType, talkArray[talk.talkType - 1]);
        }

    }

    public void changeTalkToTran(UnionTalk talk)
    {
        // Message uids are matched as strings against the cache keys.
        if (tranTalkMap.ContainsKey(talk.uid + ""))
        {
            talk.talkcont = tranTalkMap[talk.uid + ""].tranTalk;
            talk.language = tranTalkMap[talk.uid + ""].language;
        }
    }

    public bool changeSystemToTran(UnionTalk talk)
    {
        // Returns false and changes nothing when the type is outside 1–4 or the slot is still "0".
        if (talk.talkType >= 1 && talk.talkType <= 4 && !talkArray[talk.talkType - 1].Equals("0"))
        {
            talk.talkcont = talkArray[talk.talkType - 1];
            GameObject talkUIObj = GameObject.Find("UnionTalkUI(Clone)");
            if (talkUIObj != null)
            {
                talkUIObj.GetComponent<UnionTalkManage>().SetOnceTalkCont();
            }
        
           // Persists the cache the same way a fresh translation does.
           setTranTalk();
            return true;
        }
        return false;
    }

    public void getTranTalk()
    {
        String test = PlayerPrefs.GetString("talkLan", "0");
        // The default "0" means nothing is stored; otherwise entries are split on @##@ and each is
        // parsed by addMap.
        if (!test.Equals("0")&&test.Length>0)
        {
            String[] talks = regex.Split(test);
            for (int i = 0; i < talks.Length; ++i)
                addMap(talks[i]);
        }

        // Missing system slots load as "0", the empty marker.
        talkArray[0] = PlayerPrefs.GetString("talk1", "0");
        talkArray[1] = PlayerPrefs.GetString("talk2", "0");
        talkArray[2] = PlayerPrefs.GetString("talk3", "0");
        talkArray[3] = PlayerPrefs.GetString("talk4", "0");


    }

    public void setTranTalk()
    {

        StringBuilder stb = new StringBuilder();
        // The map is cleared first, so the cache mirrors only the current talk list.
        tranTalkMap.Clear();
        List<UnionTalk> list = Player.Instance.myunion.unionTalkList;
        List<TranTalk> list1 = new List<TranTalk>();
        for (int i = 0; i < list.Count; i++)
        {
            // Messages marked auto are skipped. Every other message is cached under the current
            // target language, and the first entry per uid wins.
            if (!list[i].language.Equals("auto"))
            {
                TranTalk talk = new TranTalk();
                talk.id = list[i].uid + "";
                talk.language = to;
                talk.tranTalk = list[i].talkcont;
                if (!tranTalkMap.ContainsKey(talk.id))
                {
                    tranTalkMap.Add(talk.id, talk);
                    
                    list1.Add(talk);
                }
                setSystemTran(list[i]);
            }
        }

        // Example: two entries give 1:@:en:@:a@##@2:@:en:@:b, the format getTranTalk reads back.
        for (int i = 0; i < list1.Count; i++)
        {
            stb.Append(list1[i].id);
            stb.Append(":@:");
            stb.Append(list1[i].language);
            stb.Append(":@:");
            stb.Append(list1[i].tranTalk);
            if (i < list1.Count - 1)
            {
                stb.Append("@##@");
            }
        }

        String test = stb.ToString();
        // An empty result leaves the previous talkLan value in place.
        if (test.Length > 0)
        {
            PlayerPrefs.SetString("talkLan", test);
        }

    }

    public void setToLanguage(String lan)
    {
        // Choosing the same language does nothing. A new language empties all six slots and saves
        // to along with talk1–talk4.
        if (!to.Equals(lan))
        {
            to = lan;
            initShow();
            for (int i = 0; i < talkArray.Length; i++)
            {
                talkArray[i] = "0";
            }




            PlayerPrefs.SetString("toLan", to);
            PlayerPrefs.SetString("talk1", talkArray[0]);
            PlayerPrefs.SetString("talk2", talkArray[1]);
            PlayerPrefs.SetString("talk3", talkArray[2]);
            PlayerPrefs.SetString("talk4", talkArray[3]);
        }
       

    }

    public void initToLanguage(String systemLanguage)
    {

        // A stored choice wins. Only when none is saved is the system language mapped, with
        // English as the fallback; for example, Japanese gives jp.
        String t = PlayerPrefs.GetString("toLan", "auto");
        if (t.Equals("auto"))
        {

            if (systemLanguage.Equals("Chinese"))
            {

                to = "zh";
            }
            else if (systemLanguage.Equals("Spanish"))
            {

                to = "spa";
            }
            else if (systemLanguage.Equals("French"))
            {

                to = "fra";
            }
            else if (systemLanguage.Equals("German"))
            {

                to = "de";
            }
            else if (systemLanguage.Equals("Italian"))
            {

                to = "it";
            }
            else if (systemLanguage.Equals("Russian"))
            {

                to = "ru";
            }
            else if (systemLanguage.Equals("Arabic"))
            {

                to = "ara";
            }
            else if (systemLanguage.Equals("Dutch"))
            {

                to = "nl";
            }
            else if (systemLanguage.Equals("Portuguese"))
            {

                to = "pt";
            }
            else if (systemLanguage.Equals("Japanese"))
            {

                to = "jp";
            }
            else if (systemLanguage.Equals("Hungarian"))
            {

                to = "hu";
            }
            else if (systemLanguage.Equals("Swedish"))
            {
                to = "swe";
            }
            else
            {
                to = "en";
            }

            initShow();
        }
        else
        {
            to = t;
            initShow();

        }


    }

    public void initShow()
    {

        // Display names are written in each language itself, and unknown codes show English. cht
        // appears here but not in initToLanguage's mapping, so it can only come from a stored or
        // set value.
        if (to.Equals("zh"))
        {
            show = "简体中文";
        }
        else if (to.Equals("fra"))
        {
            show = "Français";
        }
        else if (to.Equals("de"))
        {
            show = "Deutsch";
        }
        else if (to.Equals("spa"))
        {
            show = "Español";
        }
        else if (to.Equals("it"))
        {
            show = "Italiano";
        }
        else if (to.Equals("ru"))
        {
            show = "русский";
        }
        else if (to.Equals("cht"))
        {
            show = "繁體中文";
        }
        else if (to.Equals("ara"))
        {
            show = "عربي";
        }
        else if (to.Equals("nl"))
        {
            show = "Nederlands";
        }
        else if (to.Equals("pt"))
        {
            show = "Português";
        }
        else if (to.Equals("jp"))
        {
            show = "日本語";
        }
        else if (to.Equals("hu"))
        {
            show = "magyar";
        }
        else if (to.Equals("swe"))
        {
            show = "svenska";
        }
        else
        {
            show = "English"; ;
        }
    }


}
