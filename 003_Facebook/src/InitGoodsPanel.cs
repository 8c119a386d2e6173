/*
 * Fills one shop entry from a GoodsData record: name, discount and price labels, a content summary
 * built from the record's goodsData strings, a badge for type codes above 100, and a picture
 * fetched from a remote folder with a disk cache. SetPanel drives everything and should run first,
 * since it stores the record that BufferHelpClick later reads. It also places the bought marker,
 * price and discount labels and divider lines by type, and toggles the help button. Images go
 * through SetAsyncImage, which compares a per-URL version kept in PlayerPrefs and then starts
 * either the DownloadImage or the LoadLocalImage coroutine. Both coroutines swap the placeholder
 * labels for the texture once a wide enough image arrives.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class InitGoodsPanel : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel discontLabel;
    public UILabel priceLabel;

    public UITexture mainTexture;
    public UILabel loadingLabel;
    public UILabel contLabel;

    public GameObject firstDouble;
    public UILabel firstDoubleLabel;

    private int goodType;
    public GameObject linesObj;
    public GameObject buyedObj;
    public GameObject helpObj;

    /// <summary>
    /// Y positions chosen by layout: slot 1 is used for type codes 6 and 7, slot 0 for every other
    /// type. SetPanel moves the bought marker, the price and discount labels, and the divider lines
    /// with these.
    /// </summary>
    private float[] buyedY = new float[] { -10, -140 };
    private float[] pricedisContY = new float[] { -30, -160 };
    private float[] linesY = new float[] { 5, -75 };

    private GoodsData goodsData;
    public GameObject buffTips;
    public UILabel buffTipLabel;

    /// <summary>
    /// Cache folder under the persistent data path. SetAsyncImage, DownloadImage and LoadLocalImage
    /// build file names from it, so it has to be set before any image request.
    /// </summary>
    private string path;
    public void Awake()
    {
        path = Application.persistentDataPath + "/ImageCache/";
    }

    void Start()
    {
    }

    public void SetPanel(GoodsData goods)
    {
        // Kept so BufferHelpClick can look up the head part later.
        goodsData = goods;
        GameTool.GC();
        goodType = goods.type;

        SetName(goods.name);
        SetDiscont(goods.discont);
        SetPrice(goods);
        SetImage(goods);

        // All positioning and the help toggle below are skipped for panels without a discount
        // label; the labels and image set above are still filled.
        if (discontLabel != null)
        {
            
            // Type codes 6 and 7 use the lower set of positions (index 1); all other types use
            // index 0.
            if (goods.type == 6 || goods.type == 7)
            {
                // A bought entry shows only the bought marker and hides price and discount. For
                // package entries, Mill sets isBuyed before it sends SetPanel.
                if (goods.type <100 && goods.isBuyed)
                {
                    UITool.OpenUI(buyedObj);
                    buyedObj.transform.localPosition = new Vector3(0, buyedY[1], 0);
                    UITool.CloseUI(priceLabel.gameObject);
                    UITool.CloseUI(discontLabel.gameObject);
                }
                else
                {
                    UITool.CloseUI(buyedObj);

                    priceLabel.gameObject.transform.localPosition = new Vector3(priceLabel.gameObject.transform.localPosition.x, pricedisContY[1], priceLabel.gameObject.transform.localPosition.z);
                    discontLabel.gameObject.transform.localPosition = new Vector3(discontLabel.gameObject.transform.localPosition.x, pricedisContY[1], discontLabel.gameObject.transform.localPosition.z);
                }
                linesObj.transform.localPosition = new Vector3(linesObj.transform.localPosition.x, linesY[1], linesObj.transform.localPosition.z);
                
            }
            else if (goods.type >= 1 && goods.type <= 5)
            {
                if (goods.type < 100 && goods.isBuyed)
                {
                    UITool.OpenUI(buyedObj);
                    buyedObj.transform.localPosition = new Vector3(0, buyedY[0], 0);
                    UITool.CloseUI(priceLabel.gameObject);
                    UITool.CloseUI(discontLabel.gameObject);
                }
                else
                {
                    UITool.CloseUI(buyedObj);

                    priceLabel.gameObject.transform.localPosition = new Vector3(priceLabel.gameObject.transform.localPosition.x, pricedisContY[0], priceLabel.gameObject.transform.localPosition.z);
                    discontLabel.gameObject.transform.localPosition = new Vector3(discontLabel.gameObject.transform.localPosition.x, pricedisContY[0], discontLabel.gameObject.transform.localPosition.z);
                }
                linesObj.transform.localPosition = new Vector3(linesObj.transform.localPosition.x, linesY[0], linesObj.transform.localPosition.z);
            }
            else
            {
                if (goods.type < 100 && goods.isBuyed)
                {
                    UITool.OpenUI(buyedObj);
                    buyedObj.transform.localPosition = new Vector3(0, buyedY[0], 0);
                    UITool.CloseUI(priceLabel.gameObject);
                    UITool.CloseUI(discontLabel.gameObject);
                }
                else
                {
                    UITool.CloseUI(buyedObj);

                    priceLabel.gameObject.transform.localPosition = new Vector3(priceLabel.gameObject.transform.localPosition.x, pricedisContY[0], priceLabel.gameObject.transform.localPosition.z);
                    discontLabel.gameObject.transform.localPosition = new Vector3(discontLabel.gameObject.transform.localPosition.x, pricedisContY[0], discontLabel.gameObject.transform.localPosition.z);
                }
                linesObj.transform.localPosition = new Vector3(linesObj.transform.localPosition.x, linesY[0], linesObj.transform.localPosition.z);
            }

            // Type codes 16 and 2 get the help button. HindleTips starts the tip bubble hidden at
            // zero scale, so its first open can scale up from nothing.
            if (goods.type == 16 || goods.type == 2)
            {
                helpObj.SetActive(true);
                HindleTips();
            }
            else
            {
                helpObj.SetActive(false);
            }

        }
    }

    public void SetName(string name)
    {
        // A null or empty key leaves the label's current text.
        if (name == null || name == string.Empty)
            return;
        if (nameLabel == null)
            return;
        // The name is used as a localization key, not as display text.
        nameLabel.text = Localization.instance.Get(name);
    }

    public void SetDiscont(string discont)
    {
        if (discont == null || discont == string.Empty)
            return;
        if (discontLabel == null)
            return;
        discontLabel.text = Localization.instance.Get(discont);
    }

    public void SetPrice(GoodsData goods)
    {
        if (goods.type == 0)
        {
            // Price is stored in hundredths and printed after the current currency sign; for
            // example 499 becomes the sign followed by 4.99.
            priceLabel.text = GameSetting.currentSymbolSign + (goods.price / 100.0f);
        }
        else
        {
            priceLabel.text = GameSetting.currentSymbolSign + (goods.price / 100.0f);
        }
    }

    public void SetImage(GoodsData goods)
    {
        string str = string.Empty;
        int num = 0;
        // Each entry is a '_'-separated string whose first part picks the kind. For example
        // "gold_500" appends 500 with the localized "rmb" word and stores 500 in num for the badge
        // below. Entries of an unknown kind add nothing.
        foreach (string s in goods.goodsData)
        {
            string[] temp = s.Split('_');

            if (temp[0] == "gold")
            {
                str += temp[1] + " " + Localization.Localize("rmb") + " ";
                num = int.Parse(temp[1].ToString());
            }
            else if (temp[0] == "cash")
            {
                str += temp[1] + " " + Localization.Localize("money") + " ";
            }
            else if (temp[0] == "arm" || temp[0] == "body" || temp[0] == "head" || temp[0] == "leg" || temp[0] == "weapon")
            {
                // Slot index passed to addPartsGame1: head 0, body 1, arm 2, leg 3, weapon 4. For
                // these kinds the second part is the part ID and the third part is the count
                // shown.
                int partss = 0;
                if (temp[0] == "head")
                {
                    partss = 0;
                }
                else if (temp[0] == "body")
                {
                    partss = 1;
                }
                else if (temp[0] == "arm")
                {
                    partss = 2;
                }
                else if (temp[0] == "leg")
                {
                    partss = 3;
                }
                else if (temp[0] == "weapon")
                {
                    partss = 4;
                }
                // A Parts object is built here only to read its display name.
                Parts parts = Player.Instance.partsDadaManage.addPartsGame1(partss, int.Parse(temp[1]), 1, 0, null);

                str += temp[2] + " " + parts.getPartsName();
            }
            else if (temp[0] == "unpart")
            {
                // The "unpart" kind uses slot 7, with the same ID and count layout.
                Parts parts = Player.Instance.partsDadaManage.addPartsGame1(7, int.Parse(temp[1]), 1, 0, null);
                string tempnamestr = parts.getPartsName();

                str += temp[2] + " " + tempnamestr + " ";
            }
            else if (temp[0] == "uncolor")
            {
                str += temp[1] + " " + Localization.Localize("colorforevery") + " ";
            }
            else if (temp[0] == "chip")
            {
                str += temp[1] + " " + Localization.instance.Get("samename") + Localization.Localize("chips") + " ";
            }
            else if (temp[0] == "mood")
            {

                // For "mood" the second part is itself a localization key and the third part is
                // the count.
                str += temp[2] + " " + Localization.Localize(temp[1]) + " ";
            }
            else if (temp[0] == "berg")
            {
                // The second part is a Berg ID resolved through the player's bergGame.
                Berg ber = Player.Instance.bergGame.getBerg(int.Parse(temp[1]));
                str += temp[2] + " " + ber.bergName();
            }
            else if (temp[0] == "update")
            {
                str += temp[2] + " " + Localization.Localize("updateforevery");
            }else if (temp[0] == "exp")
            {
                str += Localization.instance.Get("pveexp") + "x" + temp[1];
            }
        }

        contLabel.text = str;

        // While the picture is not yet shown, the loading and content labels stand in for it. The
        // image coroutines hide them once a texture is applied.
        if (!mainTexture.gameObject.activeSelf)
        {
            UITool.OpenUI(loadingLabel.gameObject);
            UITool.OpenUI(contLabel.gameObject);
        }

        // Type codes above 200 show a badge with half the gold amount from the contents; for
        // example 500 gold gives 250. Codes from 101 to 200 show the localized goods name instead,
        // and all other codes hide the badge.
        if (goods.type > 200)
        {
            UITool.OpenUI(firstDouble);
            firstDoubleLabel.text = string.Format(Localization.instance.Get("firstbuygoldtitle1"), UITool.getLongToString(num / 2));
        }
        else if (goods.type > 100)
        {
            UITool.OpenUI(firstDouble);
            firstDoubleLabel.text = string.Format(Localization.instance.Get(goods.name));
        }
        else
        {
            UITool.CloseUI(firstDouble);
        }

        string tempstr = string.Empty;
        // Types below 100 get a language code plus '_' in front of the image name, so the URL
        // becomes base directory + code + '_' + img. Other types use the bare name.
        if (goods.type < 100)
        {
            tempstr = GameSetting.getCurrentLanguage2words() + "_";
        }
        SetAsyncImage(GameSetting.GetNetAssetbundleBaseURLDir("rechargepackagepic") + tempstr + goods.img, mainTexture, goods.imgVersion);
    }

    /// <summary>
    /// Downloads when the stored version for this URL is lower than the requested one, or when the
    /// cached file is gone; otherwise it loads from disk. A missing key reads as -1, so any version
    /// of 0 or more downloads the first time. The cache file is named by url.GetHashCode() inside
    /// path.
    /// </summary>
    public void SetAsyncImage(string url, UITexture texture, int version)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        if (PlayerPrefs.GetInt("goodimage" + url, -1) < version)
        {
            StartCoroutine(DownloadImage(url, texture,version));
        }
        else
        {
            if (!File.Exists(path + url.GetHashCode()))
            {
                StartCoroutine(DownloadImage(url, texture, version));
            }
            else
            {
                StartCoroutine(LoadLocalImage(url, texture,version));
            }
        }
    }

    IEnumerator DownloadImage(string url, UITexture texture, int imgVersion, bool redownloaded = false)
    {
        Debug.Log("downloading new image:" + url);
        WWW www = new WWW(url);
        yield return www;
        Texture2D image = www.texture;
       
        // The PNG is written to the cache before the size check. The version key below is stored
        // only after the check passes, so a rejected image is fetched again on the next
        // SetAsyncImage.
        byte[] pngData = image.EncodeToPNG();
        GameTool.CreateFile(path + url.GetHashCode(), pngData);
        texture.mainTexture = image;
        texture.width = image.width;
        texture.height = image.height;
        // Images narrower than 100 pixels are treated as failed downloads and fetched again once.
        if (texture.width == 8 || texture.width < 100)
        {
            // The redownloaded flag limits this to one retry. After a second narrow image the
            // placeholder labels stay visible.
            if (!redownloaded)
            {
                Debug.Log("redownload " + url);
                StartCoroutine(DownloadImage(url, texture, imgVersion, true));
            }
            yield break;
            
        }
        UITool.CloseUI(loadingLabel.gameObject);
        UITool.CloseUI(contLabel.gameObject);
        UITool.OpenUI(texture.gameObject);
        // Storing the version marks the cache as current for this URL.
        PlayerPrefs.SetInt("goodimage" + url, imgVersion);
    }

    IEnumerator LoadLocalImage(string url, UITexture texture, int imgVersion)
    {
        string filePath = "file:///" + path + url.GetHashCode();
        Debug.Log("getting local image:" + filePath);

        WWW www = new WWW(filePath);

        yield return www;
        // A read error or a narrow texture falls back to a fresh download, which gets its own
        // single retry. This path never writes the version key itself.
        if (www.error != null || www.texture.width == 8 || www.texture.width < 100)
        {
            Debug.Log("redownload " + url);
            StartCoroutine(DownloadImage(url, texture, imgVersion));
            yield break;
        }
        Texture2D image = www.texture;
        texture.mainTexture = image;
        texture.width = image.width;
        texture.height = image.height;
        UITool.CloseUI(loadingLabel.gameObject);
        UITool.CloseUI(contLabel.gameObject);
        UITool.OpenUI(texture.gameObject);
    }

    public void SetFirst(GoodsData payinggoods)
    {
        // Picks "ch" or "en" from the current language and loads straight from the cache. If that
        // file is missing or unreadable, LoadLocalImage falls back to DownloadImage.
        string tempstr;
        if (Localization.instance.currentLanguage == "Chinese")
        {
            tempstr = "ch";
        }
        else
        {
            tempstr = "en";
        }
        StartCoroutine(LoadLocalImage(GameSetting.GetNetAssetbundleBaseURLDir("rechargepackagepic") + tempstr + payinggoods.img, mainTexture, payinggoods.imgVersion));
    }


    public void BufferHelpClick()
    {
        Debug.LogError("help click");
        // Only the first entry whose kind starts with "head" is used. Its part ID yields an actor
        // name, and the buffer with the same name supplies the tip text.
        foreach (string s in goodsData.goodsData)
        {
            string[] temp = s.Split('_');
            if (temp[0].StartsWith("head"))
            {
                int partID = int.Parse(temp[1]);
                string actorname = Player.Instance.partsDadaManage.GetPartData(0, partID).GetActorName();
                int bufferID = Player.Instance.bufferDataManage.getSameNameBuffer(actorname).id;
                buffTipLabel.text = Player.Instance.bufferDataManage.getSameNameBufferCont(bufferID);
                // The tip is reset to zero scale and any pending auto-hide is cancelled. It then
                // scales up to full size over 0.5 s and hides itself 5 s later, so a second click
                // restarts that timer.
                HindleTips();
                CancelInvoke("HindleTips");
                UITool.OpenUI(buffTips);
                iTween.ScaleTo(buffTips, iTween.Hash("Scale", Vector3.one, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "islocal", true));
                Invoke("HindleTips", 5.0f);
                break;
            }
        }

       
    }

    private void HindleTips()
    {
        // Zero scale makes the next open start its scale tween from nothing.
        buffTips.transform.localScale = Vector3.zero;
        UITool.CloseUI(buffTips);
    }
}
