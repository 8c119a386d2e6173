/*
 * Singleton whose SendVersion sends a VersionRequest with no fields set.
 */
using UnityEngine;

public class VersionMessage {
	public static readonly VersionMessage INSTANCE = new VersionMessage();
	
	public void SendVersion(){
		VersionRequest msg = new VersionRequest();
		BeelzebubRpcClient.INSTANCE.SendAsync(msg);
	}
}
