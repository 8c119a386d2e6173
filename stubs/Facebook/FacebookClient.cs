// Stand-in for the Facebook C# SDK client (namespace Facebook: FacebookSessionClient and FacebookSession for
// sign-in, FacebookClient for Graph calls, FacebookMediaObject, FacebookApiException/FacebookOAuthException),
// as 002_FacebookWP8Client calls it. Sign-in service: it signs in only the account that its settings name and
// answers for that account and its friends; posts are written to the log.
// Settings (environment variables, read at each call):
//   FACEBOOK_USER_ID    id of the account that signs in; unset or empty: sign-in is refused
//   FACEBOOK_USER_NAME  that account's name
//   FACEBOOK_FRIENDS    its friends as id:name pairs separated by ';', e.g. "101:Ann;102:Bob"
//   FACEBOOK_PICTURES   folder holding the pictures, one file per id named "<id>.jpg" (default: current folder)
// Graph paths answered: GET "me", "me/friends", "<id>/picture" (the JSON form {"data":{"url":...}});
// POST "me/feed", "me/photos", "me/apprequests". A token is good while it was issued for the account now set.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Facebook
{
	public class FacebookApiException : Exception
	{
		public FacebookApiException(string message) : base(message) { }
	}

	public class FacebookOAuthException : FacebookApiException
	{
		public FacebookOAuthException(string message) : base(message) { }
	}

	public class FacebookSession
	{
		public string AccessToken { get; internal set; }
	}

	public class FacebookSessionClient
	{
		/// <summary>Signs in the account the settings name; refused (FacebookOAuthException) when none is set.</summary>
		public Task<FacebookSession> LoginAsync(string permissions)
		{
			string id = Account.Id;
			if (string.IsNullOrEmpty(id))
			{
				return Task.FromException<FacebookSession>(new FacebookOAuthException("sign-in refused: no account is set (FACEBOOK_USER_ID)"));
			}
			Console.WriteLine("[Facebook] signed in " + id + " (" + permissions + ")");
			return Task.FromResult(new FacebookSession { AccessToken = id + "|" + Guid.NewGuid().ToString("N") });
		}
	}

	public class FacebookMediaObject
	{
		private byte[] value;

		public string ContentType { get; set; }
		public string FileName { get; set; }

		public FacebookMediaObject SetValue(byte[] value)
		{
			this.value = value;
			return this;
		}

		public byte[] GetValue()
		{
			return value;
		}
	}

	public class FacebookClient
	{
		private static int lastPostId = 0;

		public string AccessToken { get; set; }

		public FacebookClient(string accessToken)
		{
			AccessToken = accessToken;
		}

		public Task<object> GetTaskAsync(string path)
		{
			return GetTaskAsync(path, null);
		}

		public Task<object> GetTaskAsync(string path, object parameters)
		{
			try
			{
				string me = SignedInId();
				if (path == "me")
				{
					return Task.FromResult<object>(Person(me, Account.Name));
				}
				if (path == "me/friends")
				{
					dynamic result = new ExpandoObject();
					List<object> data = new List<object>();
					foreach (KeyValuePair<string, string> friend in Account.Friends)
					{
						data.Add(Person(friend.Key, friend.Value));
					}
					result.data = data;
					return Task.FromResult<object>(result);
				}
				if (path.EndsWith("/picture"))
				{
					string id = path.Substring(0, path.Length - "/picture".Length);
					if (id != me && !Account.Friends.ContainsKey(id))
					{
						throw new FacebookApiException("unknown object: " + id);
					}
					string file = Path.GetFullPath(Path.Combine(Environment.GetEnvironmentVariable("FACEBOOK_PICTURES") ?? "", id + ".jpg"));
					dynamic picture = new ExpandoObject();
					picture.url = new Uri(file).AbsoluteUri;
					dynamic result = new ExpandoObject();
					result.data = picture;
					return Task.FromResult<object>(result);
				}
				throw new FacebookApiException("unknown path: " + path);
			}
			catch (FacebookApiException e)
			{
				return Task.FromException<object>(e);
			}
		}

		public Task<object> PostTaskAsync(string path, object parameters)
		{
			try
			{
				string me = SignedInId();
				if (path != "me/feed" && path != "me/photos" && path != "me/apprequests")
				{
					throw new FacebookApiException("unknown path: " + path);
				}
				List<string> fields = new List<string>();
				foreach (KeyValuePair<string, object> parameter in Parameters(parameters))
				{
					FacebookMediaObject media = parameter.Value as FacebookMediaObject;
					fields.Add(parameter.Key + "=" + (media != null ? media.GetValue().Length + " bytes " + media.ContentType : parameter.Value));
				}
				string id = me + "_" + System.Threading.Interlocked.Increment(ref lastPostId);
				Console.WriteLine("[Facebook] " + me + " posted " + id + " to " + path + ": " + string.Join(", ", fields));
				dynamic result = new ExpandoObject();
				result.id = id;
				return Task.FromResult<object>(result);
			}
			catch (FacebookApiException e)
			{
				return Task.FromException<object>(e);
			}
		}

		/// <summary>The account id this client's token was issued for, while that account is still the one set.</summary>
		private string SignedInId()
		{
			string id = Account.Id;
			if (string.IsNullOrEmpty(id) || AccessToken == null || !AccessToken.StartsWith(id + "|"))
			{
				throw new FacebookOAuthException("invalid access token");
			}
			return id;
		}

		private static object Person(string id, string name)
		{
			dynamic person = new ExpandoObject();
			person.id = id;
			person.name = name;
			return person;
		}

		private static IDictionary<string, object> Parameters(object parameters)
		{
			IDictionary<string, object> values = parameters as IDictionary<string, object>;
			if (values == null)
			{
				values = new Dictionary<string, object>();
				if (parameters != null)
				{
					foreach (PropertyInfo property in parameters.GetType().GetProperties())
					{
						values[property.Name] = property.GetValue(parameters);
					}
				}
			}
			return values;
		}
	}

	/// <summary>The account named by the settings (see the top of this file).</summary>
	internal static class Account
	{
		public static string Id
		{
			get { return Environment.GetEnvironmentVariable("FACEBOOK_USER_ID"); }
		}

		public static string Name
		{
			get { return Environment.GetEnvironmentVariable("FACEBOOK_USER_NAME") ?? ""; }
		}

		public static Dictionary<string, string> Friends
		{
			get
			{
				Dictionary<string, string> friends = new Dictionary<string, string>();
				string setting = Environment.GetEnvironmentVariable("FACEBOOK_FRIENDS") ?? "";
				foreach (string pair in setting.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] idName = pair.Split(new char[] { ':' }, 2);
					friends[idName[0].Trim()] = idName.Length > 1 ? idName[1].Trim() : "";
				}
				return friends;
			}
		}
	}
}
