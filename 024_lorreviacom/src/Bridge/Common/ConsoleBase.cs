using System;
using lorrevia.com.Bridge.Common.Resource;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Base of the console programs: messages from the program's resource go to the BRG log, and
    /// to the console when the program asks for it. Errors and warnings are written to the error
    /// output, so standard output keeps only what the program prints itself.
    /// </summary>
    public abstract class ConsoleBase
    {
        /// <summary>
        /// Resource name of the messages common to console programs.
        /// </summary>
        private const string c_BRGConsole = "BRGConsole";

        /// <summary>
        /// Message CD of an exception in BRGConsole.
        /// </summary>
        private const int c_ExceptionMessageCD = 65001;

        private readonly bool m_WriteConsoleInformation;
        private readonly bool m_WriteConsoleWarning;

        public ConsoleBase(string inSystemCD, ResourceBase inResource, bool inWriteEventLog)
            : this(inSystemCD, inResource, inWriteEventLog, false, false)
        {
        }

        /// <param name="inWriteConsoleInformation">information messages are shown on the console too</param>
        /// <param name="inWriteConsoleWarning">warning, error and exception messages are shown on the console too
        /// (the 3-argument form leaves them to the program: the send commands print them themselves, and
        /// GetAgentInfo's error output must hold only its error JSON)</param>
        public ConsoleBase(string inSystemCD, ResourceBase inResource, bool inWriteEventLog, bool inWriteConsoleInformation, bool inWriteConsoleWarning)
        {
            SystemCD = inSystemCD;
            MyResource = inResource;
            BRGLogWriter = new BRGLogWriter(inSystemCD, inResource);
            BRGLogWriter.UseWriteEventLog = inWriteEventLog;
            m_WriteConsoleInformation = inWriteConsoleInformation;
            m_WriteConsoleWarning = inWriteConsoleWarning;
        }

        public string SystemCD { get; private set; }

        public ResourceBase MyResource { get; private set; }

        public BRGLogWriter BRGLogWriter { get; private set; }

        /// <summary>
        /// The work of the program.
        /// </summary>
        public abstract void Run();

        /// <summary>
        /// Runs the program, recording its start and end in the BRG log. Exceptions go on to the caller.
        /// </summary>
        public void Run_Control()
        {
            BRGLogWriter.WriteLogDebugMessage("Start " + BRGLogWriter.ModuleName);
            try
            {
                Run();
            }
            finally
            {
                BRGLogWriter.WriteLogDebugMessage("End " + BRGLogWriter.ModuleName + " ExitCode=" + Environment.ExitCode.ToString());
            }
        }

        public void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            if (m_WriteConsoleWarning) ConsoleCommon.WriteLine_Error(MyResource.GetMessage(inMessageCD, inMessageValues), ConsoleColor.Red);
            BRGLogWriter.WriteLogErrorMessage(inMessageCD, inMessageValues);
        }

        public void WriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            if (m_WriteConsoleWarning) ConsoleCommon.WriteLine_Error(MyResource.GetMessage(inMessageCD, inMessageValues), ConsoleColor.Yellow);
            BRGLogWriter.WriteLogWarningMessage(inMessageCD, inMessageValues);
        }

        public void WriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            if (m_WriteConsoleInformation) ConsoleCommon.WriteLine(MyResource.GetMessage(inMessageCD, inMessageValues), ConsoleColor.Cyan);
            BRGLogWriter.WriteLogInformationMessage(inMessageCD, inMessageValues);
        }

        public void WriteExceptionMessage(Exception inException)
        {
            doWriteExceptionMessage(BRGLogWriter, inException, m_WriteConsoleWarning);
        }

        /// <summary>
        /// Writes an exception that the program object could not handle (or that came before it existed).
        /// </summary>
        public static void WriteExceptionMessage(bool inWriteEventLog, string inSystemCD, ResourceBase inResource, Exception inException)
        {
            BRGLogWriter l_BRGLogWriter = new BRGLogWriter(inSystemCD, inResource);
            l_BRGLogWriter.UseWriteEventLog = inWriteEventLog;
            doWriteExceptionMessage(l_BRGLogWriter, inException, true);
        }

        private static void doWriteExceptionMessage(BRGLogWriter inBRGLogWriter, Exception inException, bool inWriteConsole)
        {
            string l_Message = UserException.GetExceptionMessage(inException);
            if (inWriteConsole) ConsoleCommon.WriteLine_Error(l_Message, ConsoleColor.Red);
            inBRGLogWriter.WriteLogErrorMessage(new BRGResource(c_BRGConsole), c_ExceptionMessageCD, l_Message);
        }
    }
}
