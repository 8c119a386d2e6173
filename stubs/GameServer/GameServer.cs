// Stand-in for the game's server: a console program listening on 127.0.0.1.
// It reads requests laid out as GameRequest.Encode writes them and answers the version request
// (CMD_VERSION) from its settings, serves files under its download path from the folder its settings
// name, and answers every other command with the protocol's error reply (RC_UNKNOWN_ERROR).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

public class GameServerSettings
{
	public int port { get; set; } = 9010;
	public short bigVersion { get; set; } = 1;
	public string newVersionUrl { get; set; } = "";
	public string xmlVersions { get; set; } = "";
	public string assetVersions { get; set; } = "";
	public string serverMode { get; set; } = "production";
	public string downloadFolder { get; set; } = "download";

	public static GameServerSettings Read(string file)
	{
		GameServerSettings settings = JsonSerializer.Deserialize<GameServerSettings>(File.ReadAllText(file));
		settings.downloadFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), settings.downloadFolder);
		return settings;
	}
}

public class GameServer
{
	public const short CMD_VERSION = 99;
	public const short RC_UNKNOWN_ERROR = 1;

	private readonly GameServerSettings settings;
	private HttpListener listener;
	public int Port { get; private set; }
	public string GameUrl { get { return "http://127.0.0.1:" + Port + "/robot"; } }
	public string DownloadUrl { get { return "http://127.0.0.1:" + Port + "/download"; } }
	/// <summary>The requests received, in order.</summary>
	public readonly List<byte[]> Received = new List<byte[]>();

	public GameServer(GameServerSettings settings)
	{
		this.settings = settings;
	}

	/// <summary>Starts listening; port 0 in the settings takes a free port.</summary>
	public void Start()
	{
		Port = settings.port;
		if (Port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		listener.Prefixes.Add("http://localhost:" + Port + "/");
		listener.Start();
		listener.BeginGetContext(OnContext, null);
	}

	public void Stop()
	{
		listener.Close();
	}

	private void OnContext(IAsyncResult result)
	{
		HttpListenerContext context;
		try
		{
			context = listener.EndGetContext(result);
			listener.BeginGetContext(OnContext, null);
		}
		catch (Exception)
		{
			return;
		}
		try
		{
			Answer(context);
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("game server: " + e.Message);
			context.Response.StatusCode = 500;
		}
		context.Response.Close();
	}

	private void Answer(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		Console.Error.WriteLine("game server: " + context.Request.HttpMethod + " " + path);
		if (path.StartsWith("/download/"))
		{
			string file = Path.GetFullPath(Path.Combine(settings.downloadFolder, Uri.UnescapeDataString(path.Substring("/download/".Length))));
			if (!file.StartsWith(Path.GetFullPath(settings.downloadFolder)) || !File.Exists(file))
			{
				context.Response.StatusCode = 404;
				return;
			}
			Write(context, File.ReadAllBytes(file));
			return;
		}
		MemoryStream body = new MemoryStream();
		context.Request.InputStream.CopyTo(body);
		Write(context, Reply(body.ToArray()));
	}

	private static void Write(HttpListenerContext context, byte[] data)
	{
		context.Response.ContentLength64 = data.Length;
		context.Response.OutputStream.Write(data, 0, data.Length);
	}

	/// <summary>Answers one request: '#' '$' int32 length, int16 cmd, int32 seq, string uCode, int64 userId, body.</summary>
	public byte[] Reply(byte[] request)
	{
		if (request.Length < 8 || request[0] != '#' || request[1] != '$')
			return Frame(1, 0, new byte[0]);
		short cmd = BinaryPrimitives.ReadInt16BigEndian(request.AsSpan(6));
		lock (Received)
			Received.Add(request);
		if (cmd != CMD_VERSION)
			return Frame(cmd, RC_UNKNOWN_ERROR, new byte[0]);
		MemoryStream body = new MemoryStream();
		byte[] shortBytes = new byte[2];
		BinaryPrimitives.WriteInt16BigEndian(shortBytes, settings.bigVersion);
		body.Write(shortBytes);
		PutString(body, settings.newVersionUrl);
		PutString(body, settings.xmlVersions);
		PutString(body, settings.assetVersions);
		PutString(body, DownloadUrl);
		PutString(body, GameUrl);
		PutString(body, settings.serverMode);
		return Frame(cmd, 0, body.ToArray());
	}

	private static void PutString(Stream stream, string value)
	{
		byte[] text = Encoding.UTF8.GetBytes(value ?? "");
		byte[] length = new byte[4];
		BinaryPrimitives.WriteInt32BigEndian(length, text.Length);
		stream.Write(length);
		stream.Write(text);
	}

	/// <summary>Reply layout: '#' '$' int32 length, int16 cmd, int16 response code, body.</summary>
	private static byte[] Frame(short cmd, short code, byte[] body)
	{
		byte[] data = new byte[10 + body.Length];
		data[0] = (byte)'#';
		data[1] = (byte)'$';
		BinaryPrimitives.WriteInt32BigEndian(data.AsSpan(2), data.Length - 6);
		BinaryPrimitives.WriteInt16BigEndian(data.AsSpan(6), cmd);
		BinaryPrimitives.WriteInt16BigEndian(data.AsSpan(8), code);
		body.CopyTo(data, 10);
		return data;
	}

	public static void Main(string[] args)
	{
		string file = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "settings.json");
		GameServer server = new GameServer(GameServerSettings.Read(file));
		server.Start();
		Console.WriteLine("game server listening on " + server.GameUrl);
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}
}
