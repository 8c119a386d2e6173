using System.Text;
using System.Security.Cryptography;

public class AESCorder{

	static string copyright = "Copyright 2012-2016 SysaVan all reserved about HeroBots";
	public static byte[] AesDecrypt(string str) {
		// Null or empty input returns null rather than an empty array, so callers must check for
		// null.
		if(string.IsNullOrEmpty(str))
		{
			return null;
		}


		byte[] toEncryptArray = System.Convert.FromBase64String(str);
		
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = Encoding.UTF8.GetBytes((copyright.Substring(52,6)+copyright.Substring(20,10)).ToLower());
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		
        return resultArray;
	}
}
