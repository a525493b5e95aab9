/*
 * Base for classes that report numbered messages from the "LB4Common" resource through the first
 * registered BRGLogWriter. Each write tags the entry with a sub-module string built from the
 * subclass's MethodName, a caller-supplied thread name and the managed thread id. When no log
 * writer exists, information and warning messages are dropped. Error messages are printed to the
 * console instead.
 */
using System;
using System.Threading;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    public abstract class LB4WriteMessageBase : DisposeBase
    {
        #region エラー出力のため

        /// <summary>
        /// Supplies the first part of the sub-module tag, e.g. "Upload" in "Upload/Worker(12)".
        /// </summary>
        public abstract string MethodName { get; }

        #endregion エラー出力のため

        #region ログ出力のため

        public BRGLogWriter BRGLogWriter { get; protected set; }

        public LB4Resource LB4Resource_LB4Common { get; protected set; }

        public LB4WriteMessageBase()
        {
            // Loads the shared message resource and picks up whichever log writer was registered
            // first. If one exists, it is told to omit the sub-module from event-log entries.
            LB4Resource_LB4Common = new LB4Resource("LB4Common");
            BRGLogWriter = BRGLogWriter.FirstBRGLogWriter;

            if (BRGLogWriter == null) return;
            BRGLogWriter.OmitSubModuleInEventLog = true;
        }

        public void WriteInformationMessage(string inThreadName, int inMessageCD, params string[] inMessageValues)
        {
            // Without a log writer, the message is discarded.
            if (BRGLogWriter == null) return;
            BRGLogWriter.WriteLogInformationMessage(this.doGetMessageSubModule(inThreadName), null, LB4Resource_LB4Common, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// Writes a blank line, then the resolved message text in the given colour. It is used only
        /// as the error fallback when BRGLogWriter is null.
        /// </summary>
        private void doWriteConsole(ConsoleColor inConsoleColor, int inMessageCD, params string[] inMessageValues)
        {
            var aMessage = LB4Resource_LB4Common.GetMessage(inMessageCD, inMessageValues);

            Console.WriteLine();
            ConsoleCommon.WriteLine(aMessage, inConsoleColor);
        }

        public void WriteWarningMessage(string inThreadName, int inMessageCD, params string[] inMessageValues)
        {
            if (BRGLogWriter == null) return;
            BRGLogWriter.WriteLogWarningMessage(this.doGetMessageSubModule(inThreadName), null, LB4Resource_LB4Common, inMessageCD, inMessageValues);
        }

        public void WriteWarningExceptionMessage(string inThreadName, string inMessage, Exception inException)
        {
            // A UserException contributes its own Message. Any other exception is turned into text
            // by UserException.GetExceptionMessage. Both are logged under code 9998, with the
            // caller's text as the first value.
            if (inException is UserException)
            {
                if (BRGLogWriter == null) return;
                BRGLogWriter.WriteLogWarningMessage(this.doGetMessageSubModule(inThreadName), null, LB4Resource_LB4Common, 9998, inMessage, inException.Message);
            }
            else
            {
                if (BRGLogWriter == null) return;
                BRGLogWriter.WriteLogWarningMessage(this.doGetMessageSubModule(inThreadName), null, LB4Resource_LB4Common, 9998, inMessage, UserException.GetExceptionMessage(inException));
            }
        }

        public void WriteErrorMessage(string inThreadName, int inMessageCD, params string[] inMessageValues)
        {
            // Without a log writer, coded errors fall back to yellow console output.
            if (BRGLogWriter == null) doWriteConsole(ConsoleColor.Yellow, inMessageCD, inMessageValues);
            else BRGLogWriter.WriteLogErrorMessage(doGetMessageSubModule(inThreadName), null, LB4Resource_LB4Common, inMessageCD, inMessageValues);
        }

        public void WriteErrorExceptionMessage(string inThreadName, string inMessage, Exception inException)
        {
            // Follows the same split as the warning version, but uses code 9999 and falls back to
            // red console output when there is no log writer.
            if (inException is UserException)
            {
                if (BRGLogWriter == null) doWriteConsole(ConsoleColor.Red, 9999, inMessage, inException.Message);
                else BRGLogWriter.WriteLogErrorMessage(this.doGetMessageSubModule(inThreadName), null, LB4Resource_LB4Common, 9999, inMessage, inException.Message);
            }
            else
            {
                if (BRGLogWriter == null) doWriteConsole(ConsoleColor.Red, 9999, inMessage, UserException.GetExceptionMessage(inException));
                else BRGLogWriter.WriteLogErrorMessage(this.doGetMessageSubModule(inThreadName), null, LB4Resource_LB4Common, 9999, inMessage, UserException.GetExceptionMessage(inException));
            }
        }

        private string doGetMessageSubModule(string inThreadName)
        {
            // Produces "MethodName/threadName(id)". For example, MethodName "Upload" with thread
            // "Worker" on managed thread 12 gives "Upload/Worker(12)".
            var aThreadID = Thread.CurrentThread.ManagedThreadId;

            return string.Format("{0}/{1}({2})"
                , MethodName
                , inThreadName
                , aThreadID.ToString()
                );
        }

        #endregion ログ出力のため
    }
}
