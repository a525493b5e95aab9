using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common.Resource;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Base of every form of the desktop programs: message boxes by message CD from the program's
    /// resource, logged to the BRG log, and the wait cursor.
    /// </summary>
    public class FormBase : Form
    {
        /// <summary>
        /// Resource name of the messages common to the programs.
        /// </summary>
        private const string c_BRGConsole = "BRGConsole";

        /// <summary>
        /// Message CD of an exception in BRGConsole.
        /// </summary>
        private const int c_ExceptionMessageCD = 65001;

        private BRGLogWriter m_BRGLogWriter;

        /// <summary>
        /// For sub-forms and the designer: messages use the program's first log writer.
        /// </summary>
        public FormBase()
        {
        }

        public FormBase(string inSystemCD, ResourceBase inResource)
        {
            m_BRGLogWriter = new BRGLogWriter(inSystemCD, inResource);
        }

        public BRGLogWriter BRGLogWriter
        {
            get { return m_BRGLogWriter ?? BRGLogWriter.FirstBRGLogWriter; }
        }

        public ResourceBase MyResource
        {
            get { return BRGLogWriter.Resource; }
        }

        /// <summary>
        /// Runs this form as the program's main window.
        /// </summary>
        /// <param name="inCatchThreadException">exceptions of the UI thread are shown by ExceptionMessage</param>
        public void ApplicationRun(bool inCatchThreadException)
        {
            if (inCatchThreadException) Application.ThreadException += (sender, e) => ExceptionMessage(e.Exception);
            Application.Run(this);
        }

        public void SetCursorWait()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void SetCursorNormal()
        {
            Cursor.Current = Cursors.Default;
        }

        public void ErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogErrorMessage(inMessageCD, inMessageValues);
            ResultMessage(MessageBoxButtons.OK, MessageBoxIcon.Error, inMessageCD, inMessageValues);
        }

        public void WarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogWarningMessage(inMessageCD, inMessageValues);
            ResultMessage(MessageBoxButtons.OK, MessageBoxIcon.Warning, inMessageCD, inMessageValues);
        }

        public void InformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            ResultMessage(MessageBoxButtons.OK, MessageBoxIcon.Information, inMessageCD, inMessageValues);
        }

        public DialogResult ResultMessage(MessageBoxButtons inButtons, MessageBoxIcon inIcon, int inMessageCD, params string[] inMessageValues)
        {
            SetCursorNormal();
            return MessageBox.Show(this, MyResource.GetMessage(inMessageCD, inMessageValues), this.Text, inButtons, inIcon);
        }

        public void ExceptionMessage(Exception inException)
        {
            SetCursorNormal();
            MessageBox.Show(this, doWriteExceptionMessage(BRGLogWriter, inException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows an exception that came before (or after) the program's form.
        /// </summary>
        public static void ExceptionMessage(string inSystemCD, ResourceBase inResource, Exception inException)
        {
            MessageBox.Show(doWriteExceptionMessage(new BRGLogWriter(inSystemCD, inResource), inException), inResource.ResourceName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Logs the exception (a failure to log is not shown) and returns its text.
        /// </summary>
        private static string doWriteExceptionMessage(BRGLogWriter inBRGLogWriter, Exception inException)
        {
            string l_Message = UserException.GetExceptionMessage(inException);
            try
            {
                inBRGLogWriter.WriteLogErrorMessage(new BRGResource(c_BRGConsole), c_ExceptionMessageCD, l_Message);
            }
            catch (Exception)
            {
            }
            return l_Message;
        }
    }
}
