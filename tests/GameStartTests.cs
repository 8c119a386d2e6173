/*
 * Starts the game against a local GameServer and follows its opening exchange. The logo scene
 * sends a version request, whose bytes are checked field by field. The server's answer then ends
 * in one of three ways: the table download fails with error 16, an update dialog opens for a newer
 * server version, or the version request is sent again at another game address. All tests in the
 * assembly run one after another because the game's state is static.
 */
using System;
using System.Buffers.Binary;
using System.Text;
using UnityEngine;
using Xunit;

// The game keeps its state in statics (NetError, GameSetting, the player), so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class GameStartTests
	{
		/// <summary>
		/// Starting the game with "localhost" gives it an address that differs from the server's
		/// own GameUrl, which is the case the third test needs.
		/// </summary>
		static GameServer StartServer(short bigVersion, string host = "127.0.0.1")
		{
			GameServer server = TestGame.Server(bigVersion);
			TestGame.Load(server.GameUrl.Replace("127.0.0.1", host));
			return server;
		}

		[Fact]
		public void LogoAsksTheServerForTheVersionThenStopsAtTheTableDownloadWithError16()
		{
			GameServer server = StartServer(1);
			TestGame.RunUntil(() => NetError.netError != 0);
			server.Stop();

			byte[] request = server.Received[0];
			// The frame layout is magic (2 bytes), the length of the rest (4), the command (2) and
			// the sequence (4), so the body starts at byte 12.
			Assert.Equal(new byte[] { 0x23, 0x24 }, request[..2]);
			Assert.Equal(request.Length - 6, BinaryPrimitives.ReadInt32BigEndian(request.AsSpan(2)));
			Assert.Equal(CmdID.CMD_VERSION, BinaryPrimitives.ReadInt16BigEndian(request.AsSpan(6)));
			int at = 12;
			// The version request body is uCode "-1", user id -1, the system language, BigVersion
			// and the channel name, in that order.
			Assert.Equal("-1", ReadString(request, ref at));
			Assert.Equal(-1L, BinaryPrimitives.ReadInt64BigEndian(request.AsSpan(at)));
			at += 8;
			Assert.Equal(GameSetting.getSystemLanguage(), ReadString(request, ref at));
			Assert.Equal(GameSetting.BigVersion, BinaryPrimitives.ReadInt32BigEndian(request.AsSpan(at)));
			at += 4;
			Assert.Equal("Android_GooglePlay_" + GameSetting.VERSION, ReadString(request, ref at));

			Assert.Equal(server.DownloadUrl, GameSetting.downloadUrl);
			Assert.Equal(16, NetError.netError);
			// Error 16 carries the message "GamePrice_1" and stops the start at the table
			// download; after one more frame, the UI is expected to show netError16.
			Assert.Equal("GamePrice_1", NetError.message);
			UnityPlayer.Frame();
			Assert.Contains("netError16", UnityPlayer.Describe());
		}

		[Fact]
		public void AServerVersionNewerThanTheClientsOpensTheUpdateDialog()
		{
			GameServer server = StartServer((short)(GameSetting.BigVersion + 1));
			GameObject dialog = ResourceLoader.instance.versonTishi;
			dialog.SetActive(false);
			TestGame.RunUntil(() => dialog.activeSelf);
			server.Stop();

			Assert.True(dialog.activeSelf);
			Assert.Equal("http://127.0.0.1:9010/download/update", GameSetting.newVersionUrl);
			// Once the update dialog opens, the client sends no request after the version request.
			Assert.Single(server.Received);
			Assert.Equal(0, NetError.netError);
		}

		[Fact]
		public void AProductionServerNamingAnotherGameAddressGetsTheVersionRequestAgainThere()
		{
			GameServer server = StartServer(1, "localhost");
			TestGame.RunUntil(() => NetError.netError != 0);
			server.Stop();

			Assert.Equal(new Uri(server.GameUrl), GameSetting.uri);
			// The client must point GameSetting.uri at the address the server names, and it must
			// send the version request twice in all.
			Assert.Equal(2, server.Received.FindAll(r => BinaryPrimitives.ReadInt16BigEndian(r.AsSpan(6)) == CmdID.CMD_VERSION).Count);
			Assert.Equal(16, NetError.netError);
		}

		/// <summary>
		/// Reads a big-endian int length and then that many UTF-8 bytes, moving at past both. For
		/// example, length 2 at offset 12 reads bytes 16 and 17 and leaves at equal to 18.
		/// </summary>
		static string ReadString(byte[] data, ref int at)
		{
			int length = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(at));
			at += 4 + length;
			return Encoding.UTF8.GetString(data, at - length, length);
		}
	}
}
