/*
 * Drives MainClass's Facebook login, user and friend queries, picture storage and small helpers,
 * reading each result from both its fields and its events. The account comes from the FACEBOOK_*
 * environment variables set by SignIn, and each answer is delivered inside the call that asks for
 * it. A test subscribes, calls, unsubscribes and only then asserts. Pictures go to the
 * application's isolated storage, and each test removes any file it wrote there.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using FacebookWP8Client;
using FacebookWP8Client.Objects;
using Xunit;

namespace Tests
{
	// All tests use the one MainClass instance and the FACEBOOK_* settings, so they stay in this class
	// (run one after the other). The Facebook stand-in answers at once, so each event is raised within its call.
	public class FacebookWP8ClientTests
	{
		/// <summary>
		/// Signs in as the given user id, or as no one when the id is null. Returns the access
		/// token, or null when login failed.
		/// </summary>
		private static string SignIn(string userId)
		{
			Environment.SetEnvironmentVariable("FACEBOOK_USER_ID", userId);
			Environment.SetEnvironmentVariable("FACEBOOK_USER_NAME", "Mia");
			// Friends are written as id:name pairs split by ';'. This list gives ids 101 and 102
			// with the names Ann and Bob, as the friend test checks.
			Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", "101:Ann;102:Bob");
			MainClass facebook = MainClass.GetInstence();
			string token = null;
			bool failed = false;
			Action<string, UserPerson> down = (t, user) => token = t;
			Action fail = () => failed = true;
			facebook.LoginDown += down;
			facebook.LoginFailDown += fail;
			facebook.Login();
			facebook.LoginDown -= down;
			facebook.LoginFailDown -= fail;
			// Exactly one of the two events must fire: no token means the fail event ran, and a
			// token means it did not.
			Assert.Equal(token == null, failed);
			return token;
		}

		[Fact]
		public void LoginSignsInTheAccountTheSettingsName()
		{
			Assert.NotNull(SignIn("100"));
			MainClass facebook = MainClass.GetInstence();
			Assert.True(facebook.isLoginSuccess);
			Assert.Equal("100", facebook.userPerson.id);
			Assert.Equal("Mia", facebook.userPerson.name);
			// The user's own picture url is the same url GetFriendPictureUrl builds for that
			// user's id.
			Assert.Equal(facebook.GetFriendPictureUrl("100"), facebook.userPerson.url);
		}

		[Fact]
		public void LoginIsRefusedWithNoAccountSet()
		{
			Assert.Null(SignIn(null));
			Assert.False(MainClass.GetInstence().isLoginSuccess);
		}

		[Fact]
		public void UserInfoAndFriendsFillTheirFieldsAndEvents()
		{
			// GetUserInfo below needs the token that this sign-in returns.
			string token = SignIn("100");
			MainClass facebook = MainClass.GetInstence();
			UserPerson me = null;
			List<FriendPerson> friends = null;
			Action<UserPerson> userDown = user => me = user;
			Action<List<FriendPerson>> friendsDown = list => friends = list;
			facebook.GetUserInfoDown += userDown;
			facebook.GetFriendsDown += friendsDown;
			facebook.GetUserInfo(token);
			facebook.GetFriendsInfo();
			facebook.GetUserInfoDown -= userDown;
			facebook.GetFriendsDown -= friendsDown;

			Assert.True(facebook.isGetUserInfoSuccess);
			Assert.Equal("Mia", me.name);
			Assert.True(facebook.isGetFriendsSuccess);
			// The event hands out the very list the friendsList field holds, not a copy.
			Assert.Same(facebook.friendsList, friends);
			Assert.Equal(new[] { "101", "102" }, facebook.friendsId);
			Assert.Equal(new[] { "Ann", "Bob" }, facebook.friendsName);
			// friendsPicture follows the friend order, so index 1 is the url for Bob's id, 102.
			Assert.Equal(facebook.GetFriendPictureUrl("102"), facebook.friendsPicture[1]);
		}

		[Fact]
		public void SavedPictureIsReadBack()
		{
			MainClass facebook = MainClass.GetInstence();
			// A fresh GUID in the file name keeps an earlier run's file from answering for this
			// one.
			string name = "picture-" + Guid.NewGuid().ToString("N") + ".jpg";
			byte[] picture = { 1, 2, 3, 4 };
			int savedCount = -1;
			object[] read = null;
			Action<int, byte[]> saved = (count, bytes) => savedCount = count;
			Action<byte[], string, int> friendDown = (bytes, friendName, count) => read = new object[] { bytes, friendName, count };
			facebook.SavePictureDown += saved;
			facebook.GetFriendPictureDown += friendDown;
			// The count given here, 3, must come back unchanged in SavePictureDown, just as
			// ReadFriendPicture passes its name and count through to GetFriendPictureDown.
			facebook.SavePicture(picture, name, 3);
			facebook.ReadFriendPicture(name, "Ann", 3);
			facebook.SavePictureDown -= saved;
			facebook.GetFriendPictureDown -= friendDown;

			Assert.Equal(3, savedCount);
			Assert.True(facebook.isPictureSaved(name));
			Assert.Equal(new object[] { picture, "Ann", 3 }, read);
			// The file is deleted so the isolated store keeps nothing from this run.
			IsolatedStorageFile.GetUserStoreForApplication().DeleteFile(name);
		}

		[Fact]
		public void PictureNeverSavedIsNotThere()
		{
			MainClass facebook = MainClass.GetInstence();
			Assert.False(facebook.isPictureSaved("never-saved.jpg"));
			// For a file that was never saved, isPictureSaved is false and GetSavedPictureBytes
			// gives null.
			Assert.Null(facebook.GetSavedPictureBytes("never-saved.jpg"));
		}

		[Fact]
		public void PictureUrlIsReadFromItsJson()
		{
			string json = "{\"data\":{\"height\":50,\"is_silhouette\":false,\"url\":\"https://pictures.example/100.jpg\",\"width\":50}}";
			// The url is taken from data.url; the height, width and is_silhouette fields beside it
			// are ignored.
			Assert.Equal("https://pictures.example/100.jpg", MainClass.GetInstence().GetPictureUrlFromJson(json));
		}

		[Fact]
		public void TotalMemoryFromDotNetIsShownInMegabytes()
		{
			long bytes = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
			// The total is the GC's available bytes divided by 1024 twice and printed with two
			// decimals in the invariant culture. For example, 8589934592 bytes reads "8192.00MB".
			Assert.Equal((bytes / 1024.0 / 1024.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "MB", MainClass.GetTotalMemory());
		}
	}
}
