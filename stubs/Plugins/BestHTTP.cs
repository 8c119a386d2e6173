// Stands in for BestHTTP (HTTP client for Unity), with the game's own additions to HTTPRequest (mid, isReSend).
// Requests go out through .NET's HttpClient; the callback runs on the player loop's thread (UnityPlayer.Post)
// and gets a null response when no good reply came back.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
	public enum HTTPMethods { Get }

	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public class HTTPRequest
	{
		// The game's own fields: the command id of the message and its resend flag.
		public short mid;
		public byte isReSend;

		internal Uri Uri;
		internal bool IsKeepAlive;
		internal OnRequestFinishedDelegate Callback;
		public bool UseStreaming;
		public int StreamFragmentSize = 4096;
		public byte[] RawData;

		public HTTPRequest(Uri uri, HTTPMethods methodType, bool isKeepAlive, OnRequestFinishedDelegate callback)
		{
			Uri = uri;
			IsKeepAlive = isKeepAlive;
			Callback = callback;
		}

		public HTTPRequest Send()
		{
			return HTTPManager.SendRequest(this);
		}
	}

	public class HTTPResponse
	{
		byte[] Data;
		List<byte[]> fragments;

		internal HTTPResponse(byte[] data, bool streaming, int fragmentSize)
		{
			Data = data;
			if (!streaming || data.Length == 0)
				return;
			fragments = new List<byte[]>();
			for (int i = 0; i < data.Length; i += fragmentSize)
			{
				byte[] f = new byte[Math.Min(fragmentSize, data.Length - i)];
				Array.Copy(data, i, f, 0, f.Length);
				fragments.Add(f);
			}
		}

		/// <summary>The reply cut into pieces of StreamFragmentSize; null when the request did not stream or nothing came.</summary>
		public List<byte[]> GetStreamedFragments()
		{
			return fragments;
		}

		public string DataAsText
		{
			get { return Encoding.UTF8.GetString(Data); }
		}
	}

	public static class HTTPManager
	{
		public static byte MaxConnectionPerServer = 4;

		static readonly HttpClient client = new HttpClient();
		// One gate per server (host:port) lets at most MaxConnectionPerServer requests run at a time.
		static readonly Dictionary<string, SemaphoreSlim> gates = new Dictionary<string, SemaphoreSlim>();

		public static HTTPRequest SendRequest(string url, OnRequestFinishedDelegate callback)
		{
			return SendRequest(new HTTPRequest(new Uri(url), HTTPMethods.Get, true, callback));
		}

		public static HTTPRequest SendRequest(HTTPRequest request)
		{
			SemaphoreSlim gate;
			lock (gates)
			{
				if (!gates.TryGetValue(request.Uri.Authority, out gate))
					gates[request.Uri.Authority] = gate = new SemaphoreSlim(Math.Max(1, (int)MaxConnectionPerServer));
			}
			Task.Run(async () =>
			{
				HTTPResponse response = null;
				string error = null;
				await gate.WaitAsync();
				try
				{
					HttpRequestMessage msg = new HttpRequestMessage(HttpMethod.Get, request.Uri);
					if (request.RawData != null)
						msg.Content = new ByteArrayContent(request.RawData);
					if (!request.IsKeepAlive)
						msg.Headers.ConnectionClose = true;
					using (HttpResponseMessage reply = await client.SendAsync(msg))
					{
						byte[] data = await reply.Content.ReadAsByteArrayAsync();
						if (reply.IsSuccessStatusCode)
							response = new HTTPResponse(data, request.UseStreaming, Math.Max(1, request.StreamFragmentSize));
						else
							error = "HTTP " + (int)reply.StatusCode + " from " + request.Uri;
					}
				}
				catch (Exception e)
				{
					error = "HTTP request to " + request.Uri + " failed: " + e.Message;
				}
				finally
				{
					gate.Release();
				}
				UnityPlayer.Post(() =>
				{
					if (error != null)
						Debug.LogWarning(error);
					if (request.Callback != null)
						request.Callback(request, response);
				});
			});
			return request;
		}
	}
}

namespace BestHTTP.Caching
{
	public static class HTTPCacheService
	{
		/// <summary>No reply is ever cached here, so there is nothing to clear.</summary>
		public static void BeginClear()
		{
		}
	}
}
