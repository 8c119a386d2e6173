// Stands in for UnityEngine.WWW (Unity engine): downloads over .NET's HttpClient for http(s) (the result lands on
// the loop thread through UnityPlayer.Post) and reads file:// and jar:file://<dataPath>!/... paths from disk.
// A downloaded asset bundle is a blank AssetBundle; a texture is a blank Texture2D of the image's size.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		byte[] data;
		string failure;
		bool done;
		AssetBundle bundle;

		public WWW(string url)
		{
			this.url = url;
			string file = FilePath(url);
			if (file != null)
			{
				if (File.Exists(file)) data = File.ReadAllBytes(file);
				else failure = "Couldn't open file " + file;
				done = true;
			}
			else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				Task.Run(() => Download(url));
			else { failure = "<url> malformed"; done = true; }
		}

		// jar:file://<dataPath>!/assets/x is <dataPath>/assets/x; file://<path> is <path>
		static string FilePath(string url)
		{
			if (url.StartsWith("jar:file://", StringComparison.OrdinalIgnoreCase))
			{
				string s = url.Substring(11);
				int bang = s.IndexOf("!/", StringComparison.Ordinal);
				return bang < 0 ? s : s.Substring(0, bang) + "/" + s.Substring(bang + 2);
			}
			return url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : null;
		}

		async Task Download(string address)
		{
			byte[] got = null;
			string error = null;
			try
			{
				using (HttpResponseMessage resp = await http.GetAsync(address))
				{
					got = await resp.Content.ReadAsByteArrayAsync();
					if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.Message; }
			UnityPlayer.Post(() => { data = got; failure = error; done = true; });
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { return failure; } }
		public byte[] bytes { get { return data ?? new byte[0]; } }
		public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(8, 8); t.LoadImage(bytes); return t; } }

		public AssetBundle assetBundle
		{
			get
			{
				if (bundle == null && done && failure == null && data != null && data.Length > 0) bundle = new AssetBundle();
				return bundle;
			}
		}

		public void Dispose() { }
	}
}
