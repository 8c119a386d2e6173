/*
 * Startup and general messages: version check, login, loading of jobs, moods, spare robots and
 * tasks, notices and task rewards. VersionResponse can switch the client to another server url and
 * restart the resource loader. Otherwise it checks the big version and fills ResourceLoader's xml
 * and asset version tables before calling NextStep. LoginRequest sends the stored uCode with a
 * client string and a device description, and its response stores identity fields on
 * Player.Instance. The load responses pass the stream to LogoNetLogic or the task manager and then
 * clear LogoLogic.startLoadScenes.
 */
using UnityEngine;

public class JobRequest : GameRequest
{
    public string language;
    public JobRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_JOB;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutString(language);
    }
}

public class JobResponse : GameResponse
{

    public JobResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_JOB;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // jobLoad consumes the whole payload. Logic then increments Load.count, the same counter
        // LoadShowResponse tests for zero.
        LogoNetLogic.jobLoad(input);
        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
        Load.count++;
        Load.isSendMessage = false;
    }

}
public class LoginRepeason : GameResponse
{

    public LoginRepeason()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_LOGIN;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Fields are read in fixed order: uid, uCode, a byte array passed to setSha256, isNotify,
        // account, then account code.
        Player.Instance.uid = input.GetLong();
        Player.Instance.uCode = input.GetString();

        byte[] sha256 = input.GetBytes();
        Player.Instance.setSha256(sha256);

        Player.Instance.isNotify = input.GetByte();

        Player.Instance.myAccount = input.GetString();
        Player.Instance.myAccountCode = input.GetString();

        // Logic runs before the TalkingDataManager calls, so uCode is already saved when the uid
        // and account name are reported.
        Logic();

        TalkingDataManager.SetAccount(Player.Instance.uid.ToString());
        TalkingDataManager.SetAccountName(Player.Instance.myAccount);

    }

    protected override void Logic()
    {

        // PlayerPrefs keeps uCode under the key "uCode" across application runs.
        PlayerPrefs.SetString("uCode", Player.Instance.uCode);

        LogoLogic.startLoadScenes = false;
        TotalLogic.isLoadMessageOk = true;
        TeachManage.isTeachStart = false;
    }

    private void DebugString()
    {
        string bb = "uid:" + Player.Instance.uid + "uCode:" + Player.Instance.uCode;
        UnityEngine.Debug.Log(bb);
    }
}
public class LoginRequest : GameRequest
{
    public LoginRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_LOGIN;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {

        output.PutString(Player.Instance.uCode);

        // Device, channel and version are joined with underscores, e.g. "a", "b" and "1" give
        // "a_b_1". VersionRequest builds the same string.
        string clientString = GameSetting.DEVICE + "_" + GameSetting.CHANNEL + "_" + GameSetting.VERSION;

        output.PutString(clientString);


        string deviceName = GameSetting.DEVICE_NAME;
        // Width and height are joined with "X", e.g. 1280 and 720 give "1280X720".
        string resolution = Screen.width + "X" + Screen.height;
        string physicalMemory = GameSetting.TOTAL_MEMORY;

        string netState;
        // Carrier data maps to "mobile", local area network to "wifi", and anything else,
        // including no connection, to "other".
        if (Application.internetReachability
   == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            netState = "mobile";
        }
        else if (Application.internetReachability
       == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            netState = "wifi";
        }
        else
        {
            netState = "other";
        }


        string systemLanguage = GameSetting.getSystemLanguage2words();

        string country = GameSetting.COUNTRY;

        // The six values are joined with "|" in a fixed order: name, resolution, memory, network,
        // language, country.
        string deviceDistinction = deviceName + "|" + resolution + "|" + physicalMemory + "|" + netState + "|" + systemLanguage + "|" + country;

        output.PutString(deviceDistinction);

        // Both strings go to the Unity log at error level.
        Debug.LogError("login client message:" + clientString);
        Debug.LogError("login device message:" + deviceDistinction);
    }
}
public class MoodRequest : GameRequest
{
    public MoodRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_MOOD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {

    }
}

public class MoodResponse : GameResponse
{

    public MoodResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_MOOD;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // startLoadScenes is cleared directly here; Logic is empty and is not called.
        LogoNetLogic.MoodLoad(input);
        LogoLogic.startLoadScenes = false;
    }

    protected override void Logic()
    {

    }

}
public class NoticeGiveRequest : GameRequest
{
    public long id;
    public NoticeGiveRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_NOTICE_GIVE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(id);
    }
}

public class NoticeGiveResponse : GameResponse
{

    public NoticeGiveResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_NOTICE_GIVE;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // getReward reads the payload under the label "COMPENSATE", then the notice UI is flagged
        // done without calling Logic.
        LogoNetLogic.getReward(input, "COMPENSATE");
        NoticeContUI.sendMessageOk = true;
    }

    protected override void Logic()
    {

    }

}
public class ReadNoticeRequest : GameRequest
{
    public long id;
    public ReadNoticeRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_READNOTICE;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        output.PutLong(id);
    }

    private void DebugString()
    {
    }
}

public class ReadNoticeResponse : GameResponse
{

    public ReadNoticeResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_READNOTICE;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {

    }

}
public class SpareRobotRequest : GameRequest
{
    public SpareRobotRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_SPAREROBOT;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
    }
}

public class SpareRobotResponse : GameResponse
{

    public SpareRobotResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_DOWNLOAD_SPAREROBOT;
    }

    protected override void DecodeBody(IGameInput input)
    {

        // SpaceRobotLoad consumes the payload before Logic clears the load flag.
        LogoNetLogic.SpaceRobotLoad(input);
        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }

}
public class TaskLoadRequest : GameRequest
{
    public TaskLoadRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_LOAD_TASK;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {

    }
}

public class TaskLoadResponse : GameResponse
{

    public TaskLoadResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_LOAD_TASK;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // The task manager reads the whole reply before the load flag is cleared.
        Player.Instance.taskManage.loadFromNetLogic(input);
        Logic();
    }

    protected override void Logic()
    {
        LogoLogic.startLoadScenes = false;
    }

}
public class TaskRewardRequest : GameRequest
{
    public int id;
    public TaskRewardRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_TASK_REWARD;
    }

    public override byte isReSend()
    {
        return 1;
    }

    /// <summary>
    /// Sends the task id with the player's money, rmb and exp as they are at encode time;
    /// TaskRewardResponse reads nothing back.
    /// </summary>
    protected override void EncodeBody(IGameOutput output)
    {
        output.PutInt(id);
        output.PutLong(Player.Instance.money);
        output.PutInt(Player.Instance.rmb);
        output.PutInt(Player.Instance.exp);
    }
}

public class TaskRewardResponse : GameResponse
{

    public TaskRewardResponse()
        : base()
    {


    }



    public override short CommandID()
    {
        return CmdID.CMD_TASK_REWARD;
    }

    protected override void DecodeBody(IGameInput input)
    {
    }

    protected override void Logic()
    {

    }
}
public class TestRequest : GameRequest {
    public TestRequest() : base() { }
	public override short CommandID()
    {
        return CmdID.CMD_test;
	}

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        
    }
    private void DebugString() {
    }
}

public class TestResponse : GameResponse
{

    public TestResponse()
        : base()
    {
                                    
    }



    public override short CommandID()
    {
        return CmdID.CMD_test;
    }

    protected override void DecodeBody(IGameInput input)
    {

    }

    protected override void Logic()
    {

    }
    private void DebugString() {
    }
}
public class VersionRequest : GameRequest
{
    public VersionRequest() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_VERSION;
    }

    public override byte isReSend()
    {
        return 1;
    }

    protected override void EncodeBody(IGameOutput output)
    {
        // Sends the full system language, BigVersion as an int, then the client string.
        Debug.Log("request server:" + GameSetting.NetUrl.ToString());
        output.PutString(GameSetting.getSystemLanguage());
        output.PutInt(GameSetting.BigVersion);
        string clientString = GameSetting.DEVICE + "_" + GameSetting.CHANNEL + "_" + GameSetting.VERSION;
        
        output.PutString(clientString);
    }
}

public class VersionResponse : GameResponse
{
    private short bigVersion;
    private string downloadUrl;

    private string xmlVersions;
    private string assetVersions;

    private string serverMode;

    public VersionResponse() : base() { }

    public override short CommandID()
    {
        return CmdID.CMD_VERSION;
    }

    protected override void DecodeBody(IGameInput input)
    {
        // Seven values are read. The fifth goes straight to GameSetting.downloadUrl, while the
        // downloadUrl field holds the second one.
        bigVersion = input.GetShort();
        downloadUrl = input.GetString();
        xmlVersions = input.GetString();
        assetVersions = input.GetString();
        GameSetting.downloadUrl = input.GetString();
        string currentChangeUrl = input.GetString();
        serverMode = input.GetString();

        // In production mode, a server url that differs from the current one replaces
        // GameSetting.uri and restarts the loader step. Decoding then returns before Logic, so
        // neither serverMode nor the version tables are set on this pass. Other modes adopt the
        // url and continue.
        if (serverMode == "production" && GameSetting.uri.ToString() != currentChangeUrl) {
            GameSetting.uri = new System.Uri (currentChangeUrl);
            ResourceLoader.instance.reStep ();
            Debug.Log("jump to server:" + currentChangeUrl);
            return;
		}
        GameSetting.serverMode = serverMode;
        GameSetting.uri = new System.Uri(currentChangeUrl);

        Debug.Log("url" + GameSetting.uri.ToString());
        Debug.Log("neturl" + currentChangeUrl);

        Debug.Log(bigVersion + "   " + downloadUrl + "  " + xmlVersions + "  " + assetVersions);

        Logic();
    }

    protected override void Logic()
    {

        // A server big version above the local one stops here. The loader, if present, shows the
        // new-version prompt with downloadUrl, and the version tables stay unfilled.
        if (GameSetting.BigVersion < bigVersion)
        {

            if (ResourceLoader.instance != null)
            {
                GameSetting.newVersionUrl = downloadUrl;
                ResourceLoader.instance.openNewVersonTishi();
            }
            Debug.LogError("client version is too low,please down new verion from " + downloadUrl +
                           "  local big version:" + GameSetting.BigVersion +
                           "   server big version:" + bigVersion);
            return;
        }
        // xmlVersions holds comma-separated key:version pairs, e.g. "a:3,b:5" sets
        // xmlVersions["a"] to 3 and ["b"] to 5. An entry without ':' throws on ss[1], and a
        // non-numeric version throws in int.Parse.
        string[] strs = xmlVersions.Split(new char[] { ',' });
        foreach (string str in strs)
        {
            string[] ss = str.Split(new char[] { ':' });

            string key = ss[0];
            int version = int.Parse(ss[1]);

            ResourceLoader.instance.xmlVersions[key] = version;
        }

        // xmlKeys is sized by the number of entries in this reply and filled from the dictionary's
        // keys. CopyTo throws if the dictionary holds more keys than that length.
        ResourceLoader.instance.xmlKeys = new string[strs.Length];
        ResourceLoader.instance.xmlVersions.Keys.CopyTo(ResourceLoader.instance.xmlKeys, 0);

        // Asset bundle versions use the same key:version list format.
        strs = assetVersions.Split(new char[] { ',' });
        foreach (string str in strs)
        {
            string[] ss = str.Split(new char[] { ':' });

            string key = ss[0];
            int version = int.Parse(ss[1]);

            ResourceLoader.instance.assetbundleVersions[key] = version;
        }
        // NextStep runs only after both version tables have been filled.
        ResourceLoader.instance.NextStep();
    }

}
