/*
 * Gives web services a common base that holds the system's log writer, environment information and
 * resource, and passes debug, information, warning, error and critical log calls on to
 * BRGLogWriter. Most levels have one overload without and one with a sub-module and owner code.
 * Exception logging writes message code 1001 from the BRGWebForm resource, passing the computer
 * name and the exception text as the values.
 */
using System;
using System.Web.Services;
using lorrevia.com.Bridge.Common.Resource;

namespace lorrevia.com.Bridge.Common
{
    public class WebServiceBase : System.Web.Services.WebService
    {
        /// <summary>
        /// Built in the constructor from the same system code that the log writer receives.
        /// </summary>
        private BRGEnvironments m_BRGEnvironments;
        private ResourceBase m_MyResource;
        private BRGLogWriter m_BRGLogWriter;

        private const string c_ResourceName = "BRGWebForm";

        /// <summary>
        /// BRGPath
        /// </summary>
        public BRGEnvironments BRGEnvironments
        {
            get { return m_BRGEnvironments; }
        }

        /// <summary>
        /// 子SYSTEM側リソース情報
        /// </summary>
        public ResourceBase MyResource
        {
            get { return m_MyResource; }
        }

        /// <summary>
        /// システムログ
        /// </summary>
        public BRGLogWriter BRGLogWriter
        {
            get { return m_BRGLogWriter; }
        }

        /// <summary>
        /// SystemCD
        /// </summary>
        public string SystemCD
        {
            // SystemCD and ResourceName are read back from the log writer and the resource instead
            // of being stored here.
            get { return m_BRGLogWriter.SystemCD; }
        }

        /// <summary>
        /// リソース名
        /// </summary>
        public string ResourceName
        {
            get { return m_MyResource.ResourceName; }
        }

        /// <summary>
        /// 基本クラス初期化
        /// </summary>
        public WebServiceBase(string inSystemCD, ResourceBase inMyResource)
        {
            // The resource is stored first because the log writer below is constructed with it.
            m_MyResource = inMyResource;
            //システムログ
            m_BRGLogWriter = new BRGLogWriter(inSystemCD, m_MyResource);
            //環境情報
            m_BRGEnvironments = new BRGEnvironments(inSystemCD);
        }

        /// <summary>
        /// 開発情報ログ
        /// </summary>
        public void WriteDebugMessage(string inMessage)
        {
            m_BRGLogWriter.WriteLogDebugMessage(inMessage);
        }
        /// <summary>
        /// The overloads with a sub-module and owner code pass both on unchanged. The same holds
        /// for each level below.
        /// </summary>
        public void WriteDebugMessage(string inSubModule, string inOwnerCD, string inMessage)
        {
            m_BRGLogWriter.WriteLogDebugMessage(inSubModule, inOwnerCD, inMessage);
        }

        /// <summary>
        /// 情報ログ
        /// </summary>
        public void WriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogInformationMessage(inMessageCD, inMessageValues);
        }
        public void WriteInformationMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogInformationMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// 警告ログ
        /// </summary>
        public void WriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogWarningMessage(inMessageCD, inMessageValues);
        }
        public void WriteWarningMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogWarningMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// エラーログ
        /// </summary>
        public void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogErrorMessage(inMessageCD, inMessageValues);
        }
        public void WriteErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            m_BRGLogWriter.WriteLogErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// クリティカルログ（もしくは回復不能なエラー）
        /// </summary>
        public void WriteExceptionMessage(Exception inException)
        {
            // A new BRGResource is built on every call, and all three exception overloads log
            // message code 1001.
            BRGResource l_BRGResource = new BRGResource(c_ResourceName);
            // The computer name and the text from UserException.GetExceptionMessage fill the
            // message values.
            m_BRGLogWriter.WriteLogCriticalMessage(l_BRGResource, 1001, BRGEnvironments.ComputerName, UserException.GetExceptionMessage(inException));
        }
        /// <summary>
        /// Unlike the three-argument overload, this one passes string.Empty as the sub-module.
        /// </summary>
        public void WriteExeptionMessage(string inOwnerCD, Exception inException)
        {
            BRGResource l_BRGResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogCriticalMessage(string.Empty, inOwnerCD, l_BRGResource, 1001, BRGEnvironments.ComputerName, UserException.GetExceptionMessage(inException));
        }
        public void WriteExeptionMessage(string inSubModule, string inOwnerCD, Exception inException)
        {
            BRGResource l_BRGResource = new BRGResource(c_ResourceName);
            m_BRGLogWriter.WriteLogCriticalMessage(inSubModule, inOwnerCD, l_BRGResource, 1001, BRGEnvironments.ComputerName, UserException.GetExceptionMessage(inException));
        }

    }
}
