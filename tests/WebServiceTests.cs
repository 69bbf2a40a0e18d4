/*
 * Runs an encrypted login against locally started servers by stepping the engine frame by frame.
 * It checks both a typed reply and a 404 that reaches the registered helper as a failure code with
 * no reply. A second test round-trips a reply through compression and a shared symmetric key. The
 * finally block registers a fresh DefaultWebServiceHelper so the recorder does not outlive the
 * test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Lemon.Model.API;
using UnityEngine;
using Xunit;

public class WebServiceTests
{
	/// <summary>
	/// Turns every popup into a no-op and keeps each code passed to ShowRequestFailed, so the test
	/// can assert on failures without any UI.
	/// </summary>
	class PopupRecorder : WebServiceHelper
	{
		public readonly List<int> failures = new List<int>();
		public PopupRecorder() { delayRetry = 0f; }
		public override void ShowWaiting() { }
		public override void ShowTimeout() { }
		public override void ShowRequestFailed(int code) { failures.Add(code); }
		public override bool IsWaitingPopup() { return false; }
		public override void ClearPopup() { }
		public override void HandleLogicError<TOutput>(TOutput output) { }
	}

	static CoroutineExention.Coroutine<o_user_login_v20> Login(WebServiceFacade<Auth> facade, string id)
	{
		return CryptoFacade.EncryptCallServiceEx<o_user_login_v20, i_user_login_v14, Auth>(
			facade, facade.Service.P_USER_LOGIN, facade.Service.BeginSP_CALL_RAW, facade.Service.EndSP_CALL_RAW,
			new i_user_login_v14 { i_platform_user_id = id, i_platform_type = 1, i_phone_num = string.Empty, i_os_type = SystemValue.os });
	}

	/// <summary>
	/// Steps at most 200 frames of 0.05 s with 10 ms sleeps, about 2 s of sleep in all; on timeout
	/// it just returns and the following asserts fail.
	/// </summary>
	static void RunUntil(System.Func<bool> done)
	{
		for (int frame = 0; frame < 200 && !done(); ++frame)
		{
			EngineHost.RunFrame(0.05f);
			System.Threading.Thread.Sleep(10);
		}
	}

	[Fact]
	public void EncryptedCallReturnsTheTypedReplyAndAnHttpErrorReachesHandleWebError()
	{
		string root = Program.FindRoot();
		StandInServers.Start(root);
		EngineHost.Reset();
		Program.Setup(root);
		EngineHost.LoadFirstScene("WebServiceTest");
		new GameObject("RootScript").AddComponent<RootScript>();
		var popups = new PopupRecorder();
		RootScript.RegisterWebServiceHelper(popups);
		try
		{
			// Runs before either Login, so both encrypted calls use the public key taken from the
			// service.
			CryptoFacade.InitializeCrypto(new WebServiceFacade<Auth>().Service.PUB_KEY());
			var login = Login(new WebServiceFacade<Auth>(), "webservice-test");
			RunUntil(() => login.Value != null);
			Assert.NotNull(login.Value);
			Assert.Equal((int)WebErrorCode.eErrorNone, login.Value.o_result);
			Assert.False(string.IsNullOrEmpty(login.Value.o_session_no));
			Assert.True(login.Value.o_user_login_info.user_no > 0);
			Assert.Empty(popups.failures);

			// The server answers 404 (no service at that path): a WebException with a response, which
			// HandleWebError reports as a response failure; the caller gets no reply.
			var missing = new WebServiceFacade<Auth>();
			// Points only this facade at a path the server has no service for; the first facade
			// keeps its URL.
			missing.Service.Url = SystemValue.cdn_url + "/no-such-service";
			var failed = Login(missing, "webservice-test");
			RunUntil(() => popups.failures.Count > 0);
			Assert.Null(failed.Value);
			// Exactly one entry proves the 404 was reported once and nothing else failed.
			Assert.Equal(new[] { -999998 }, popups.failures);
		}
		finally { RootScript.RegisterWebServiceHelper(new DefaultWebServiceHelper()); }
	}

	[Fact]
	public void RepliesRoundTripThroughCompressionAndTheSessionKey()
	{
		// The server packs a reply as CompressString then Encrypt under the client's key and IV;
		// the client undoes it with Decrypt then DecompressString (CryptoFacade.RetryLastRequestService).
		var client = new SymmetricCryptography<RijndaelManaged>();
		var server = new SymmetricCryptography<RijndaelManaged> { Key = client.Key, IV = client.IV };
		// Fifty repeats of a non-ASCII element make the text compressible and put multi-byte UTF-8
		// characters through the round trip.
		string xml = "<o_user_login_v20><o_result>0</o_result>" + string.Concat(Enumerable.Repeat("<o_session_no>é</o_session_no>", 50)) + "</o_user_login_v20>";
		byte[] compressed = StringCompressExt.CompressString(xml);
		byte[] packed = server.Encrypt(compressed);
		Assert.True(compressed.Length < Encoding.UTF8.GetByteCount(xml));
		Assert.NotEqual(compressed, packed);
		Assert.Equal(xml, StringCompressExt.DecompressString(client.Decrypt(packed)));
		// A fresh instance has its own key, so decrypting or decompressing the packed bytes must
		// throw.
		Assert.ThrowsAny<System.Exception>(() => StringCompressExt.DecompressString(new SymmetricCryptography<RijndaelManaged>().Decrypt(packed)));
	}
}
