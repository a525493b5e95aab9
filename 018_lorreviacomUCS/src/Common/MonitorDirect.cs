/*
 * Sends monitoring records through an agent for the lifetime of one using block. The constructor
 * initializes the agent with the configured owner code and the service's log writer, and disposal
 * calls the agent's Finally. WriteMonitor commits the records, sends them with retries in
 * doWriteMonitor, and maps the final result to a log entry. Failures are written through the log
 * writer directly rather than through the service's overridden WriteErrorMessage methods, which
 * would forward them for sending again.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Agent;
using lorrevia.com.UCS.WebAgent;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Common
{
	/// <summary>監視情報をAPIに直接登録するユーティリティクラスです</summary>
	internal class MonitorDirect : DisposeBase
	{
		/// <summary>WebAgente自身なので共通利用で流れに参加させない</summary>
		private static AGTWebAgent s_AGTWebAgent;

		/// <summary>直接APIにアクセスすると参照でワーニングになるのでAgentを参照する</summary>
		internal static AGTWebAgent ATGWebAgent
		{
			get
			{
				// Created on first access and then kept for the process; EnableDirectMode is set
				// before the instance is first returned.
				if (s_AGTWebAgent == null)
				{
					s_AGTWebAgent = new AGTWebAgent();
					s_AGTWebAgent.EnableDirectMode = true;
				}
				return s_AGTWebAgent;
			}
		}

		/// <summary>Service側で投げて失敗すると無駄なリトライを繰り返すので混ぜない</summary>
		private NTServiceBase m_NTServiceBase;

		/// <summary>AGT用のAGTBase</summary>
		private AGTBase m_AGTBase;

		/// <summary>リソースプロパティです</summary>
		internal UCSResource UCSResource
		{
			get
			{
				// Built on first use with the resource name "UCSNTService", so it is only created
				// when a message needs logging.
				if (m_UCSResource == null) { m_UCSResource = new UCSResource("UCSNTService"); }
				return m_UCSResource;
			}
		}
		/// <summary>リソースフィールドです</summary>
		private UCSResource m_UCSResource;

		/// <summary>コンストラクタです</summary>
		/// <param name="inNTServiceBase">監視エラーだけ出力するのでNTServiceBaseのみ</param>
		internal MonitorDirect(NTServiceBase inNTServiceBase, AGTBase inAGTBase)
		{
			m_NTServiceBase = inNTServiceBase;
			m_AGTBase = inAGTBase;
			m_AGTBase.Initialize(INIAgentENV.OwnerCD, m_NTServiceBase.BRGLogWriter);
			// Registers doRelase with DisposeBase so that disposal finalizes the agent initialized
			// just above.
			AddRelease(new ReleaseMethod(doRelase));
		}

		/// <summary>開放メソッドです</summary>
		private void doRelase()
		{
			if (m_AGTBase != null)
			{
				m_AGTBase.Finally();
			}
		}

		/// <summary>メッセージを直接送るメソッドです</summary>
		/// <param name="inMessage">監視データメッセージ</param>
		internal AGTBase.MonitorResult WriteMonitor(string inMessage)
		{
			// A plain message is wrapped as one MNTErrorMessage tagged with the UCSWindowsWatcher
			// type.
			MNTBase[] t_MNTBases = new MNTBase[] {new MNTErrorMessage(WatcherTypeCode.UCSWindowsWatcher, inMessage),};
			AGTBase.MonitorResult t_AGTBaseResult = doWriteMonitor(t_MNTBases);
			if (t_AGTBaseResult == AGTBase.MonitorResult.Complete) { return AGTBase.MonitorResult.Complete; }
			if (t_AGTBaseResult == AGTBase.MonitorResult.SaveException)
			{
				m_NTServiceBase.BRGLogWriter.WriteLogErrorMessage(UCSResource, 8100, inMessage);
				return AGTBase.MonitorResult.SaveException;
			}
			if (t_AGTBaseResult == AGTBase.MonitorResult.Ignore)
			{
				m_NTServiceBase.BRGLogWriter.WriteLogErrorMessage(UCSResource, 8200, inMessage);
				return AGTBase.MonitorResult.Ignore;
			}
			// Any other result, including a Retry still left after all attempts, is logged as 8010
			// and reported as Retry.
			m_NTServiceBase.BRGLogWriter.WriteLogErrorMessage(UCSResource, 8010, inMessage);
			return AGTBase.MonitorResult.Retry;
		}

		/// <summary>監視情報を直接送るメソッドです</summary>
		/// <param name="inMNTBases">送りたい監視情報</param>
		internal AGTBase.MonitorResult WriteMonitor(MNTBase[] inMNTBases)
		{
			AGTBase.MonitorResult t_AGTBaseResult = doWriteMonitor(inMNTBases);
			if (t_AGTBaseResult == AGTBase.MonitorResult.Complete) { return AGTBase.MonitorResult.Complete; }
			if (t_AGTBaseResult == AGTBase.MonitorResult.SaveException)
			{
				m_NTServiceBase.BRGLogWriter.WriteLogErrorMessage(UCSResource, 8100, doGetMessage(inMNTBases));
				return AGTBase.MonitorResult.SaveException;
			}
			if (t_AGTBaseResult == AGTBase.MonitorResult.Ignore)
			{
				m_NTServiceBase.BRGLogWriter.WriteLogErrorMessage(UCSResource, 8200, doGetMessage(inMNTBases));
				return AGTBase.MonitorResult.Ignore;
			}
			m_NTServiceBase.BRGLogWriter.WriteLogErrorMessage(UCSResource, 8010, doGetMessage(inMNTBases));
			return AGTBase.MonitorResult.Retry;
		}

		/// <summary>ログメッセージを取得します</summary>
		/// <param name="inMNTBases">監視情報</param>
		/// <returns>ログメッセージ文字列</returns>
		private string doGetMessage(MNTBase[] inMNTBases)
		{
			// For example, 1234 records give "Include Record Count:1,234".
			return "Include Record Count:" + inMNTBases.Length.ToString("#,##0");
		}

		/// <summary>API書込み（リトライ付き）</summary>
		/// <param name="inMNTBases">監視情報</param>
		/// <returns>結果</returns>
		private AGTBase.MonitorResult doWriteMonitor(MNTBase[] inMNTBases)
		{
			// Each record is committed once, before the first attempt, and not again on retries.
			foreach (MNTBase t_MNTBase in inMNTBases) { t_MNTBase.CommitData(); }
			AGTBase.MonitorResult t_Result = doWriteMonitor_Sub(inMNTBases);
			// Extra attempts are made only while the result is Retry. With a maximum of 3, a send
			// that keeps failing makes 4 attempts with 3 waits between them; with 0 or less,
			// exactly one attempt is made.
			for (int i = 0; i < INIAgentENV_WebService.MonitorDirectRetryMaximumCount; i++)
			{
				if (t_Result != AGTBase.MonitorResult.Retry) { return t_Result; }
				m_NTServiceBase.BRGLogWriter.WriteLogWarningMessage(UCSResource, 8000);
				System.Threading.Thread.Sleep(INIAgentENV_WebService.MonitorDirectRetryWaitMilliSeconds);
				t_Result = doWriteMonitor_Sub(inMNTBases);
			}
			return t_Result;
		}

		/// <summary>API書き込み</summary>
		/// <param name="inMNTBases">監視情報</param>
		/// <returns>結果</returns>
		private AGTBase.MonitorResult doWriteMonitor_Sub(MNTBase[] inMNTBases)
		{
			try
			{
				return m_AGTBase.Monitor(inMNTBases);
			}
			catch (Exception ex)
			{
				// An exception from the agent is logged as critical and treated as Retry, so it
				// goes through the retry loop instead of reaching the caller.
				m_NTServiceBase.BRGLogWriter.WriteLogCriticalMessage(UCSResource, 9999, UserException.GetExceptionMessage(ex));
				return AGTBase.MonitorResult.Retry;
			}
		}

	}
}
