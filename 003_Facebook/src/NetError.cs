using UnityEngine;

/// <summary>
/// Holds a global error code and message; GameResponse.Decode sets netError to 3, 4, 12 or 13.
/// </summary>
public class NetError {
	
    //下载错误时候返回的类型
    public static int netError;
    public static string message = string.Empty;

}
