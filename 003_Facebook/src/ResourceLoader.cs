/*
 * Runs startup loading as a step machine driven from Update: each STEP case starts its work once
 * under stepDoing, and that work calls NextStep, NextXML or reStep to release the lock, so steps
 * advance in the enum's declared order. XML tables are taken one key per pass, either from a saved
 * copy or from a packaged or network URL chosen by comparing server, stored and packaged versions.
 * They are held in GallavexXmlTools.asset until InitFightXml parses them into game data. Animation
 * bundles fill GameResources and the static assetbundles list, and LateUpdate mirrors message and
 * handlerWWW progress onto loadingBar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

//加载所有的图片信息
public class ResourceLoader : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; SaveXml, IsDone, LoadBackgroundResource and ClearXmlVersions reach state
    /// through it, so they use the most recently woken loader.
    /// </summary>
    public static ResourceLoader instance;

    //加载界面游戏本身资源下载完成的提示
    public GameObject versonTishi;
    /// <summary>
    /// Optional: Start and LateUpdate skip all bar updates when it is null.
    /// </summary>
    public LoadingBar loadingBar;

    //加载的步骤
    private STEP step;

    //加载的步骤锁
    private bool stepDoing = false;

    //xml步骤
    private int xmlStep = 0;

    //xml加载锁
    [HideInInspector]
    public string currentXmlKey;

    /// <summary>
    /// Server version of currentXmlKey, taken from xmlVersions; GetGallavexXml and SaveXml use it
    /// in the URL, the error message and the stored PlayerPrefs value.
    /// </summary>
    [HideInInspector]
    public int currentXmlVersion;

    /// <summary>
    /// True while one key's fetch is in flight, so XML_VERSION starts no other fetch until NextXML
    /// clears it.
    /// </summary>
    [HideInInspector]
    public bool xmlStepLoading;

    //加载所有xml的文件的key
    [HideInInspector]
    public string[] xmlKeys;

    //是否都加载完毕
    private bool isDone = false;

    //xml加载版本
    public Dictionary<string, int> xmlVersions = new Dictionary<string, int>();

    //assetbundle加载版本
    [HideInInspector]
    public Dictionary<string, int> assetbundleVersions = new Dictionary<string, int>();

    //导入的本地xml的版本列表
    private Dictionary<string, string> localXmlVersions;

    //导入的本地assetbundle内的资源的版本列表
    private Dictionary<string, string> localAssetVersions;

    /// <summary>
    /// Static so it outlives this component; Start unloads and empties it when a loader starts
    /// again.
    /// </summary>
    [System.NonSerialized]
    public static List<AssetBundle> assetbundles;

    /// <summary>
    /// Selectors for the type argument of GetLocalVersion.
    /// </summary>
    private const byte TYPE_XML = 0;
    private const byte TYPE_ASSETBUNDLE = 1;

    //加载进度条步骤
    private enum STEP
    {
        /// <summary>
        /// NextStep advances by adding one, so steps run in this declaration order, not in the
        /// order of the switch cases in Update.
        /// </summary>
        VERSION,
        LOCAL_VERSION,
        /// <summary>
        /// Must come after LOCAL_VERSION: GetGallavexXml compares against the packaged versions read
        /// there, and they count as -1 until then.
        /// </summary>
        XML_VERSION,
        INIT_GALLAVEX_XML,
        INIT_ANIMS,
        INIT_COMMON_ANIMS,
        /// <summary>
        /// Reads from GallavexXmlTools.asset, which XML_VERSION fills; it is cleared and set to null
        /// once this step ends.
        /// </summary>
        INIT_FIGHT_XML,

        /// <summary>
        /// Passes straight on to END.
        /// </summary>
        OTHERS,

        END
    }

    /// <summary>
    /// The request in flight; each loading coroutine stores its request here before yielding so
    /// LateUpdate can read its progress.
    /// </summary>
    private WWW handlerWWW;
    /// <summary>
    /// Text that LateUpdate puts on the bar each frame; steps set it as they start.
    /// </summary>
    string message;
    /// <summary>
    /// When true, LateUpdate appends handlerWWW's percentage and moves the bar; when false it shows
    /// message alone.
    /// </summary>
    bool process = false;

    //初始化函数
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // A second Start finds bundles from an earlier run; Unload(true) also destroys objects
        // loaded from them, such as the clips kept in GameResources.
        if (assetbundles == null)
        {
            assetbundles = new List<AssetBundle>();
        }
        else
        {
            foreach (AssetBundle ab in assetbundles)
            {
                ab.Unload(true);
            }
            assetbundles.Clear();
        }
        if (loadingBar != null)
        {
            loadingBar.ShowLightBar(true);
        }
        GameTool.GC();
    }

    void LateUpdate()
    {
        if (loadingBar == null)
        {
            return;
        }
        if (process)
        {
            if (handlerWWW != null)
            {
                // Example: progress 0.37 shows message followed by 37%; at exactly 1 only message
                // is shown.
                if (handlerWWW.progress != 1)
                {
                    loadingBar.SetText(message + "  " + (int)(handlerWWW.progress * 100) + "%");
                }
                else
                {
                    loadingBar.SetText(message);
                }
                // After IsDone the bar keeps its last value; a finished request resets it to 0
                // instead of filling it.
                if (!IsDone)
                {
                    if (handlerWWW.progress < 1)
                    {
                        loadingBar.UpdateProcess(handlerWWW.progress, 1);
                    }
                    else
                    {
                        loadingBar.UpdateProcess(0, 1);
                    }
                }
            }
        }
        else
        {
            loadingBar.SetText(message);
        }
    }

    //主入口
    void Update()
    {
        if (IsDone)
        {
            return;
        }
        // stepDoing makes each case run once; it stays true until NextStep, NextXML or reStep
        // clears it, so a case that calls none of them leaves loading waiting here.
        if (stepDoing)
        {
            return;
        }
        stepDoing = true;
        // Sent each time a case starts, so XML_VERSION sends it once per key and once more when it
        // finishes.
        TalkingDataManager.OnEvent("App:ResourcesLoading:" + step.ToString());

        switch (step)
        {
            case STEP.VERSION:
                // Without LocalXml this case only sends the version request and does not advance;
                // the step stays locked until NextStep is called.
                if (GameSetting.LocalXml)
                {
                    NextStep();
                }
                else
                {
                    VersionMessage.INSTANCE.SendVersion();
                }
                message = Localization.Localize("loadVersion");
                process = false;
                // A fresh dictionary for XML_VERSION to fill; in the LocalXml path it is assigned
                // after NextStep, which is harmless because the next case runs on a later frame.
                GallavexXmlTools.asset = new Dictionary<string, byte[]>();
                break;
            case STEP.LOCAL_VERSION:
                StartCoroutine(ReadLocalVersions());
                message = string.Empty;
                break;
            case STEP.INIT_ANIMS:
                StartCoroutine(InitAnims());
                break;
            case STEP.INIT_COMMON_ANIMS:
                StartCoroutine(InitCommonAnims());
                break;
            case STEP.INIT_FIGHT_XML:
                StartCoroutine(InitFightXml());
                break;
            case STEP.XML_VERSION:
                if (GameSetting.LocalXml)
                {
                    NextStep();
                }
                else if (xmlStep >= xmlKeys.Length)
                {
                    NextStep();
                }
                else if (!xmlStepLoading)
                {
                    // Example: xmlStep 0 with 12 keys shows (1/12).
                    message = Localization.Localize("initXmlResource") + " (" + (xmlStep + 1) + "/" + xmlKeys.Length + ")";
                    process = true;
                    // Together with stepDoing, holds XML_VERSION on this key until NextXML moves
                    // xmlStep on.
                    xmlStepLoading = true;

                    currentXmlKey = xmlKeys[xmlStep];
                    // Every key in xmlKeys needs an entry in xmlVersions, or this indexer throws
                    // KeyNotFoundException.
                    currentXmlVersion = xmlVersions[currentXmlKey];
                    string key = "xmlversion_"+currentXmlKey;                    
                    // A key that was never saved reads -1, so any server version of 0 or more is
                    // downloaded. Example: server 5 against stored 4 downloads, while stored 5
                    // reuses the saved file.
                    int oldVersion = PlayerPrefs.GetInt(key, -1);
                    if (currentXmlVersion > oldVersion)
                    {
                        //新的xml才需要更新
                        StartCoroutine(GetGallavexXml(currentXmlKey));   
                    }
                    else
                    {
                        //读取本地的
                        byte[] oldPack =  LoadFile(currentXmlKey);
                        // A missing or unreadable saved file returns null and falls back to
                        // downloading even though the versions matched.
                        if (oldPack != null)
                        {
                            // Saved files hold the raw downloaded bytes, so they pass through the
                            // same AESCorder.AesDecrypt call as in SaveXml before being stored
                            // under the key.
                            GallavexXmlTools.asset[currentXmlKey] = AESCorder.AesDecrypt(System.Text.Encoding.UTF8.GetString(oldPack));
                            NextXML();
                        }
                        else
                        {
                            StartCoroutine(GetGallavexXml(currentXmlKey));
                        }
                    }
                }
                break;
            case STEP.INIT_GALLAVEX_XML:
                message = Localization.Localize("loadMessage");
                process = false;
                // Without LocalXml this case does not call NextStep itself, so the step stays
                // locked until NextStep is called.
                InitGallavexXml();
                if (GameSetting.LocalXml)
                {
                    NextStep();
                }
                break;
            case STEP.OTHERS:
                NextStep();
                break;
            case STEP.END:
                // isDone stops Update for good and freezes the loading bar.
                isDone = true;
                ADManager.Init();
                GameTool.GC();
                break;
        }
    }


    void OnGUI()
    {
    }

    public void NextStep()
    {
        stepDoing = false;
        // Also clears stepDoing so Update runs the new step on the next frame.
        step = (STEP)(step + 1);
    }

    public void reStep()
    {
        // Releases the lock without advancing, so the current case runs again next frame; in
        // XML_VERSION, xmlStepLoading still blocks a new fetch.
        stepDoing = false;
    }

    public void NextXML()
    {
        // Clearing both locks and advancing xmlStep lets the next XML_VERSION pass take the next
        // key or, after the last one, call NextStep.
        stepDoing = false;
        xmlStepLoading = false;
        xmlStep++;
    }

    private byte[] LoadFile(string name)
    {
        // Reads the whole file at persistentDataPath/name, the same path SaveXml writes with
        // GameTool.CreateFile.
        FileInfo file = new FileInfo(Application.persistentDataPath + "/" + name);
        Debug.Log("load file "+file.ToString());
        FileStream stream;
        try
        {
            long size = file.Length;
            stream = file.OpenRead();
            byte[] fileBytes = new byte[size];
            stream.Read(fileBytes, 0, (int)size);
            stream.Close();
            return fileBytes;
        }
        catch (IOException e)
        {
            // An IOException, including a missing file, is logged and yields null for the caller's
            // fallback.
            Debug.LogError(e);
        }

        return null;
    }

    //初始化动画文件
    public IEnumerator InitAnims()
    {
        // Weapon types 1 to 5 only; index 0 gets no bundle here, and the common bundle loaded by
        // InitCommonAnims is shown as step 6/6.
        for (int i = 1; i < 6; i++)
        {
            string fileName = Constant.weaponTypeNames[i] + "-" + GameSetting.Platform;
            string file;
            // Uses the packaged bundle when its version is at least the server's, otherwise the
            // network one cached under the server version. Example: server 7 and packaged 7 load
            // fileName_7 from AssetbundleBaseURL; server 8 loads fileName_8 from the network
            // directory. A fileName missing from assetbundleVersions throws KeyNotFoundException.
            if (assetbundleVersions[fileName] <= GetLocalVersion(TYPE_ASSETBUNDLE, fileName))
            {
                file = GameSetting.AssetbundleBaseURL + "/assetbundles/" + fileName + "_" + GetLocalVersion(TYPE_ASSETBUNDLE, fileName) + ".assetbundle";
                handlerWWW = WWW.LoadFromCacheOrDownload(file, -1);
            }
            else
            {
                file = GameSetting.GetNetAssetbundleBaseURLDir("assetbundles") + fileName + "_" + assetbundleVersions[fileName] + ".assetbundle";
                handlerWWW = WWW.LoadFromCacheOrDownload(file, assetbundleVersions[fileName]);
            }
            Debug.Log(file);

            message = Localization.Localize("initAnim") + " (" + i + "/6)";
            process = true;
            // Held in handlerWWW before yielding so LateUpdate shows this download's progress.
            yield return handlerWWW;

            AssetBundle assetbundle = handlerWWW.assetBundle;
            if (assetbundle == null)
            {
                // A failed bundle sets error 30, but the loop still tries the remaining types.
                NetError.netError = 30;
            }
            else
            {
                Object[] clips = assetbundle.LoadAll(typeof(AnimationClip));
                // Replaces this type's clip array with every AnimationClip in the bundle, in
                // LoadAll's order.
                GameResources.anims[i] = new AnimationClip[clips.Length];
                int cnt = 0;
                foreach (Object clip in clips)
                {
                    GameResources.anims[i][cnt] = clip as AnimationClip;
                    cnt++;
                }
                assetbundles.Add(assetbundle);
            }
        }
        // Advances only if no error is set, by this loop or earlier; otherwise stepDoing stays
        // true and loading halts here.
        if (NetError.netError == 0)
        {
            NextStep();
        }
    }

    public IEnumerator InitCommonAnims()
    {
        message = Localization.Localize("initAnim") + " (6/6)";
        process = true;
        string fileName = "Common-" + GameSetting.Platform;
        string file;
        if (assetbundleVersions[fileName] <= GetLocalVersion(TYPE_ASSETBUNDLE, fileName))
        {
            file = GameSetting.AssetbundleBaseURL + "/assetbundles/" + fileName + "_" + GetLocalVersion(TYPE_ASSETBUNDLE, fileName) + ".assetbundle";
            handlerWWW = WWW.LoadFromCacheOrDownload(file, -1);
        }
        else
        {
            file = GameSetting.GetNetAssetbundleBaseURLDir("assetbundles") + fileName + "_" + assetbundleVersions[fileName] + ".assetbundle";
            handlerWWW = WWW.LoadFromCacheOrDownload(file, assetbundleVersions[fileName]);
        }
        Debug.Log(file);

        yield return handlerWWW;

        AssetBundle assetbundle = handlerWWW.assetBundle;
        if (assetbundle == null)
        {
            // On failure this coroutine does not call NextStep, so loading halts at this step.
            NetError.netError = 30;
        }
        else
        {
            Object[] clips = assetbundle.LoadAll(typeof(AnimationClip));
            GameResources.commonAnims = new AnimationClip[clips.Length];
            int cnt = 0;
            foreach (Object clip in clips)
            {
                GameResources.commonAnims[cnt] = clip as AnimationClip;
                cnt++;
            }
            assetbundles.Add(assetbundle);
            NextStep();
        }
    }

    public IEnumerator InitFightXml()
    {
        message = Localization.Localize("initFightData");
        process = true;
        bool fromXml = false;
        string fightXmlLocal = "file://" + Application.dataPath + "/GameResources/Xmls/";
        Stream stream;
        if (fromXml)
        {
            handlerWWW = new WWW(fightXmlLocal + "fightscene/pvpAi.xml");
            yield return handlerWWW;
            stream = new MemoryStream(handlerWWW.bytes);
        }
        else
        {
            // Each table comes from the decoded bytes XML_VERSION stored in GallavexXmlTools.asset
            // under its key; a key that was never loaded throws KeyNotFoundException.
            stream = new MemoryStream(GallavexXmlTools.asset["pvpAi"]);
        }
        XmlSerializer xs = new XmlSerializer(typeof(PvPAI));
        try
        {
            AiPvp.pvpAi = (PvPAI)xs.Deserialize(stream);
            stream.Close();
        }
        catch (XmlException e)
        {
            Debug.LogError("xml error pvp_ai");
            throw e;
        }

        if (fromXml)
        {
            handlerWWW = new WWW(fightXmlLocal + "fightscene/pveAi.xml");
            yield return handlerWWW;
            stream = new MemoryStream(handlerWWW.bytes);
        }
        else
        {
            stream = new MemoryStream(GallavexXmlTools.asset["pveAi"]);
        }
        try
        {
            xs = new XmlSerializer(typeof(PvEAI[]));
            PvEAI[] datas = (PvEAI[])xs.Deserialize(stream);
            stream.Close();
            AiPve.pveAi = new Dictionary<string, string>();
            foreach (PvEAI data in datas)
            {
                // Ids must be unique within this and each later table, since a repeated id makes
                // Dictionary.Add throw ArgumentException.
                AiPve.pveAi.Add(data.id, data.data);
            }
        }
        catch (XmlException e)
        {
            Debug.LogError("xml error pve_ai");
            throw e;
        }

        if (fromXml)
        {
            handlerWWW = new WWW(fightXmlLocal + "fightscene/animBase.xml");
            yield return handlerWWW;
            stream = new MemoryStream(handlerWWW.bytes);
        }
        else
        {
            stream = new MemoryStream(GallavexXmlTools.asset["animBase"]);
        }
        try
        {
            xs = new XmlSerializer(typeof(AnimBaseData[]));
            AnimBaseData[] datas = (AnimBaseData[])xs.Deserialize(stream);
            stream.Close();
            GameResources.animBaseDatas = new Dictionary<string, AnimBaseData>();
            foreach (AnimBaseData data in datas)
            {
                // Each entry's InitAiDistance runs before it is stored.
                data.InitAiDistance();
                GameResources.animBaseDatas.Add(data.id, data);
            }
        }
        catch (XmlException e)
        {
            Debug.LogError("xml error anim_base");
            throw e;
        }

        if (fromXml)
        {
            handlerWWW = new WWW(fightXmlLocal + "fightscene/superSkill.xml");
            yield return handlerWWW;
            stream = new MemoryStream(handlerWWW.bytes);
        }
        else
        {
            stream = new MemoryStream(GallavexXmlTools.asset["superSkill"]);
        }
        GameResources.superSkillDatas = new Dictionary<string, SuperSkillData>();
        try
        {
            xs = new XmlSerializer(typeof(SuperSkillData[]));
            SuperSkillData[] datas = (SuperSkillData[])xs.Deserialize(stream);
            stream.Close();

            foreach (SuperSkillData data in datas)
            {
                GameResources.superSkillDatas.Add(data.id, data);
            }
        }
        catch (XmlException e)
        {
            Debug.LogError("xml error super_skill");
            throw e;
        }

        // Animation tables cover type indexes 0 to 5, one more than the bundles and attack tables;
        // each is keyed by the lower-cased type name plus Anim and indexed by entry name.
        for (int i = 0; i < 6; i++)
        {
            if (fromXml)
            {
                handlerWWW = new WWW(fightXmlLocal + "fightscene/" + Constant.weaponTypeNames[i].ToLower() + "Anim.xml");
                yield return handlerWWW;
                stream = new MemoryStream(handlerWWW.bytes);
            }
            else
            {
                stream = new MemoryStream(GallavexXmlTools.asset[Constant.weaponTypeNames[i].ToLower() + "Anim"]);
            }
            xs = new XmlSerializer(typeof(AnimData[]));
            AnimData[] animDataList;
            try
            {
                animDataList = (AnimData[])xs.Deserialize(stream);
                stream.Close();
            }
            catch (XmlException e)
            {
                Debug.LogError("xml error " + Constant.weaponTypeNames[i].ToLower() + "_anim");
                throw e;
            }

            GameResources.animDatas[i] = new Dictionary<string, AnimData>();
            foreach (AnimData data in animDataList)
            {
                GameResources.animDatas[i].Add(data.name, data);
            }
        }

        // Attack tables exist only for types 1 to 5.
        for (int i = 1; i < 6; i++)
        {
            if (fromXml)
            {
                handlerWWW = new WWW(fightXmlLocal + "fightscene/" + Constant.weaponTypeNames[i].ToLower() + "AttackData.xml");
                yield return handlerWWW;
                stream = new MemoryStream(handlerWWW.bytes);
            }
            else
            {
                stream = new MemoryStream(GallavexXmlTools.asset[Constant.weaponTypeNames[i].ToLower() + "AttackData"]);
            }
            xs = new XmlSerializer(typeof(AttackData[]));
            try
            {
                AttackData[] attackDataList = (AttackData[])xs.Deserialize(stream);
                stream.Close();

                GameResources.attackDatas[i] = new Dictionary<string, AttackData>();
                foreach (AttackData data in attackDataList)
                {
                    GameResources.attackDatas[i].Add(data.id, data);
                }
            }
            catch (XmlException e)
            {
                Debug.LogError("xml error " + Constant.weaponTypeNames[i].ToLower() + "_attack_data");
                throw e;
            }
        }

        if (fromXml)
        {
            handlerWWW = new WWW(fightXmlLocal + "fightscene/fightdatabase.xml");
            yield return handlerWWW;
            stream = new MemoryStream(handlerWWW.bytes);
        }
        else
        {
            stream = new MemoryStream(GallavexXmlTools.asset["fightdatabase"]);
        }
        try
        {
            xs = new XmlSerializer(typeof(FightDataBase));
            GameResources.fightDataBase = (FightDataBase)xs.Deserialize(stream);
            stream.Close();
        }
        catch (XmlException e)
        {
            Debug.LogError("xml error fightdatabase");
            throw e;
        }

        //清空CJF中的xml资源
        GallavexXmlTools.asset.Clear();
        GallavexXmlTools.asset = null;
        GameTool.GC();
        NextStep();
    }

    public void InitGallavexXml()
    {
        Player.Instance.LoadAsset();
    }

    public IEnumerator GetGallavexXml(string name)
    {
        string fileExt = ".xml";
        fileExt = ".xml-aes";
        string file;
        // Chooses the packaged copy when it is at least as new as the server version. Example:
        // server 3 with packaged 3 fetches name_3.xml-aes from AssetbundleBaseURL/xml; server 4
        // against packaged 3 fetches name_4.xml-aes from the network xml directory.
        if (currentXmlVersion <= GetLocalVersion(TYPE_XML, currentXmlKey))
        {
            Debug.Log("local package!");
            file = GameSetting.AssetbundleBaseURL + "/xml/" + name + "_" + GetLocalVersion(TYPE_XML, currentXmlKey) + fileExt;
        }
        else
        {
            file = GameSetting.GetNetAssetbundleBaseURLDir("xml") + name + "_" + currentXmlVersion + fileExt;
        }
        // Stored in handlerWWW so LateUpdate shows this fetch's progress.
        handlerWWW = new WWW(file);
        yield return handlerWWW;
        Debug.Log("get gallavex xml:" + file);
        byte[] xmlBytes = handlerWWW.bytes;
        // SaveXml works on instance.currentXmlKey rather than name; they match when XML_VERSION
        // starts this coroutine.
        SaveXml(xmlBytes);
    }


    private void SaveXml(byte[] xmlBytes)
    {
        // Missing or empty bytes set error 16 and return without NextXML, so XML_VERSION stays
        // locked on this key.
        if (xmlBytes == null || xmlBytes.Length == 0)
        {
            NetError.netError = 16;
            NetError.message = instance.currentXmlKey + "_" + instance.currentXmlVersion;
            return;
        }
        // Kept decoded for this run, while the file written below keeps the raw bytes for the
        // saved-file path on later runs.
        GallavexXmlTools.asset[instance.currentXmlKey] = AESCorder.AesDecrypt(System.Text.Encoding.UTF8.GetString(xmlBytes));
        try
        {
            GameTool.CreateFile(Application.persistentDataPath + "/" + instance.currentXmlKey, xmlBytes);
            string key = "xmlversion_" + instance.currentXmlKey;
            // The version is recorded only after the file write succeeds, so a failed write keeps
            // the old version and the key is fetched again next time.
            PlayerPrefs.SetInt(key, instance.currentXmlVersion);
        }
        catch (IOException e)
        {
            NetError.netError = 16;
            NetError.message = instance.currentXmlKey + "_" + instance.currentXmlVersion;
            Debug.LogError(e);
        }
        finally
        {
            // Runs even after a write error, so loading moves on with the decoded data already in
            // memory.
            instance.NextXML();
        }
    }

    //是否已经完成下载
    public static bool IsDone
    {
        get
        {
            // Read through the static instance, so using it before any Awake has set instance
            // throws NullReferenceException.
            return instance.isDone;
        }
    }

    public void openNewVersonTishi()
    {
        UITool.OpenUI(versonTishi);
    }

    public void clickDownLoadVerson()
    {
        GameSetting.DownNewVersion();
    }

    // 异步读取背景资源
    public IEnumerator LoadBackgroundResource(string name)
    {
        Debug.Log("name:" + name);
        string idName = name;
        // Bundle keys are name with the -Android suffix, while the asset inside is loaded by the
        // plain name.
        idName = name + "-Android";
        int id = 0;
        if (!GameSetting.LocalXml)
        {
            // With LocalXml, id stays 0, so the packaged bundle is used whenever its version is 0
            // or more.
            id = instance.assetbundleVersions[idName];
        }
        // Only one background bundle is held: the previous one is unloaded with its objects and
        // its request disposed first. It is not in assetbundles, so Start's cleanup leaves it
        // alone.
        if ((GameResources.www != null) && (GameResources.www.assetBundle != null))
        {
            GameResources.www.assetBundle.Unload(true);
            GameResources.www.Dispose();
            GameTool.GC();
        }
        string file;
        // Example: server 4 and packaged 4 load idName_4 from AssetbundleBaseURL; server 5 loads
        // idName_5 from NetAssetbundleBaseURL, cached under 5.
        if(id <= GetLocalVersion(TYPE_ASSETBUNDLE, idName))
        {
            file = GameSetting.AssetbundleBaseURL + "/assetbundles/" + idName + "_" + GetLocalVersion(TYPE_ASSETBUNDLE, idName) + ".assetbundle";
            GameResources.www = WWW.LoadFromCacheOrDownload(file, -1);
        }
        else
        {
            file = GameSetting.NetAssetbundleBaseURL + "/assetbundles/" + idName + "_" + id + ".assetbundle";
            GameResources.www = WWW.LoadFromCacheOrDownload(file, id);
        }
        yield return GameResources.www;
        Debug.LogError("down load background " + file);
        if ((GameResources.www != null) && (GameResources.www.assetBundle != null))
        {
            GameResources.background = GameResources.www.assetBundle.Load(name, typeof(GameObject)) as GameObject;
            // backgroundLoaded tells callers whether background holds the loaded GameObject or was
            // set to null after a failure.
            GameResources.backgroundLoaded = true;
        }
        else
        {
            GameResources.background = null;
            GameResources.backgroundLoaded = false;
        }
    }

    /// <summary>
    /// 1.27修改了版本结构, 需要重新下载全部, 先删除原本下载了的
    /// </summary>
    public void ClearXmlVersions()
    {
        // Deleting the keys makes the PlayerPrefs.GetInt in XML_VERSION fall back to -1, so every
        // key with a server version of 0 or more is downloaded again.
        foreach (string key in instance.xmlKeys)
        {
            PlayerPrefs.DeleteKey("xmlversion_" + key);
        }
    }

    private IEnumerator ReadLocalVersions()
    {
        string file = GameSetting.AssetbundleBaseURL + "/xml/xmlVersion.txt";
        handlerWWW = new WWW(file);
        yield return handlerWWW;
        // Both lists are read in turn from the packaged files and kept as strings; GetLocalVersion
        // parses them on each call.
        ByteReader reader = new ByteReader(handlerWWW.bytes);
        localXmlVersions = reader.ReadDictionary();

        file = GameSetting.AssetbundleBaseURL + "/assetbundles/resVersion.txt";
        handlerWWW = new WWW(file);
        yield return handlerWWW;
        reader = new ByteReader(handlerWWW.bytes);
        localAssetVersions = reader.ReadDictionary();

        NextStep();
    }

    /// <summary>
    /// 0,xml;1,asset
    /// </summary>
    public int GetLocalVersion(byte type, string key)
    {
        // Returns -1 until both lists are loaded, and for an unknown key or type, so any server
        // version of 0 or more counts as newer. Example: localXmlVersions holding pvpAi as 3
        // returns 3; a value that is not a number makes int.Parse throw FormatException.
        if (localXmlVersions == null || localAssetVersions == null)
        {
            return -1;
        }
        if (type == TYPE_XML)
        {
            if (localXmlVersions.ContainsKey(key))
            {
                return int.Parse(localXmlVersions[key]);
            }
            return -1;
        }
        else if (type == TYPE_ASSETBUNDLE)
        {
            if (localAssetVersions.ContainsKey(key))
            {
                return int.Parse(localAssetVersions[key]);
            }
            return -1;
        }
        return -1;
    }
}

public class ResourceVersion
{
    public string name;
    public string type;
    public int version;
}
