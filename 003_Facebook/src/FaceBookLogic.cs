/*
 * Both methods record a finished login. They set TotalLogic.isLoadUser, store the token on the
 * player and in PlayerPrefs under "facebook", call SendFaceBookId, and set isSendFaceBook when
 * getIsNet is false. Only OnLoginDownLogic also copies name, id and url from the UserPerson.
 */
using UnityEngine;

using FacebookWP8Client;
using FacebookWP8Client.Objects;

public class FaceBookLogic
{
		
		
		public static void OnLoginDownLogic(string token,UserPerson user ){
			
			
			TotalLogic.isLoadUser = true;
			Player.Instance.facebook.token = token;
			
			PlayerPrefs.SetString ("facebook", Player.Instance.facebook.token);

			
			Player.Instance.name = user.name;
			
			Player.Instance.facebook.id = user.id;
			Player.Instance.facebook.url = user.url;
			
			FriendMessage.INSTANCE.SendFaceBookId();

			if (!BeelzebubRpcClient.getIsNet()) {
					TotalLogic.isSendFaceBook = true;
				}
			
		}
		
		public static void OnLoginDownLogicIOS(string token){
			
			
			TotalLogic.isLoadUser = true;
			Player.Instance.facebook.token = token;
			
			PlayerPrefs.SetString ("facebook", Player.Instance.facebook.token);
			
			FriendMessage.INSTANCE.SendFaceBookId();
			if (!BeelzebubRpcClient.getIsNet()) {
					TotalLogic.isSendFaceBook = true;
				}
		}	
}
