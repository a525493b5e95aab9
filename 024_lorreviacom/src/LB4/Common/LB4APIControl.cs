/*
 * Runs a caller-supplied REST call against the LB4 API with retries, and owns the UCSRestClient it
 * passes to that call. The client is created on first use of the UCSRestClient property from one
 * of three sources chosen by the constructor: the agent default, an INIRelayENV relay, or an
 * explicit FQDN, port and credentials. CallAPI_RetryControl returns OK and BadRequest results as
 * final and turns other statuses into exceptions. On any exception it disposes the client so the
 * next attempt builds a new one. doRelease is registered through AddRelease so the client is
 * disposed when this object is released.
 */
using System;
using System.Threading;
using System.Web;
using System.Web.Security;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Relay.Common;
using lorrevia.com.UCS.Rest;

namespace lorrevia.com.LB4.Common
{
	/// <summary>LB4 API呼出制御クラス</summary>
	public class LB4APIControl : LB4WriteMessageBase
	{
		/// <summary>API実行メソッド</summary>
		/// <param name="inUCSRestClient">REST Client</param>
		/// <returns>UCS結果情報</returns>
		public delegate UCSResultInfo CallAPI(UCSRestClient inUCSRestClient);
		
		/// <summary>INI File</summary>
		private INILB4API m_INILB4API = null;

		/// <summary>外部リレー指定(INI Fileの値)</summary>
		private INIRelayENV m_INIRelayENV = null;

		/// <summary>外部リレー指定(直接指定)</summary>
		private string m_FQDN = null;

		/// <summary>外部リレー指定(直接指定)</summary>
		private int m_Port = 0;

		/// <summary>外部リレー指定(直接指定)</summary>
		private string m_AccessID = null;

		/// <summary>外部リレー指定(直接指定)</summary>
		private string m_AccessPassword = null;

		///-----------------------------------------------------

		/// <summary>REST Client</summary>
		private UCSRestClient m_UCSRestClient = null;

		public UCSRestClient UCSRestClient
        {
			get 
			{
				// The client is re-created here after doDisposeUCSRestClient has cleared the
				// field; this is how each retry gets a fresh client.
				if (m_UCSRestClient == null) doCreateRestClient();
				return m_UCSRestClient;
			}
        }

		/// <summary>メソッド名 = クラス名パス</summary>
		public override string MethodName { get { return "LB4APIControl"; } }


		///-----------------------------------------------------

		/// <summary>コンストラクタ</summary>
		public LB4APIControl()
		{
			AddRelease(doRelease);
			m_INILB4API = INILB4API.INIInstance;
			m_INIRelayENV = null;
			m_FQDN = null;
		}

		/// <summary>コンストラク</summary>
		/// <param name="inINIRelayENV">外部リレー指定</param>
		public LB4APIControl(INIRelayENV inINIRelayENV)
		{
			AddRelease(doRelease);
			m_INILB4API = INILB4API.INIInstance;
			m_INIRelayENV = inINIRelayENV;
			m_FQDN = null;
		}

		/// <summary>コンストラク</summary>
		public LB4APIControl(string inFQDN, int inPort, string inAccessID, string inAccessPassword)
		{
			AddRelease(doRelease);
			m_INILB4API = INILB4API.INIInstance;
			m_INIRelayENV = null;
			m_FQDN = inFQDN;
			m_Port = inPort;
			m_AccessID = inAccessID;
			m_AccessPassword = inAccessPassword;
		}


		///-----------------------------------------------------

		/// <summary>REST Client生成</summary>
		private void doCreateRestClient()
		{
			// An explicit FQDN takes priority over the relay setting. The HTTP timeout always
			// comes from INILB4API.
			if (m_FQDN == null)
			{
				if (m_INIRelayENV == null)
				{
					m_UCSRestClient = UCSRestClient.GetUCSRestClient4Agent(m_INILB4API.HTTPTimeoutMilliseconds);
				}
				else
				{
					m_UCSRestClient = m_INIRelayENV.GetUCSRestClient(m_INILB4API.HTTPTimeoutMilliseconds);
				}
			}
			else
			{
				m_UCSRestClient = new UCSRestClient(m_FQDN, m_Port, m_INILB4API.HTTPTimeoutMilliseconds, m_AccessID, m_AccessPassword);
			}
		}

		/// <summary>REST Clientの破棄</summary>
		private void doDisposeUCSRestClient()
		{
			if (m_UCSRestClient != null)
            {
				m_UCSRestClient.Dispose();
				// Clearing the field makes the next UCSRestClient access build a new client
				// instead of returning the disposed one.
				m_UCSRestClient = null;
            }
		}

		///-----------------------------------------------------

		/// <summary>開放処理</summary>
		private void doRelease() { doDisposeUCSRestClient(); }


		///-----------------------------------------------------

		/// <summary>API呼出制御</summary>
		/// <param name="inCallAPI">API実行メソッド</param>
		/// <returns>UCS結果情報</returns>
		public UCSResultInfo CallAPI_RetryControl(CallAPI inCallAPI)
		{
			long retryCount = 0;
			while (true)
			{
				// retryCount counts attempts, including the first. With RetryCount = 2, attempts 1
				// and 2 fail and sleep; attempt 3 fails with 3 > 2 and throws, so the call runs at
				// most three times.
				retryCount++;
				try
				{
					UCSResultInfo resultInfo = inCallAPI(UCSRestClient);
					if (resultInfo == null)
					{
						// A null result from the delegate ends the loop without a retry and is
						// passed back as null.
						return null;
					}
					else
					{
						//----------------------------------------------------
						//--- OK/NG以外(各種エラー)の場合は、エラー情報をthrow ---
						if (resultInfo.HttpStatus != System.Net.HttpStatusCode.OK && resultInfo.HttpStatus != System.Net.HttpStatusCode.BadRequest)
						{
							// BadRequest is returned as a normal result rather than retried. Any
							// other non-OK status is thrown into the catch below and is therefore
							// retried.
							throw resultInfo.BRGRestException;
						}
						//---
						//----------------------------------------------------

						//-----------------------------
						return resultInfo;
						//-----------------------------
					}
				}
				catch (Exception ex)
				{
					// Every exception, including one thrown by the delegate itself, discards the
					// client before the retry decision is made.
					doDisposeUCSRestClient();

					//---------------------
					//--- Retry Over ? ---
					if (retryCount > m_INILB4API.RetryCount)
					{
						//--------------------------
						//--- Warn情報出力 ---
						WriteWarningExceptionMessage("CallAPI", "LB4 API Occurred Exception (Retry Over)", ex);
						//---
						//--------------------------
						throw new LB4APIControlException("LB4 API Occurred Exception (Retry Over)" + Environment.NewLine + Environment.NewLine + UserException.GetExceptionMessage(ex), ex);
					}
					//---
					//---------------------

					//--------------------------
					//--- Warn情報出力 ---
					WriteWarningExceptionMessage("CallAPI", "LB4 API Occurred Exception (Retry)", ex);
					//---
					//--------------------------
					Thread.Sleep(m_INILB4API.RetryIntervalMilliseconds);
				}
			}
		}
	}
}
