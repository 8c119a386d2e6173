/*
 * Sends game requests over HTTP through one shared instance and handles the replies. SendAsync
 * stamps each request with the player's uCode and uid (or "-1" and -1 for commands below
 * CMD_LOGIN), encodes it as the raw body and sends it with streaming turned on. ResponseOK clears
 * the TotalLogic sending flags, then decodes the first streamed fragment. When the response is
 * null it records the command id in requestId and may set NetError.netError to 15.
 */
using System;
using BestHTTP;
using System.Collections.Generic;
using Beelzebub.Data;
using LitJson;
using BestHTTP.Caching;

public class BeelzebubRpcClient
{
    public int messageCheck;
    public int messageSuccess;
    public int messageDDD;

    private short requestId;
    public static byte isNoSend = 0;
    public static int mCode = 0;
    /// <summary>
    /// Runs once, through INSTANCE, so response types are registered before any reply is decoded;
    /// BestHTTP is also limited to one connection per server.
    /// </summary>
    private BeelzebubRpcClient()
    {
        GameResponseFactory.RegisterAllResponseTypes();
        HTTPManager.MaxConnectionPerServer = 1;
    }
    public static readonly BeelzebubRpcClient INSTANCE = new BeelzebubRpcClient();
    public	static bool	isSendFail	=	false;
	public static byte reSendCode = 1;
    static bool isNet = true;
	public static bool isActionMessage = false;

	public static void setIsNetFalse()
	{
		isNet = false;
	}
	public static bool getIsNet()
	{
		return isNet;
	}

    public short getRequestId()
    {
        return requestId;
    }

    public  void SendAsync(GameRequest req)
    {
        // Once setIsNetFalse has been called, nothing is sent and no callback fires.
        if (isNet) {

        // Example: CMD_VERSION (99) goes out with uCode "-1" and UserId -1; CMD_LOGIN (100) and
        // every higher id carry the values from Player.Instance.
        if(req.CommandID() >= CmdID.CMD_LOGIN){
            //来自游戏逻辑层调用
			req.uCode = Player.Instance.uCode;
            req.UserId = Player.Instance.uid;
        }else{
			req.uCode = "-1";
            req.UserId = -1L;
        }
            HTTPRequest request = new HTTPRequest(GameSetting.NetUrl, HTTPMethods.Get, true, ResponseOK);
            // The command id rides on the HTTP request so that ResponseOK can copy it back into
            // requestId.
            request.mid = req.CommandID();
	        request.isReSend = req.isReSend();
            HTTPCacheService.BeginClear();

            request.UseStreaming = true;
            request.StreamFragmentSize = 61440;

			request.RawData = req.Encode();
            request.Send();
            
        }
    }
    public void ResponseOK(HTTPRequest req, HTTPResponse resp)
    {
        // 消息接受成功
        TotalLogic.isSendMessage = false;
        TotalLogic.isSendStart = false;
        TotalLogic.netCount = 0;
        if (resp != null)
        {
            List<byte[]> frags = resp.GetStreamedFragments();
            if (frags != null)
            {
                TotalLogic.isStartTime = true;
                TotalLogic.isResiveMessage = false;
                // Only the first fragment is decoded, and fragments are capped at 61440 bytes by
                // StreamFragmentSize.
                byte[] data = frags[0];
                if (req != null)
                {
                    requestId = req.mid;
                }
                GameResponse.Decode(data);
                
            }
        }
        else
        {

            if(req != null)
			{
                requestId = req.mid;
			}

			// A failed CMD_JOBACTION reply is dropped once while isActionMessage is set, and the
			// flag is cleared.
			if(requestId == CmdID.CMD_JOBACTION && isActionMessage)
			{
				isActionMessage = false;
				return;
			}
			if(isSendFail){
				NetError.netError = 15;
			}
			else if(TeacherData.screen.Equals("load") && requestId != CmdID.CMD_HEART){
				NetError.netError = 15;
			}
        }
    }
    public void ResponseError(int error)
    {

        NetError.netError = error;
        
    }
}
