/*
 * Abstract base for agents that process monitor data. A caller calls Initialize with an owner code
 * and a log writer, and the subclass calls SetMessageResource before any Write method runs,
 * because every Write method reads the writer, the submodule name and the resources those two
 * calls store. Subclasses implement both Monitor overloads and report each outcome as a
 * MonitorResult. StopRequest raises a flag that subclass code can poll through StateOfStopDemand.
 */
using System;
using System.Threading;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Agent
{
	public abstract class AGTBase
	{
        #region データメンバー宣言
        /// <summary>
        /// Starts false and is only ever set to true, by StopRequest; nothing in this class clears
        /// it, so an instance stays in the stop-requested state once asked.
        /// </summary>
        private Boolean m_StateOfStopDemand;
        private String m_OwnerCD;

        private BRGLogWriter m_BRGLogWriter;
        private String m_SubModuleName;
        private UCSResource m_SubModuleResource;
        /// <summary>
        /// Used only by WriteExceptionMessage, so exception text is looked up in the agent-wide
        /// message table instead of the submodule's.
        /// </summary>
        private UCSResource m_UCSAgentResource;
        #endregion

        #region コンストラクタ
        public AGTBase()
        {
        }
        #endregion

        #region 初期化
        /// <summary>
        /// Virtual so subclasses can add setup; an override that skips this base call leaves the
        /// writer null, and every Write method then throws NullReferenceException.
        /// </summary>
        public virtual void Initialize(String inOwnerCD, BRGLogWriter inBRGLogWriter )
        {
            m_OwnerCD = inOwnerCD;
            m_BRGLogWriter = inBRGLogWriter;
        }
        #endregion

        #region リソースの設定(サブモジュールのリソースの設定)
        /// <summary>
        /// リソースの設定(サブモジュールのリソースの設定)
        /// </summary>
        /// <param name="inSubModule"></param>
        /// <param name="inUCSResource"></param>
        protected void SetMessageResource( String inSubModule, UCSResource inUCSResource )
        {
            // These three fields feed every log call, so this must run before the first Write
            // call, or null values go to the writer.
            m_SubModuleName = inSubModule;
            m_SubModuleResource = inUCSResource;
            m_UCSAgentResource = new UCSResource("UCSAgent");
        }
        #endregion

        #region データ取り出しプロパティー
        /// <summary>
        /// 処理停止要求状態の取得
        /// </summary>
        public Boolean StateOfStopDemand
        {
            get { return m_StateOfStopDemand; }
        }
        /// <summary>
        /// オーナーCDの取得
        /// </summary>
        public String OwnerCD
        {
            get { return m_OwnerCD; }
        }
        /// <summary>
        /// BRGLogWriterの取り出し
        /// </summary>
        public BRGLogWriter BRGLogWriter
        {
            get { return m_BRGLogWriter; }
        }
        #endregion

        #region 停止要求
        /// <summary>
        /// Only records the request; a running Monitor call is not interrupted and has to check
        /// StateOfStopDemand itself to stop early.
        /// </summary>
        public  void StopRequest()
        {
            m_StateOfStopDemand = true;
        }
        #endregion

        #region 監視
        /// <summary>
        /// Because each alias shares its value with an original name, a switch over this enum
        /// cannot list both names of one pair as separate cases.
        /// </summary>
        public enum MonitorResult
        {
            Complete		= 10,
            Retry			= 20,
            SaveException	= 30,
            Ignore			= 40,
            // QueueWorker reads the results under these names: the same values as above.
            Success					= Complete,
            IllegalMonitorFile		= SaveException,
            NotParsableMonitorFile	= Ignore
        }

        public abstract AGTBase.MonitorResult Monitor( MNTBase[] inMNTBases );
        public abstract AGTBase.MonitorResult Monitor( String inFileName, MNTBase[] inMNTBases );
        #endregion

        #region Finally
        /// <summary>
        /// Finally
        /// </summary>
        public virtual void Finally()
        {
        }
        #endregion

        #region UCSMessage現在形式
        #region Information
        public void WriteInformationMessage( int inMessageCD, params String[] inMessageValues )
        {
            m_BRGLogWriter.WriteLogInformationMessage( m_SubModuleName, m_OwnerCD, m_SubModuleResource, inMessageCD, inMessageValues );
        }
        #endregion

        #region Warning
        public void WriteWarningMessage( int inMessageCD, params String[] inMessageValues )
        {
            m_BRGLogWriter.WriteLogWarningMessage( m_SubModuleName, m_OwnerCD, m_SubModuleResource, inMessageCD, inMessageValues );
        }
        #endregion

        #region Error
        public void WriteErrorMessage( int inMessageCD, params String[] inMessageValues )
        {
            m_BRGLogWriter.WriteLogErrorMessage( m_SubModuleName, m_OwnerCD, m_SubModuleResource, inMessageCD, inMessageValues );
        }
        #endregion
        #endregion

        #region UCSMessage発生済み形式
        /// <summary>
        /// Logs any exception at error level under message code 65000 from the agent-wide resource;
        /// the text built by UserException.GetExceptionMessage is the message value.
        /// </summary>
        public void WriteExceptionMessage( Exception inException )
        {
            m_BRGLogWriter.WriteLogErrorMessage(m_SubModuleName, m_OwnerCD, m_UCSAgentResource, 65000, UserException.GetExceptionMessage(inException));
        }
        #endregion
    }
}
