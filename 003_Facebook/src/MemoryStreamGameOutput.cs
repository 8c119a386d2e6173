/*
 * Builds a packet in memory for GameRequest.Encode. Numbers are written with their BitConverter
 * bytes reversed, strings as UTF-8, and byte arrays behind an int length. ToByteArray returns
 * everything written so far.
 */
using System;
using System.Text ;
using System.IO ;

/**
 * 基于MemoryStream的输出实现
 */
public class MemoryStreamGameOutput:IGameOutput
{
	
	private MemoryStream buf;
	private BinaryWriter writer ;
	
	public MemoryStreamGameOutput()
	{
		buf = new MemoryStream();
		writer = new BinaryWriter(buf);
	}

    public void PutBoolean(bool val)
    {
        writer.Write(val);
    }

    public void PutByte(byte val)
    {
        writer.Write(val);
    }

    public void PutShort(short val)
    {
        byte[] b = BitConverter.GetBytes(val) ;
		// This is the same reversal MemoryStreamGameInput applies, so both sides agree on byte
		// order.
		Array.Reverse(b) ;
		writer.Write(b, 0, b.Length) ;
    }

    public void PutInt(int val)
    {
        byte[] b = BitConverter.GetBytes(val) ;
		Array.Reverse(b) ;
		writer.Write(b, 0, b.Length) ;

    }

    public void PutLong(long val)
    {
        byte[] b = BitConverter.GetBytes(val) ;
		Array.Reverse(b) ;
		writer.Write(b, 0, b.Length) ;
    }

    public void PutString(String val)
    {
        // Null and empty strings both become a bare length of 0.
        if (val == null) {
			PutBytes(new byte[0]) ;
		} else {
            byte[] b = Encoding.UTF8.GetBytes(val);
			PutBytes(b);
		}
    }

    public void PutBytes(byte[] val)
    {
        if (val == null || val.Length == 0) 
		{
			PutInt(0) ;
		} 
		else 
		{
			// Example: a 3-byte array is written as the int 3 followed by its 3 bytes, 7 bytes in
			// all.
			PutInt(val.Length);
			writer.Write(val, 0 ,val.Length) ;
		}
    }

    public byte[] ToByteArray()
    {
		// Returns a copy of the buffer, so the writer can keep appending afterwards.
		return buf.ToArray() ;
    }

    public void PutDateTime(DateTime val)
    {
        int second = IOUtils.ConvertDateTimeToJavaSecond(val);
        PutInt(second);
    }

}
