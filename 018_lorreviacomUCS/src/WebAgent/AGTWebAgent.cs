/*
 * Sends monitor records to a web service in per-owner batches, with each batch capped at a size
 * limit. Both Monitor overloads call doMonitor, and any exception becomes a logged error and a
 * Retry result. doMonitor shrinks each record and packs it into MonitorStack batches through
 * SetMNTBase, in input order. It then hands the batches to CallWebProxy, using the shared static
 * proxy when EnableDirectMode is true and otherwise a new proxy that is disposed after the call.
 * CallWebProxy sends one batch per request and stops at the first batch that does not complete,
 * mapping the proxy result to a MonitorResult.
 */
using System;
using System.Collections.Generic;
//
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Agent;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.WebGate;
//
namespace lorrevia.com.UCS.WebAgent
{
    /// <summary>
    /// Web Agent クラスです。
    /// </summary>
    public class AGTWebAgent : AGTBase
    {
        /// <summary>
        /// エージェント識別名を表す定数です。Web Agent
        /// </summary>
        public const string c_MyApplicationCD = "UCSAgentWeb";
        /// <summary>
        /// エージェント名を表す定数です。Web Agent
        /// </summary>
        public const string c_MyApplicationName = "Web Agent";
        /// <summary>
        /// ダイレクトモード用のWebProxyを格納します。
        /// </summary>
        private static UCSWebProxy s_UCSWebProxy;
        /// <summary>
        /// WebProxyを取得します。
        /// </summary>
        private static UCSWebProxy UCSWebProxy4Direct
        {
            get
            {
                // The proxy is created on first use and then reused by every later direct-mode
                // call; only the per-call proxy in doMonitor is disposed by this class.
                if (AGTWebAgent.s_UCSWebProxy == null)
                {
                    AGTWebAgent.s_UCSWebProxy = new UCSWebProxy();
                }
                return AGTWebAgent.s_UCSWebProxy;
            }
        }   //  UCSWebProxy4Direct
        /// <summary>
        /// Web Serviceの直接接続モードを設定・取得します。 true:ダイレクトモード前提
        /// </summary>
        public bool EnableDirectMode
        {
            get;
            set;
        }   //  EnableDirectMode

        //
        /// <summary>
        /// 通常のコンストラクタです。
        /// </summary>
        public AGTWebAgent()
        {
            // With direct mode off, each doMonitor call creates its own UCSWebProxy and disposes
            // it when the call ends.
            this.EnableDirectMode = false;
        }   //  AGTWebAgent()
        /// <summary>
        /// 初期化処理です。
        /// </summary>
        /// <param name="inOwnerCD">所有者名を指定します。</param>
        /// <param name="inBRGLogWriter">ログ出力オブジェクトを指定します。</param>
        public override void Initialize(string inOwnerCD, BRGLogWriter inBRGLogWriter)
        {
            // The base initialization runs first, and the agent's own message resource is
            // registered after it.
            base.Initialize(inOwnerCD, inBRGLogWriter);
            SetMessageResource("UCSWebAgent", new UCSResource("UCSWebAgent"));
        }   //  Initialize(string, BRGLogWriter)

        /// <summary>
        /// [Public]監視処理用のメソッド
        /// </summary>
        /// <param name="inMNTBases">対象となる監視データを複数指定します。</param>
        /// <returns>処理方法の指示を返却値とします。</returns>
        public override MonitorResult Monitor(MNTBase[] inMNTBases)
        {
            try
            {
                return doMonitor(inMNTBases);
            }
            catch (Exception ex)
            {
                // Code 2000 marks a failure in this overload; the file-name overload logs 2100
                // instead.
                this.WriteErrorMessage(2000, UserException.GetExceptionMessage(ex));
                // Every exception maps to Retry, including the UserException MonitorStack throws
                // when a single record exceeds the size limit, so the caller keeps the data rather
                // than dropping it.
                return MonitorResult.Retry;
            }
        }   //  Monitor(MNTBase[])
        /// <summary>
        /// 監視処理です。
        /// </summary>
        /// <param name="inFileName">エラーメッセージに表示するファイル名を指定します。</param>
        /// <param name="inMNTBases">対象となる監視データを複数指定します。</param>
        /// <returns>処理方法の指示を返却値とします。</returns>
        public override MonitorResult Monitor(string inFileName, MNTBase[] inMNTBases)
        {
            try
            {
                // inFileName is not passed on; only the error code logged below differs from the
                // other overload.
                return this.doMonitor(inMNTBases);
            }
            catch (Exception ex)
            {
                this.WriteErrorMessage(2100, UserException.GetExceptionMessage(ex));
                return MonitorResult.Retry;
            }
        }   //  Monitor(string, MNTBase[])
        /// <summary>
        /// 監視処理です。
        /// </summary>
        /// <param name="inMNTBases">対象となる監視データを複数指定します。</param>
        /// <returns>処理方法の指示を返却値とします。</returns>
        private MonitorResult doMonitor(MNTBase[] inMNTBases)
        {
            // Holds the batches to send; a record may join any earlier batch for the same owner,
            // so the send order can differ from the input order.
            List<MonitorStack> vMonitorStackList = new List<MonitorStack>();
            //
            foreach (MNTBase vMNTBase in inMNTBases)
            {
                // Each record is either appended to an existing batch or starts a new one; see
                // SetMNTBase.
                this.SetMNTBase(vMonitorStackList, vMNTBase);
            }   //  next vMNTBase
            //
            if (this.EnableDirectMode == true)
            {
                // The static proxy is shared across calls and is not disposed here.
                return this.CallWebProxy(vMonitorStackList, AGTWebAgent.UCSWebProxy4Direct);
            }
            else
            {
                // The using block disposes the proxy even when CallWebProxy throws.
                using (UCSWebProxy vUCSWebProxy = new UCSWebProxy())
                {
                    return this.CallWebProxy(vMonitorStackList, vUCSWebProxy);
                }   //  using
            }   //  if
        }   //  doMonitor(MNTBase[])
        /// <summary>
        /// 監視データを格納します。
        /// </summary>
        /// <param name="inMonitorStackList">送信用リストを指定します。</param>
        /// <param name="inMNTBase">対象の監視データを指定します。</param>
        private void SetMNTBase(List<MonitorStack> inMonitorStackList, MNTBase inMNTBase)
        {
            // Shrinking happens before MonitorStack reads EncodeString, so the size limit is
            // checked against the shrunk encoding.
            inMNTBase.ShrinkData();
            //
            foreach (MonitorStack vMonitorStack in inMonitorStackList)
            {
                // The first batch that accepts the record wins, and AddMonitorRecord rejects a
                // record for another owner or a full batch. For example, owners A, B, A with room
                // to spare give two batches: A holding the 1st and 3rd records, and B holding the
                // 2nd.
                if (vMonitorStack.AddMonitorRecord(inMNTBase) == true) return;
            }
            //
            MonitorStack vMonitorStack2 = new MonitorStack(inMNTBase.OwnerID, inMNTBase);
            // A new batch goes to the end of the list; its constructor throws when this one record
            // alone is over the byte limit, which ends the whole call.
            inMonitorStackList.Add(vMonitorStack2);
        }   //  SetMNTBase(List<MonitorStack>, MNTBase)
        /// <summary>
        /// WebProxyへリクエストを送信します。
        /// </summary>
        /// <param name="inMonitorStackList">送信用リストを指定します。</param>
        /// <param name="inUCSWebProxy">UCSWebProxyオブジェクトを指定します。</param>
        /// <returns>処理方法の指示を返却値とします。</returns>
        private MonitorResult CallWebProxy(List<MonitorStack> inMonitorStackList, UCSWebProxy inUCSWebProxy)
        {
            //  所有者別で監視データペイロードを送信する。
            foreach (MonitorStack vMonitorStack in inMonitorStackList)
            {
                // Sends one request per batch; MonitorRecords returns a fresh array of that
                // batch's encoded records.
                WriteMonitor2Result vResult = inUCSWebProxy.WriteMonitor2(vMonitorStack.OwnerID, vMonitorStack.MonitorRecords);
                if (vResult != WriteMonitor2Result.Complete)
                {
                    //  例外が発生していれば、結果メッセージをログに追加する。
                    if (inUCSWebProxy.LastException != null)
                    {
                        // The proxy's result message is logged only when the proxy recorded an
                        // exception; other non-complete results log only the code below.
                        this.WriteWarningMessage(1000, inUCSWebProxy.ResultMessage);
                    }
                    //  送信が失敗した。
                    if (vResult == WriteMonitor2Result.Retry)
                    {
                        //  再送が必要。
                        this.WriteWarningMessage(1100);
                        // Batches already sent in this call are not undone, but the whole call
                        // still reports Retry.
                        return MonitorResult.Retry;
                    }
                    else if (vResult == WriteMonitor2Result.SaveException)
                    {
                        //  監視データを災害対策フォルダに格納する必要がある。
                        this.WriteWarningMessage(1120);
                        // SaveException tells the caller to store the data separately instead of
                        // retrying.
                        return MonitorResult.SaveException;
                    }
                    else
                    {
                        //  監視データを破棄扱いとする。
                        this.WriteWarningMessage(1130);
                        // Any other non-complete result means the data is treated as discarded.
                        return MonitorResult.Ignore;
                    }
                }   //  if
            }   //  next vMonitorStack
            // Complete is reached only when every batch returned Complete, or when there were no
            // records and nothing was sent.
            return MonitorResult.Complete;
        }   //  CallWebProxy(List<MonitorStack>, UCSWebProxy)
    }   //  AGTWebAgent
}
