/*
 * Wraps the Facebook Graph calls a Windows Phone game needs behind one shared instance. It signs
 * in, reads the user and friends, downloads profile pictures, and posts to the feed, photos and
 * app requests; it also answers device, memory and region queries. The async void methods return
 * nothing, so results come back only through the events raised after each awaited call. Login,
 * GetUserInfo and CheckAccessToken store the token that GetFriendsInfo and the picture downloads
 * use, so one of them must succeed first. GetFriendsInfo fills index-aligned arrays that
 * GetFriendsPicture and InviteFriends then read, and pictures can be kept in isolated storage and
 * read back through the same picture events.
 */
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
using Microsoft.Phone.Info;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading.Tasks;

namespace FacebookWP8Client
{
    /// <summary>
    /// The constructor is private, so GetInstence hands out the one shared instance whose fields
    /// every call reads and overwrites.
    /// </summary>
    public class MainClass
    {
        #region Eventis
        /// <summary>
        /// Subscribers are the only way to get results. Each is raised when its call has finished
        /// well; of the failures only a failed Login (LoginFailDown) and a refused token
        /// (CheckAccessTokenDown with false) are told.
        /// </summary>
        public event Action<UserPerson> GetUserInfoDown;

        /// <summary>
        /// Receives the new access token and the signed-in user.
        /// </summary>
        public event Action<string,UserPerson> LoginDown;

        public event Action LoginFailDown;

        public event Action<List<FriendPerson>> GetFriendsDown;

        public event Action<byte[]> GetUserPictureDown;

        /// <summary>
        /// Picture bytes, the friend's name and the index that was asked for, so a receiver can
        /// match replies from several calls that finish in any order.
        /// </summary>
        public event Action<byte[], string, int> GetFriendPictureDown;

        /// <summary>
        /// Raised by SavePicture after the file is written, with the count it was given and the
        /// same bytes.
        /// </summary>
        public event Action<int,byte[]> SavePictureDown;

        /// <summary>
        /// Unlike the other events, this one is raised on refusal too, with false.
        /// </summary>
        public event Action<bool> CheckAccessTokenDown;

        /// <summary>
        /// Raised after a feed post, a photo upload or an app request has gone through.
        /// </summary>
        public event Action ShareDown;
        #endregion
        #region Field

        /// <summary>
        /// These flags start false; each call sets its own flag true when it succeeds and false when
        /// it fails.
        /// </summary>
        public bool isLoginSuccess = false;

        public bool isGetFriendsSuccess = false;

        public bool isGetFriendsPictureSuccess = false;

        public bool isGetUserInfoSuccess = false;

        public bool isGetUserPictureSuccess = false;

        /// <summary>
        /// Created on the first GetInstence call and then reused.
        /// </summary>
        public static MainClass _mainClass = null;

        /// <summary>
        /// friendsName, friendsId and friendsPicture are parallel: index i in each is the same
        /// friend, in the order the Graph answer listed them, and they stay null until
        /// GetFriendsInfo succeeds.
        /// </summary>
        public string[] friendsName = null;

        public string[] friendsId = null;

        public string[] friendsPicture = null;

        public string userId = null;

        public string userName = null;

        public string userPicture = null;
 
        public UserPerson userPerson = null;

        public List<FriendPerson> friendsList = null;

        /// <summary>
        /// The token of the last sign-in, token check or user info; the calls that take no token
        /// use it.
        /// </summary>
        private string accessToken = null;

        /// <summary>
        /// Ends with a slash, so an id is appended directly.
        /// </summary>
        private const string GraphUrl = "https://graph.facebook.com/";

        /// <summary>
        /// Asked for at sign-in as one comma-separated list.
        /// </summary>
        private const string Permissions = "public_profile,user_friends,publish_actions";

        private const string InviteMessage = "Come and play with me!";

        #endregion
        #region Init

        private MainClass()
        {
        }

        #endregion
        #region AssetStoreAPI

		public static MainClass GetInstence()
		{
			if (_mainClass == null) 
			{
				_mainClass = new MainClass();
			}
			return _mainClass;
		}

        /// <summary>
        /// Signs in, stores the token, reads "me" into the user fields, then raises LoginDown or
        /// LoginFailDown.
        /// </summary>
        public async void Login()
        {
            try
            {
                FacebookSession session = await new FacebookSessionClient().LoginAsync(Permissions);
                // Kept before the "me" call, so the token stays stored even if that call fails.
                accessToken = session.AccessToken;
                SetUser(await new FacebookClient(accessToken).GetTaskAsync("me"));
                isLoginSuccess = true;
            }
            catch (FacebookApiException)
            {
                isLoginSuccess = false;
            }
            // Events are raised after the try, so an exception thrown by a handler is never caught
            // as a failed sign-in.
            if (isLoginSuccess)
            {
                if (LoginDown != null) LoginDown(accessToken, userPerson);
            }
            else if (LoginFailDown != null)
            {
                LoginFailDown();
            }
        }

        public async void GetFriendsInfo()
        {
            try
            {
                // Uses the stored token, not a passed one.
                dynamic result = await new FacebookClient(accessToken).GetTaskAsync("me/friends");
                List<FriendPerson> friends = new List<FriendPerson>();
                foreach (dynamic friend in result.data)
                {
                    string id = friend.id;
                    string name = friend.name;
                    // url is the redirect=false JSON address, not the image itself.
                    friends.Add(new FriendPerson { id = id, name = name, url = GetFriendPictureUrl(id) });
                }
                // The fields are replaced only once the whole list is built, so a failure part way
                // leaves the previous friend data unchanged.
                friendsList = friends;
                // ConvertAll keeps list order, which is what keeps the three arrays index-aligned.
                friendsId = friends.ConvertAll(f => f.id).ToArray();
                friendsName = friends.ConvertAll(f => f.name).ToArray();
                friendsPicture = friends.ConvertAll(f => f.url).ToArray();
                isGetFriendsSuccess = true;
            }
            catch (FacebookApiException)
            {
                isGetFriendsSuccess = false;
            }
            if (isGetFriendsSuccess && GetFriendsDown != null) GetFriendsDown(friendsList);
        }

        /// <summary>
        /// Sends the game's request to every friend GetFriendsInfo found.
        /// </summary>
        public void InviteFriends(string token)
        {
            // Ids "1" and "2" become the single value "1,2".
            SendRequest(string.Join(",", friendsId), token);
        }

        /// <summary>
        /// count is the friend's index in friendsId/friendsName.
        /// </summary>
        public async void GetFriendsPicture(int count)
        {
            byte[] bytes = null;
            try
            {
                // Reads friendsId by index, so GetFriendsInfo must have succeeded and count must
                // be below friendsId.Length.
                bytes = await DownloadPicture(friendsId[count]);
                isGetFriendsPictureSuccess = true;
            }
            catch (FacebookApiException)
            {
                isGetFriendsPictureSuccess = false;
            }
            catch (WebException)
            {
                isGetFriendsPictureSuccess = false;
            }
            if (isGetFriendsPictureSuccess && GetFriendPictureDown != null) GetFriendPictureDown(bytes, friendsName[count], count);
        }

        /// <summary>
        /// Posts with the token passed in, not the stored one.
        /// </summary>
        public async void PostMessage(string title, string caption, string description, string token)
        {
            dynamic parameters = new ExpandoObject();
            parameters.name = title;
            parameters.caption = caption;
            parameters.description = description;
            try
            {
                // The cast makes the overload be chosen at compile time instead of by runtime
                // binding on a dynamic argument.
                await new FacebookClient(token).PostTaskAsync("me/feed", (object)parameters);
            }
            catch (FacebookApiException)
            {
                // A failed post ends here without raising any event.
                return;
            }
            FeedDown();
        }

        public async void GetUserInfo(string token)
        {
            try
            {
                SetUser(await new FacebookClient(token).GetTaskAsync("me"));
                // Stored only after "me" answered, so a refused token never replaces a working
                // one.
                accessToken = token;
                isGetUserInfoSuccess = true;
            }
            catch (FacebookApiException)
            {
                isGetUserInfoSuccess = false;
            }
            if (isGetUserInfoSuccess && GetUserInfoDown != null) GetUserInfoDown(userPerson);
        }

        public async void GetUserPicture()
        {
            byte[] bytes = null;
            try
            {
                // userId comes from Login or GetUserInfo, so one of them must have succeeded
                // first.
                bytes = await DownloadPicture(userId);
                isGetUserPictureSuccess = true;
            }
            catch (FacebookApiException)
            {
                isGetUserPictureSuccess = false;
            }
            catch (WebException)
            {
                isGetUserPictureSuccess = false;
            }
            if (isGetUserPictureSuccess && GetUserPictureDown != null) GetUserPictureDown(bytes);
        }

        public string GetFriendPictureUrl(string friendId)
        {
		    // The address answers JSON holding the picture's URL, read by GetPictureUrlFromJson.
		    return GraphUrl + friendId + "/picture?redirect=false";
        }

        public string GetPictureUrlFromJson(string jsonString)
        {
			// PictureJson's field names match the JSON keys "data" and "url".
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(PictureJson));
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
			{
				PictureJson picture = (PictureJson)serializer.ReadObject(stream);
				return picture.data.url;
			}
        }

        /// <summary>
        /// Keeps the picture in the app's isolated storage under name.
        /// </summary>
        public void SavePicture(byte[] pictureBytes, string name, int count)
        {
            // CreateFile replaces any file already stored under that name.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (IsolatedStorageFileStream stream = store.CreateFile(name))
            {
                stream.Write(pictureBytes, 0, pictureBytes.Length);
            }
            // Raised after the using block has closed the stream, so the file is complete when
            // handlers run.
            if (SavePictureDown != null) SavePictureDown(count, pictureBytes);
        }

        /// <summary>
        /// Lets a caller choose between ReadUserPicture or ReadFriendPicture and a fresh download.
        /// </summary>
        public bool isPictureSaved(string name)
        {
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				return store.FileExists(name);
			}
        }

        public void ReadUserPicture(string name)
        {
            byte[] bytes = GetSavedPictureBytes(name);
            // When no file exists, nothing is raised.
            if (bytes != null && GetUserPictureDown != null) GetUserPictureDown(bytes);
        }

        public void ReadFriendPicture(string name, string friendName, int count)
        {
            byte[] bytes = GetSavedPictureBytes(name);
            if (bytes != null && GetFriendPictureDown != null) GetFriendPictureDown(bytes, friendName, count);
        }

        public byte[] GetSavedPictureBytes(string name)
        {
			// null when no picture was saved under name.
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				if (!store.FileExists(name)) return null;
				using (IsolatedStorageFileStream stream = store.OpenFile(name, FileMode.Open))
				using (MemoryStream bytes = new MemoryStream())
				{
					// Copying into a MemoryStream yields an array of the file's exact length.
					stream.CopyTo(bytes);
					return bytes.ToArray();
				}
			}
        }

        /// <summary>
        /// Takes any successful "me" call as proof that the token works.
        /// </summary>
        public async void CheckAccessToken(string token)
        {
            bool valid;
            try
            {
                await new FacebookClient(token).GetTaskAsync("me");
                accessToken = token;
                valid = true;
            }
            catch (FacebookOAuthException)
            {
                valid = false;
            }
            if (CheckAccessTokenDown != null) CheckAccessTokenDown(valid);
        }

        /// <summary>
        /// Sends the game's request to one friend.
        /// </summary>
        public void SendMessage(string toId, string token)
        {
            SendRequest(toId, token);
        }

        public static string GetDeviceUniqueID()
        {
			// The property's raw bytes are turned into Base64 text so the ID can be passed as a
			// string.
			return Convert.ToBase64String((byte[])DeviceExtendedProperties.GetValue("DeviceUniqueId"));
        }

        /// <summary>
        /// The version of the app that runs (its entry assembly).
        /// </summary>
        public static string GetGameVersion()
        {
			return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        public static void GoMarketReview()
        {
            // Opens the store's review page for this app.
            new MarketplaceReviewTask().Show();
        }

        /// <summary>
        /// Called when a post has reached the feed; tells subscribers through ShareDown.
        /// </summary>
        public void FeedDown()
        {
            if (ShareDown != null) ShareDown();
        }

        /// <summary>
        /// Fills userId, userName, userPicture and userPerson from the "me" answer, building the
        /// picture address the same way as for friends.
        /// </summary>
        private void SetUser(dynamic me)
        {
            userId = me.id;
            userName = me.name;
            userPicture = GetFriendPictureUrl(userId);
            userPerson = new UserPerson { id = userId, name = userName, url = userPicture };
        }

        /// <summary>
        /// Reads the picture's URL from its JSON address through the client, then the picture.
        /// </summary>
        private async Task<byte[]> DownloadPicture(string id)
        {
            // redirect=false asks Graph for JSON holding the image URL instead of the image, sent
            // as an anonymous-object parameter.
            dynamic picture = await new FacebookClient(accessToken).GetTaskAsync(id + "/picture", new { redirect = false });
            string url = picture.data.url;
            // The image itself is fetched with a plain WebClient request that carries no token.
            return await new WebClient().DownloadDataTaskAsync(new Uri(url));
        }

        /// <summary>
        /// to holds one id or a comma-separated list; callers can't await this, so ShareDown is the
        /// only sign of success.
        /// </summary>
        private async void SendRequest(string to, string token)
        {
            try
            {
                await new FacebookClient(token).PostTaskAsync("me/apprequests", new { message = InviteMessage, to = to });
            }
            catch (FacebookApiException)
            {
                return;
            }
            if (ShareDown != null) ShareDown();
        }


        #endregion
        #region GUI
        public static string GetCurrentMemoryUsage()
        {
			// The four memory getters each pass a byte count through convert.
			return convert(DeviceStatus.ApplicationCurrentMemoryUsage);
        }

        public static string GetPeakMemoryUsage()
        {
			return convert(DeviceStatus.ApplicationPeakMemoryUsage);
        }

        public static string GetTotalMemory()
        {
			return convert(DeviceStatus.DeviceTotalMemory);
        }

        public static string GetApplicationMemoryUsageLimit()
        {
			return convert(DeviceStatus.ApplicationMemoryUsageLimit);
        }

        /// <summary>
        /// Bytes as megabytes, e.g. 1572864 gives "1.50MB".
        /// </summary>
        private static string convert(long x)
        {
			// InvariantCulture keeps a dot as the decimal separator in every region.
			return (x / 1024.0 / 1024.0).ToString("0.00", CultureInfo.InvariantCulture) + "MB";
        }

        public static string GetDeviceName()
        {
			return DeviceStatus.DeviceName;
        }

        public static string GetISORegionName()
        {
			// The current region's two-letter code, such as "US".
			return RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }

        public static string GetISOCurrencySymbol()
        {
			// The region's three-letter currency code, such as "USD".
			return RegionInfo.CurrentRegion.ISOCurrencySymbol;
        }

        public static void UpdateApplication()
        {
            // Opens the store's detail page for this app, where an update can be installed.
            new MarketplaceDetailTask().Show();
        }

        #endregion
        #region Share

        /// <summary>
        /// Uploads the bytes as one photo with message, using the token passed in.
        /// </summary>
        public async void SharePhotos(byte[] byteimg, string message, string token)
        {
            dynamic parameters = new ExpandoObject();
            parameters.message = message;
            // The bytes are always labelled as a JPEG named photo.jpg, whatever their real format;
            // SetValue returns the media object, so it can be assigned directly.
            parameters.source = new FacebookMediaObject { ContentType = "image/jpeg", FileName = "photo.jpg" }.SetValue(byteimg);
            try
            {
                await new FacebookClient(token).PostTaskAsync("me/photos", (object)parameters);
            }
            catch (FacebookApiException)
            {
                return;
            }
            if (ShareDown != null) ShareDown();
        }

        #endregion
        #region Json

        /// <summary>
        /// What a picture address answers: {"data":{"url":...}}.
        /// </summary>
        [DataContract]
        private class PictureJson
        {
            /// <summary>
            /// The serializer maps DataMember fields by their names, so data and url must keep
            /// these spellings.
            /// </summary>
            [DataMember]
            public PictureData data = null;
        }

        [DataContract]
        private class PictureData
        {
            [DataMember]
            public string url = null;
        }

        #endregion
    }
}
