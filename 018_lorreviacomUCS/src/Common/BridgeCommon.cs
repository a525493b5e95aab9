/*
 * Extends the Bridge service base classes so that every error and exception written through their
 * logging overrides is also pushed straight to the monitoring API. Each override first lets the
 * base class log as usual, then turns the same message code and values, or the exception, into
 * text and passes it to WriteMonitorDirect. WriteMonitorDirect wraps a short-lived MonitorDirect
 * around the agent from GetRedirectAGTBase, sends, and disposes it. The send is synchronous, so a
 * logging call can block while MonitorDirect retries. The _NoWriteMonitorDirect methods log
 * through the base class only, and the queue-based class repeats the same forwarding.
 */
using System;
using System.Timers;
using System.Data.SqlClient;

using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Agent;
using lorrevia.com.UCS.WebAgent;

namespace lorrevia.com.UCS.Common
{
	/// <summary>NTServiceBaseを直アクセス対応にする</summary>
	public class NTServiceBase4UCSGrandService : lorrevia.com.Bridge.Common.NTServiceBase
	{
		/// <summary>コンストラクタです</summary>
		public NTServiceBase4UCSGrandService()
		{
		}

		/// <summary>サブクラスから初期化する場合のコンストラクタです（GrandServiceで使う場合はサブクラスから初期化される）</summary>
		/// <param name="inSystemCD">UCSSystemCD/BridgeSystemCD</param>
		/// <param name="inResourceBase">メッセージリソースのインスタンス</param>
		public NTServiceBase4UCSGrandService(string inSystemCD, Bridge.Common.ResourceBase inResourceBase) : base(inSystemCD, inResourceBase)
		{
			// Only this constructor turns event-log output off; the parameterless constructor
			// leaves the log writer's setting as it is.
			BRGLogWriter.UseWriteEventLog = false; //常時EventLogに出力しない
		}

		/// <summary>基本クラスへの追加処理</summary>
		/// <param name="inMessageCD">メッセージコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public override void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
		{
			// The base log is written before the monitor send, so the local record exists even if
			// the send then blocks in retries or fails.
			base.WriteErrorMessage(inMessageCD, inMessageValues);
			// Here the forwarded text is built from MyResource, while the sub-module overloads
			// below take it from the log writer's resource or from the resource passed in.
			WriteMonitorDirect(MyResource.GetMessage(inMessageCD, inMessageValues));
		}

		/// <summary>直接監視情報にメッセージを書込む</summary>
		/// <param name="inMessage">メッセージです</param>
		public AGTBase.MonitorResult WriteMonitorDirect(string inMessage)
		{
			// An empty OwnerCD means no monitoring owner is configured, so the call reports
			// Complete without creating a MonitorDirect or contacting any agent.
			if (INIAgentENV.OwnerCD.Length == 0) { return AGTBase.MonitorResult.Complete; } //使ってない場合用
			// Each call builds a new MonitorDirect, which initializes the agent with OwnerCD and
			// this service's log writer; leaving the using block disposes it, which calls the
			// agent's Finally.
			using (MonitorDirect t_MonitorDirect = new MonitorDirect(this, GetRedirectAGTBase()))
			{
				// The result is Complete, SaveException, Ignore or Retry as mapped by
				// MonitorDirect.WriteMonitor; the logging overrides in this class discard it.
				return t_MonitorDirect.WriteMonitor(inMessage);
			}
		}

		/// <summary>直接出力のためのAGTBase(継承先で変更可能) NT系だと普通に傍受する。エラー外された無限ループになる</summary>
		/// <returns>AGT(WEB)をデフォルトで返します。</returns>
		protected virtual AGTBase GetRedirectAGTBase()
		{
			// The default is the one shared AGTWebAgent in direct mode; an override can return
			// another agent, which each MonitorDirect then initializes and finalizes in turn.
			return MonitorDirect.ATGWebAgent;
		}

		/// <summary>直接監視情報にメッセージを書込む</summary>
		/// <param name="inMNTBases">直接送りたい監視情報</param>
		public AGTBase.MonitorResult WriteMonitorDirect(MNTBase[] inMNTBases)
		{
			// Same owner check as the string overload; the records are passed on as given, without
			// wrapping them in an error message.
			if (INIAgentENV.OwnerCD.Length == 0) { return AGTBase.MonitorResult.Complete; } //使ってない場合用
			using (MonitorDirect t_MonitorDirect = new MonitorDirect(this, GetRedirectAGTBase()))
			{
				return t_MonitorDirect.WriteMonitor(inMNTBases);
			}
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inMessageCD">記録するメッセージを表すコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public override void WriteErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
		{
			// The text is resolved through BRGLogWriter.Resource, not MyResource as in the
			// two-argument overload.
			base.WriteErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
			WriteMonitorDirect(BRGLogWriter.Resource.GetMessage(inMessageCD, inMessageValues));
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inResource">リソースベースインスタンスです</param>
		/// <param name="inMessageCD">記録するメッセージを表すコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public override void WriteErrorMessage(string inSubModule, string inOwnerCD, Bridge.Common.ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
		{
			base.WriteErrorMessage(inSubModule, inOwnerCD, inResource, inMessageCD, inMessageValues);
			// The caller-supplied resource resolves the forwarded text from the same code and
			// values given to the base call.
			WriteMonitorDirect(inResource.GetMessage(inMessageCD, inMessageValues));
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inException">例外オブジェクトです</param>
		public override void WriteExceptionMessage(Exception inException)
		{
			base.WriteExceptionMessage(inException);
			// The exception is turned into text by GetExceptionMessage and forwarded as a single
			// error message.
			WriteMonitorDirect(GetExceptionMessage(inException));
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inException">例外オブジェクトです</param>
		public override void WriteExceptionMessage(string inSubModule, string inOwnerCD, Exception inException)
		{
			base.WriteExceptionMessage(inSubModule, inOwnerCD, inException);
			// Sub-module and owner code go to the base log only; the forwarded text carries just
			// the exception message.
			WriteMonitorDirect(GetExceptionMessage(inException));
		}

		/// <summary>一部でヒネモス転送をしたくない時用</summary>
		/// <param name="inMessageCD">メッセージコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public void WriteErrorMessage_NoWriteMonitorDirect(int inMessageCD, params string[] inMessageValues)
		{
			// Calls the base implementation directly, bypassing this class's override, so nothing
			// is sent to the monitoring API.
			base.WriteErrorMessage(inMessageCD, inMessageValues);
		}

		/// <summary>一部でヒネモス転送をしたくない時用</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inMessageCD">記録するメッセージを表すコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public void WriteErrorMessage_NoWriteMonitorDirect(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
		{
			base.WriteErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
		}

		/// <summary>一部でヒネモス転送をしたくない時用</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inResource">リソースベースインスタンスです</param>
		/// <param name="inMessageCD">記録するメッセージを表すコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public void WriteErrorMessage_NoWriteMonitorDirect(string inSubModule, string inOwnerCD, Bridge.Common.ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
		{
			base.WriteErrorMessage(inSubModule, inOwnerCD, inResource, inMessageCD, inMessageValues);
		}

		/// <summary>一部でヒネモス転送をしたくない時用</summary>
		/// <param name="inException">例外オブジェクトです</param>
		public void WriteExceptionMessage_NoWriteMonitorDirect(Exception inException)
		{
			// Same bypass for exceptions: only the base class logs it.
			base.WriteExceptionMessage(inException);
		}

		/// <summary>一部でヒネモス転送をしたくない時用</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inException">例外オブジェクトです</param>
		public void WriteExceptionMessage_NoWriteMonitorDirect(string inSubModule, string inOwnerCD, Exception inException)
		{
			base.WriteExceptionMessage(inSubModule, inOwnerCD, inException);
		}
	}

	/// <summary>NTServiceQueueBaseを直アクセス対応にする</summary>
	public class NTServiceQueueBase4UCSGrandService : lorrevia.com.Bridge.Common.NTServiceQueueBase
	{
		/// <summary>初期化しない場合のデフォルトのコンストラクタです</summary>
		public NTServiceQueueBase4UCSGrandService()
		{
		}

		/// <summary>サブクラスから初期化する場合のコンストラクタです（GrandServiceで使う場合はサブクラスから初期化される）</summary>
		/// <param name="inSystemCD">UCSSystemCD/BridgeSystemCD</param>
		/// <param name="inResourceBase">メッセージリソースのインスタンス</param>
		public NTServiceQueueBase4UCSGrandService(string inSystemCD, Bridge.Common.ResourceBase inResourceBase) : base(inSystemCD, inResourceBase)
		{
			// As in the other class, event-log output is turned off only when the service is built
			// with a system code and a resource.
			BRGLogWriter.UseWriteEventLog = false; //常時EventLogに出力しない
		}

		/// <summary>基本クラスへの追加処理</summary>
		/// <param name="inMessageCD">メッセージコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public override void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
		{
			base.WriteErrorMessage(inMessageCD, inMessageValues);
			// Same order as the other class: base log first, then the text from MyResource is
			// forwarded.
			WriteMonitorDirect(MyResource.GetMessage(inMessageCD, inMessageValues));
		}

		/// <summary>直接出力のためのAGTBase(継承先で変更可能) NT系だと普通に傍受する。エラー外された無限ループになる</summary>
		/// <returns>AGT(WEB)をデフォルトで返します。</returns>
		protected virtual AGTBase GetRedirectAGTBase()
		{
			// Returns the same static agent as NTServiceBase4UCSGrandService, so both service
			// kinds share one AGTWebAgent instance.
			return MonitorDirect.ATGWebAgent;
		}

		/// <summary>直接監視情報にメッセージを書込む</summary>
		/// <param name="inMessage">メッセージです</param>
		public AGTBase.MonitorResult WriteMonitorDirect(string inMessage)
		{
			// With no owner code configured, nothing is sent and Complete is returned.
			if (INIAgentENV.OwnerCD.Length == 0) { return AGTBase.MonitorResult.Complete; } //使ってない場合用
			using (MonitorDirect t_MonitorDirect = new MonitorDirect(this, GetRedirectAGTBase()))
			{
				return t_MonitorDirect.WriteMonitor(inMessage);
			}
		}

		/// <summary>直接監視情報にメッセージを書込む</summary>
		/// <param name="inMNTBases">直接送りたい監視情報</param>
		public AGTBase.MonitorResult WriteMonitorDirect(MNTBase[] inMNTBases)
		{
			if (INIAgentENV.OwnerCD.Length == 0) { return AGTBase.MonitorResult.Complete; } //使ってない場合用
			using (MonitorDirect t_MonitorDirect = new MonitorDirect(this, GetRedirectAGTBase()))
			{
				return t_MonitorDirect.WriteMonitor(inMNTBases);
			}
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inMessageCD">記録するメッセージを表すコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public override void WriteErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
		{
			base.WriteErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
			// Text comes from BRGLogWriter.Resource, matching the corresponding overload in the
			// other class.
			WriteMonitorDirect(BRGLogWriter.Resource.GetMessage(inMessageCD, inMessageValues));
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inResource">リソースベースインスタンスです</param>
		/// <param name="inMessageCD">記録するメッセージを表すコードです</param>
		/// <param name="inMessageValues">ログメッセージに埋め込む文字列です</param>
		public override void WriteErrorMessage(string inSubModule, string inOwnerCD, Bridge.Common.ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
		{
			base.WriteErrorMessage(inSubModule, inOwnerCD, inResource, inMessageCD, inMessageValues);
			WriteMonitorDirect(inResource.GetMessage(inMessageCD, inMessageValues));
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inException">例外オブジェクトです</param>
		public override void WriteExceptionMessage(Exception inException)
		{
			base.WriteExceptionMessage(inException);
			// The exception text is forwarded after the base class has logged it.
			WriteMonitorDirect(GetExceptionMessage(inException));
		}

		/// <summary>Hinemos中継対応したエラーログ出力です</summary>
		/// <param name="inSubModule">モジュール名です</param>
		/// <param name="inOwnerCD">オーナーコードです</param>
		/// <param name="inException">例外オブジェクトです</param>
		public override void WriteExceptionMessage(string inSubModule, string inOwnerCD, Exception inException)
		{
			base.WriteExceptionMessage(inSubModule, inOwnerCD, inException);
			WriteMonitorDirect(GetExceptionMessage(inException));
		}
	}
}
