using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.Windows.Resources;
using System.Windows;
using FacebookWP8Client.Objects;
using System.IO.IsolatedStorage;
using Facebook;
using System.Dynamic;
using Microsoft.Phone.Tasks;
using Windows.ApplicationModel.DataTransfer;
using Windows.Storage;
using Microsoft.Phone.UserData;

namespace FacebookWP8Client
{
    public class MainClass
    {
        #region Eventis
        /// <summary>
        /// Subscribers are the only way to get results, but nothing in this class raises any of
        /// these events, so handlers never run.
        /// </summary>
        public event Action<UserPerson> GetUserInfoDown;

        public event Action<string,UserPerson> LoginDown;

        public event Action LoginFailDown;

        public event Action<List<FriendPerson>> GetFriendsDown;

        public event Action<byte[]> GetUserPictureDown;

        public event Action<byte[], string, int> GetFriendPictureDown;

        public event Action<int,byte[]> SavePictureDown;

        public event Action<bool> CheckAccessTokenDown;

        public event Action ShareDown;
        #endregion
        #region Field

        /// <summary>
        /// These flags start false and nothing in this class sets them, so polling them never
        /// reports success.
        /// </summary>
        public bool isLoginSuccess = false;

        public bool isGetFriendsSuccess = false;

        public bool isGetFriendsPictureSuccess = false;

        public bool isGetUserInfoSuccess = false;

        public bool isGetUserPictureSuccess = false;

        /// <summary>
        /// Holds the shared instance; it stays null until GetInstence is first called and is never
        /// reset.
        /// </summary>
        public static MainClass _mainClass = null;

        public string[] friendsName = null;

        public string[] friendsId = null;

        public string[] friendsPicture = null;

        public string userId = null;

        public string userName = null;

        public string userPicture = null;
 
        public UserPerson userPerson = null;

        public List<FriendPerson> friendsList = null;

        #endregion
        #region Init

        /// <summary>
        /// Private so that callers go through GetInstence and share one instance and one set of
        /// event subscribers.
        /// </summary>
        private MainClass()
        {
        }

        #endregion
        #region AssetStoreAPI

		/// <summary>
		/// Lazily creates the one shared instance; the null check is not locked, so two threads
		/// calling at once could each build one and the last write wins.
		/// </summary>
		public static MainClass GetInstence()
		{
			if (_mainClass == null) 
			{
				_mainClass = new MainClass();
			}
			return _mainClass;
		}

        public void Login()
        {

        }

        public void GetFriendsInfo()
        {

        }

        public void InviteFriends(string token)
        {

        }

        public void GetFriendsPicture(int count)
        {

        }

        public void PostMessage(string title, string caption, string description, string token)
        {

        }

        public void GetUserInfo(string token)
        {
         
        }

        public void GetUserPicture()
        {
            
        }

        public string GetFriendPictureUrl(string friendId)
        {
		    // Returns an empty string rather than null, so callers building a request from it get
		    // an empty URL, not an exception.
		    return "";
        }

        public string GetPictureUrlFromJson(string jsonString)
        {
			return "";
        }

        public void SavePicture(byte[] pictureBytes, string name, int count)
        {

        }

        public bool isPictureSaved(string name)
        {
			// Always false, so callers that check before reading will treat every picture as not
			// saved.
			return false;
        }

        public void ReadUserPicture(string name)
        {
        }

        public void ReadFriendPicture(string name, string friendName, int count)
        {
        }

        public byte[] GetSavedPictureBytes(string name)
        {
			// Always returns a fresh 100-byte zero-filled array, whatever the name, so callers get
			// non-empty data even though no picture was read.
			return new byte[100];
        }

        public void CheckAccessToken(string token)
        {
        }

        public void SendMessage(string toId, string token)
        {
        }

        public static string GetDeviceUniqueID()
        {
			return "";
        }

        public static string GetGameVersion()
        {
			return "";
        }

        public static void GoMarketReview()
        {
        }

        public void FeedDown()
        {
        }


        #endregion
        #region GUI
        public static string GetCurrentMemoryUsage()
        {
			return "";
        }

        public static string GetPeakMemoryUsage()
        {
			return "";
        }

        public static string GetTotalMemory()
        {
			return "";
        }

        public static string GetApplicationMemoryUsageLimit()
        {
			return "";
        }

        private static string convert(long x)
        {
			return "";
        }

        public static string GetDeviceName()
        {
			return "";
        }

        public static string GetISORegionName()
        {
			return "";
        }

        public static string GetISOCurrencySymbol()
        {
			return "";
        }

        public static void UpdateApplication()
        {
        }

        #endregion
        #region Share

        public void SharePhotos(byte[] byteimg, string message, string token)
        {

        }

        #endregion
    }
}
