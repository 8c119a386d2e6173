/*
 * Reads the packet format that MemoryStreamGameOutput writes, from a byte array. Numbers have
 * their bytes reversed before BitConverter reads them, and strings and byte arrays carry an int
 * length prefix.
 */
using System;
using System.Text ;
using System.IO;

/**
 * 基于MemoryStream的输入实现
 */
public class MemoryStreamGameInput:IGameInput
{
	
	private BinaryReader reader ;
	
	public MemoryStreamGameInput(byte[] data)
	{
		 reader = new BinaryReader(new MemoryStream(data, false));
	}

	public  bool GetBoolean()
	{
		return reader.ReadBoolean() ;
	}

    public  byte GetByte()
    {

		return reader.ReadByte() ;
    }

    public  short GetShort()
    {
		byte[] data = reader.ReadBytes(2) ;

		// The reversal mirrors PutShort, which reverses the BitConverter bytes before writing.
		Array.Reverse(data);
		return BitConverter.ToInt16(data,0);
    }

    public  int GetInt()
    {
		byte[] data = reader.ReadBytes(4);

		Array.Reverse(data) ;
        return BitConverter.ToInt32(data, 0);
    }

    public  long GetLong()
    {
		byte[] data = reader.ReadBytes(8) ;
		Array.Reverse(data) ;

        return BitConverter.ToInt64(data, 0);
    }

    public  string GetString()
    {
		byte[] data = GetBytes() ;
		if(data == null) {
			return string.Empty;
		} else {
            return Encoding.UTF8.GetString(data,0,data.Length) ;
		}
    }

    public byte[] GetBytes()
    {
		 int len = GetInt() ;
		 // A length of 0 yields null, which GetString turns into an empty string, so both null and
		 // empty strings come back as empty.
		 if(len == 0) {
			return null;
		 } else {
            return reader.ReadBytes(len);
		 }
    }

    public DateTime GetDateTime()
    {
        // Dates travel as an int count of seconds, converted by IOUtils.
        int second = GetInt();
        return IOUtils.ConvertJavaSecondToDateTime(second);
	}
}
