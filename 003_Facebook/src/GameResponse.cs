/*
 * Turns a received packet into a typed response. Decode checks the two marker bytes, skips the
 * length, reads the command id and a response code, and lets the subclass read its body only when
 * the code is RC_OK. Failures are reported through NetError codes or
 * BeelzebubRpcClient.INSTANCE.ResponseError. The subclass comes from GameResponseFactory, which
 * must already be populated.
 */
using System;
using UnityEngine;

/**
	 * 返回的请求包
	 */
public abstract class GameResponse : IGameMessage
{

    //接受字节流序列出错
    public static readonly short RC_UNKNOWN_ERROR = 1;
    //接受字节流序列出错
    public static readonly short RC_NETWORK_ERROR = 2;
    //数据库出错
    public static readonly short RC_DB_ERROR = 3;

    /// <summary>
    /// Never assigned, so it holds 0; a response code of 0 means success.
    /// </summary>
    public static readonly short RC_OK;

    /** 
     * 取当前Response对应的操作Id 
     */
    public abstract short CommandID();

    /** 
     * 解码当前包对应的内容 
     */
    protected abstract void DecodeBody(IGameInput input);

    protected abstract void Logic();

    public short ResponseCode
    {
        get;
        protected set;
    }

    /** 
     * 请求对象 
     */
    public GameRequest Request
    {
        get;
        set;
    }


    public override String ToString()
    {
        return String.Format("[{0}: ResponseCode={1}]", GetType(), ResponseCode);
    }


    /**
     *  解码成消息
     * @param data
     * @return
     */
    public static GameResponse Decode(byte[] data)
    {
        if (data == null)
        {
            NetError.netError = 12;
            Debug.Log("null");
        }
        return Decode(new MemoryStreamGameInput(data),data);
    }

    /**
     * 解码成消息
     * @param input
     * @return
     */

    private static byte ma1;
    /// <summary>
    /// Together with ma1, these static fields keep the marker bytes of the most recently decoded
    /// packet, whoever decoded it.
    /// </summary>
    private static byte ma2;
    public static GameResponse Decode(IGameInput input,byte[] data)
    {
        ma1 = input.GetByte();
        ma2 = input.GetByte();
        if (ma1 != 35 || ma2 != 36)
        {
            NetError.netError = 13;
            Debug.Log("neterror:maerro");
            return null;
        }
        // The length field is read and discarded.
        input.GetInt() ;
        short commandId = input.GetShort();
        // Ids below 10 are treated as error packets: 0 sets netError 3, 1 sets netError 4, and any
        // other such id just returns null.
        if (commandId < 10)
        {
            if (commandId == 0)
            {
                NetError.netError = 3;

            }
            else if (commandId == 1)
            {
                NetError.netError = 4;

            }


            return null;
        }
        // Throws if no type is registered for commandId.
        GameResponse resp = GameResponseFactory.CreateResponse(commandId);
        resp.ResponseCode = input.GetShort();
        if (resp.ResponseCode == RC_OK)
        {

            
            // Body decoding, and with it any Logic call made from DecodeBody, happens only when
            // the code is RC_OK.
            resp.DecodeBody(input);
        }
        else
        {
            BeelzebubRpcClient.INSTANCE.ResponseError(resp.ResponseCode);
        }


        // The response is returned even for an error code, in which case its body is left
        // undecoded.
        return resp;
    }


    /// <summary>
    /// Compares byte by byte; arrays of different length are unequal, and neither argument may be
    /// null.
    /// </summary>
    public static bool isSame(byte[] a, byte[] b)
    {
        if(a.Length != b.Length)
        {
            return false;
        }
        for(int i=0; i<a.Length; i++)
        {
            if(a[i] != b[i])
            {
                return false;
            }
        }
        return true;
    }


}
