/**
 * 消息读取接口: reads a message body in the order it was written; MemoryStreamGameInput reads it
 * big-endian from a byte array.
 */
public interface IGameInput
{
	bool GetBoolean();

	byte GetByte();

	short GetShort();

	int GetInt();

	long GetLong();

	string GetString();

	byte[] GetBytes();
}
