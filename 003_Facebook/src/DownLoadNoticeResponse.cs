/// <summary>
/// Passes the CMD_DOWNLOAD_NOTiCE reply to LogoNetLogic.noticeLoad. Logic then rebuilds the notice
/// list, and only after that sets isShowNotify from isNewNotify, before clearing startLoadScenes.
/// </summary>
public class DownLoadNoticeResponse : GameResponse {

    

	public DownLoadNoticeResponse()
	{

	}

	public override short CommandID()
	{
		return CmdID.CMD_DOWNLOAD_NOTiCE;
	}

	protected override void DecodeBody(IGameInput input)
	{
		
        LogoNetLogic.noticeLoad(input);

        Logic();
    }

    protected override void Logic()
    {
        Player.Instance.noticeManage.initNoticeList();
        Player.Instance.isShowNotify = Player.Instance.noticeManage.isNewNotify();
        LogoLogic.startLoadScenes = false;
    }
    void DebugString()
    {
    }
}
