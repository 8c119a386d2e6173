/*
 * Serializes an outgoing request into one byte packet. The packet holds a header with two marker
 * bytes, a length slot, the command id and a sequence number, then uCode and UserId, then the
 * subclass body. Encode runs these steps in order and patches the length last, once the total size
 * is known.
 */
using System;
using System.Text ;


/**
 * 客户端发出的请求包
 */
public abstract class GameRequest : IGameMessage
{
	/** 
	 * 返回当前请求的操作码
	 */
	public abstract short CommandID() ;
    //是否需要重发
    public abstract byte isReSend();

	/** 
	 * 编码Body部分,需要在子类中实现
	 */
	protected abstract void EncodeBody(IGameOutput output);
	
	public long UserId { get; set;}

    public string uCode { get; set; }
	
	/** 编码写入UserId等信息，如果是只用于管理的业务，则可以进行重写，
	 * 或者自行处理
	 * @param output
	 */
	protected virtual void WriteUserId(IGameOutput output) {
        // Override to change what follows the header; by default this writes uCode as a
        // length-prefixed UTF-8 string, then UserId as a long.
        output.PutString(uCode);
		output.PutLong(UserId);
	}
    public byte[] Encode()
    {
        // EncodeHead must run first, because FixLength later overwrites bytes 2–5, which is the
        // length slot EncodeHead reserves.
        MemoryStreamGameOutput output = new MemoryStreamGameOutput();
        // 先编码消息头部分, 主要把Header, 和CommandId编码
        EncodeHead(output);
        // 编码Userid等
        WriteUserId(output);
        // 编码具体内容
        short cmdId = CommandID();
        EncodeBody(output);
        // 在增加头部长度,便与服务器实际读取包体
        byte[] reqBytes = output.ToByteArray();
        // Example: a 30-byte packet stores 24, the count of bytes after the two markers and the
        // length field itself. The bytes of lengByte are copied in reverse, the same order PutInt
        // uses.
        FixLength(reqBytes);
        return reqBytes;
    }

    private void EncodeHead(IGameOutput output)
    {
        output.PutByte(35);
        output.PutByte(36);
        // 这里占一个长度,表示取包时使用， 包的真实Length这次确定不了
        output.PutInt(0);
        // 再编码Commandid
        output.PutShort(CommandID());
        output.PutInt(BeelzebubRpcClient.mCode);
        // This counter is shared by all requests; each encode writes its current value and then
        // advances it.
        BeelzebubRpcClient.mCode += 1;
    }

    private void FixLength(byte[] bytes)
    {
        int length = bytes.Length - 6;
        byte[] lengByte = BitConverter.GetBytes(length);
        bytes[2] = lengByte[3];
        bytes[3] = lengByte[2];
        bytes[4] = lengByte[1];
        bytes[5] = lengByte[0];

    }
    public override String ToString()
    {
        return String.Format("[{0}: UserId={1}]",
                GetType(), UserId);
    }

}
