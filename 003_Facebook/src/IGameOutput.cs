using System;

/**
 * 消息写入接口: writes a message body; MemoryStreamGameOutput writes it big-endian.
 */
public interface IGameOutput
{
	void PutBoolean(bool val);

	void PutByte(byte val);

	void PutShort(short val);

	void PutInt(int val);

	void PutLong(long val);

	void PutString(String val);

	void PutBytes(byte[] val);
}
