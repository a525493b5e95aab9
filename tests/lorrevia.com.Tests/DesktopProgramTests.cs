/*
 * Drives two desktop programs' forms inside the test process and checks the message boxes they
 * show, the files they write and the settings they save. FormDriver.Run runs a test body on its
 * own STA thread with a 50 ms WinForms timer. On each tick the timer records the text of any
 * visible message box in Messages and closes the box with an answer, and it passes other modal
 * forms to OnDialog. Messages is read only after Run returns, once that thread has been joined.
 * Show, Find and Call let the body open a form, reach its named controls and invoke its private
 * handlers. Start and WaitForLogRecord run a built program as a separate mono process and poll its
 * log folder for the first record.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using Microsoft.Win32;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The desktop programs' forms, driven in-process (the tests run under Xvfb): buttons are
    /// clicked, menu handlers called, and every message box is answered and recorded by FormDriver.
    /// </summary>
    public class DesktopProgramTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this setup runs before every test in the
        /// class.
        /// </summary>
        public DesktopProgramTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void BRGFolderMove_MovesTheDataFolder_AndTheNextProgramUsesIt()
        {
            // Messages are loaded from the program's own assembly, so the expected texts below
            // match what its form shows.
            ResourceBase l_Resource = new BRGResource(typeof(BRGFolderMove.FormMain_Fix).Assembly);
            // Kept so the finally block can write the original root back.
            string l_OldRoot = BRGEnvironments.RootFolderPath;
            Directory.CreateDirectory(Path.Combine(l_OldRoot, "INIFile"));
            // A marker file under the old root; finding it under the new root shows that the data
            // was copied, not only that the setting changed.
            File.WriteAllText(Path.Combine(l_OldRoot, "INIFile", "move-marker.txt"), "x");
            // The new root is a folder that does not exist yet, inside a fresh folder.
            string l_NewRoot = Path.Combine(TestEnvironment.NewFolder("move"), "root");
            try
            {
                // The answer callback returns No only for the text of message 2030. Every other
                // box returns null, which makes the driver click the box's first button.
                FormDriver l_Driver = FormDriver.Run(inDriver =>
                {
                    using (BRGFolderMove.FormMain_Fix l_Form = new BRGFolderMove.FormMain_Fix(BRGEnvironments.BridgeSystemCD, l_Resource))
                    {
                        FormDriver.Show(l_Form);
                        // A blank path comes first, so the first OK click should be refused with
                        // message 1600, the first entry of the expected list.
                        FormDriver.Find(l_Form, "textBoxFolderPath").Text = " ";
                        ((Button)FormDriver.Find(l_Form, "buttonOK")).PerformClick();
                        // Each message box runs a modal loop on this thread, and the driver's
                        // timer answers it there, so PerformClick returns only after the whole
                        // question sequence is done.
                        FormDriver.Find(l_Form, "textBoxFolderPath").Text = l_NewRoot;
                        ((Button)FormDriver.Find(l_Form, "buttonOK")).PerformClick();
                        Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                    }
                }, inText => inText == l_Resource.GetMessage(2030) ? DialogResult.No : (DialogResult?)null);

                // Empty path, then: first-press warning, create?, copy?, switch?, delete old? (No).
                Assert.Equal(new[] { 1600, 1000, 2000, 2010, 2020, 2030 }.Select(inCD => l_Resource.GetMessage(inCD)), l_Driver.Messages);
                Assert.True(File.Exists(Path.Combine(l_NewRoot, "INIFile", "move-marker.txt")));
                // The old root survives because message 2030 was answered No.
                Assert.True(Directory.Exists(l_OldRoot));
                // The setting has changed in this process; the registry check below shows it was
                // also saved where a separate process can read it.
                Assert.Equal(l_NewRoot, BRGEnvironments.RootFolderPath);
                using (RegistryKey l_Key = Registry.LocalMachine.OpenSubKey(@"Software\Bridge\CommonValues"))
                {
                    Assert.Equal(l_NewRoot, l_Key.GetValue("RootFolderPath"));
                }

                // The next program reads the new root: BRGLogViewer, given a path that does not
                // exist, logs its message 1502 under the new root's Log folder.
                string l_LogFolder = Path.Combine(l_NewRoot, "Log", BRGEnvironments.BridgeSystemCD, "BRGLogViewer");
                // The path is quoted so that the argument stays one argument even if the folder
                // path has spaces.
                using (Process l_Process = FormDriver.Start("BRGLogViewer.exe", "\"" + Path.Combine(l_NewRoot, "no-such.BRGlog") + "\""))
                {
                    // Returns the first record found under the new root's log folder and kills the
                    // viewer process either way.
                    BRGLogRecord l_Record = FormDriver.WaitForLogRecord(l_LogFolder, l_Process);
                    Assert.Equal(1502, l_Record.MessageCD);
                    Assert.Equal(new BRGResource("BRGLogViewer").GetMessage(1502), l_Record.Message);
                }
            }
            finally
            {
                // Runs even when an assertion fails, so the moved root does not outlive this test.
                BRGEnvironments.SaveRootFolderPath(l_OldRoot);
            }
        }

        [Fact]
        public void BRGLogViewer_PagesFiltersShowsPropertiesAndExportsCSV()
        {
            // One page of early records, then, a second later, 3 late ones (Error, Warning, Error).
            // The page size (BRGLogSetting.ini, 2500 by default) is read once per process.
            int l_PageRecordCount = INIBRGLogSetting.INIInstance.PageRecordCount;
            // A unique module name gives this test a log folder of its own, so the Single() call
            // below finds exactly one file.
            string l_Module = "LogViewerTest" + Guid.NewGuid().ToString("N");
            // The folder-move program's resource is only a source of message texts for the
            // records; the viewer uses its own resource.
            ResourceBase l_LogResource = new BRGResource("BRGFolderMove");
            BRGLogWriter l_Writer = new BRGLogWriter(BRGEnvironments.BridgeSystemCD, l_LogResource, l_Module);
            for (int l_Index = 0; l_Index < l_PageRecordCount; l_Index++)
            {
                if (l_Index % 2 == 0) l_Writer.WriteLogErrorMessage(1620, "early " + l_Index);
                else l_Writer.WriteLogInformationMessage(2050);
            }
            // More than a second passes, so the time taken next falls after every early record
            // even when it is shown to the second. A From filter set to it then keeps only the
            // three late records.
            Thread.Sleep(1100);
            string l_FromText = UTCDateTime.NowDateTime.ToDisplayLocalDateTime();
            l_Writer.WriteLogErrorMessage(3000, "late 1");
            l_Writer.WriteLogWarningMessage(1000);
            l_Writer.WriteLogErrorMessage(3000, "late 2");
            // The single file that the writer created for this module.
            string l_LogPath = Directory.GetFiles(Path.Combine(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).LogFolderPath, l_Module)).Single();
            string l_CSVPath = Path.Combine(TestEnvironment.NewFolder("viewer"), "export.csv");

            ResourceBase l_Resource = new BRGResource(typeof(BRGLogViewer.LogViewerMainForm).Assembly);
            // No answer callback is given, so every box gets its first button.
            FormDriver l_Driver = FormDriver.Run(inDriver =>
            {
                using (BRGLogViewer.LogViewerMainForm l_Form = new BRGLogViewer.LogViewerMainForm(BRGEnvironments.BridgeSystemCD, l_Resource))
                {
                    FormDriver.Show(l_Form);
                    // Loads page 1, which holds exactly the early records.
                    FormDriver.Call(l_Form, "LoadBRGLogRecords", l_LogPath);
                    Assert.Equal(l_PageRecordCount, l_Form.listView1.Items.Count);

                    FormDriver.Call(l_Form, "menuNextPage_Click", null, EventArgs.Empty);
                    Assert.Equal(2, l_Form.BRGLogReader.CurrentPageNumber);
                    // Page 2 holds the late records. Take trims the expected list when the page
                    // size is below 3: with a page size of 2, page 2 shows Error, Warning.
                    Assert.Equal(new[] { "Error", "Warning", "Error" }.Take(l_PageRecordCount), l_Form.listView1.Items.Cast<ListViewItem>().Select(inItem => inItem.Text));

                    // Select Condition: type Error, from the time of the late records.
                    inDriver.OnDialog = inDialog =>
                    {
                        ((ComboBox)FormDriver.Find(inDialog, "comboLogType")).SelectedIndex = (int)BRGLogViewer.FormDef.LOG_TYPE.ERROR;
                        ((CheckBox)FormDriver.Find(inDialog, "checkFromTime")).Checked = true;
                        // The filter starts at the time taken after the pause, so only late
                        // records qualify.
                        FormDriver.Find(inDialog, "textFromTime").Text = l_FromText;
                        ((Button)FormDriver.Find(inDialog, "buttonOK")).PerformClick();
                    };
                    // The handler opens the Select Condition dialog modally. The timer hands it to
                    // OnDialog, whose OK click closes it and lets this call return with the filter
                    // applied.
                    FormDriver.Call(l_Form, "menuSelectCondition_Click", null, EventArgs.Empty);
                    // The type filter drops the Warning, leaving two records that fit on one page,
                    // so the reader has reached the end.
                    Assert.True(l_Form.BRGLogReader.EOF);
                    Assert.Equal(new[] { "Error", "Error" }, l_Form.listView1.Items.Cast<ListViewItem>().Select(inItem => inItem.Text));

                    // The second of the two filtered rows is the record written with "late 2".
                    l_Form.listView1.Items[1].Selected = true;
                    FormDriver.Call(l_Form, "menuProperty_Click", null, EventArgs.Empty);
                    // The property form is owned by the main form; Single() also checks that
                    // exactly one was opened.
                    BRGLogViewer.LogRecordPropertyViewForm l_Property = l_Form.OwnedForms.OfType<BRGLogViewer.LogRecordPropertyViewForm>().Single();
                    // The viewer shows the message text with its argument filled in, as GetMessage
                    // formats it.
                    Assert.Equal(l_LogResource.GetMessage(3000, "late 2"), FormDriver.Find(l_Property, "textMessage").Text);
                    Assert.Equal("3000", FormDriver.Find(l_Property, "textMessageCD").Text);

                    // Exports the filtered list: one header line and the two Error rows.
                    FormDriver.Call(l_Form, "doSaveCSV", l_CSVPath);
                }
            });

            // On show the viewer reads the test host's command line (1501: not one path); page 1 of
            // the whole file warns that more records exist.
            Assert.Equal(new[] { l_Resource.GetMessage(1501), l_Resource.GetMessage(1000) }, l_Driver.Messages.Take(2));
            // Blank lines are dropped before counting, so a trailing empty line does not change
            // the count of 3.
            string[] l_CSVLines = File.ReadAllLines(l_CSVPath).Where(inLine => inLine.Length != 0).ToArray();
            Assert.Equal(3, l_CSVLines.Length);
            // Strips a UTF-8 byte order mark, if the writer added one, before checking the header.
            Assert.StartsWith("Entry Type,Time,", l_CSVLines[0].TrimStart('\uFEFF'));
            Assert.Contains("late 1", l_CSVLines[1]);
            Assert.Contains("late 2", l_CSVLines[2]);
        }
    }

    /// <summary>
    /// Runs form code on an STA thread of its own. A timer on that thread answers every message box
    /// (recording its text) and hands other modal dialogs to OnDialog, so that nothing blocks.
    /// </summary>
    internal sealed class FormDriver
    {
        /// <summary>
        /// Gives the answer for a message box by its text; null means the first button.
        /// </summary>
        private readonly Func<string, DialogResult?> m_Answer;
        /// <summary>
        /// Forms already dealt with. A box that stays visible over several ticks is therefore
        /// recorded and answered once.
        /// </summary>
        private readonly HashSet<Form> m_Handled = new HashSet<Form>();

        /// <summary>
        /// Texts in the order the boxes appeared. It is filled on the driver thread and is safe to
        /// read once Run has returned.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Set by the test body to fill in and close a modal dialog; it runs on the driver thread
        /// during a tick.
        /// </summary>
        public Action<Form> OnDialog;

        private FormDriver(Func<string, DialogResult?> inAnswer)
        {
            m_Answer = inAnswer;
        }

        /// <summary>
        /// inAnswer may give the answer to a message (by its text); else the box's first button.
        /// </summary>
        public static FormDriver Run(Action<FormDriver> inBody, Func<string, DialogResult?> inAnswer = null)
        {
            // Without a callback every message box gets its first button.
            FormDriver l_Driver = new FormDriver(inAnswer ?? (inText => null));
            Exception l_Error = null;
            Thread l_Thread = new Thread(() =>
            {
                // The timer is created on the driver thread, so its ticks also run inside the
                // modal loops that message boxes and dialogs start on that thread. This is what
                // unblocks a waiting ShowDialog or MessageBox.Show.
                using (System.Windows.Forms.Timer l_Timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    l_Timer.Tick += (sender, e) => l_Driver.doTick();
                    l_Timer.Start();
                    try
                    {
                        inBody(l_Driver);
                    }
                    catch (Exception ex)
                    {
                        // Kept rather than left to escape, because an unhandled exception on a
                        // worker thread would end the whole test process instead of failing one
                        // test.
                        l_Error = ex;
                    }
                }
            });
            // WinForms needs a single-threaded apartment, and it has to be set before Start.
            l_Thread.SetApartmentState(ApartmentState.STA);
            l_Thread.Start();
            // A body stuck on an unanswered dialog fails the test after two minutes instead of
            // hanging it.
            Assert.True(l_Thread.Join(TimeSpan.FromMinutes(2)), "The form did not finish.");
            // Rethrows the body's failure on the test thread and keeps its original stack trace.
            if (l_Error != null) ExceptionDispatchInfo.Capture(l_Error).Throw();
            return l_Driver;
        }

        /// <summary>
        /// Called on every timer tick. Hidden forms are removed from the handled set first, so a
        /// form that is shown again counts as new.
        /// </summary>
        private void doTick()
        {
            // A dialog shown again (Mono's file dialogs keep one form per dialog object) is handled again.
            m_Handled.RemoveWhere(inForm => !inForm.Visible);
            // Works on a copy, because answering or filling a form can open or close forms while
            // the loop runs.
            foreach (Form l_Form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!l_Form.Visible || m_Handled.Contains(l_Form)) continue;
                // The message box form is recognized by its type name, and its text and buttons
                // are read from its private fields.
                if (l_Form.GetType().Name == "MessageBoxForm")
                {
                    // Marked before it is answered, so a tick that runs nested during the answer
                    // does not record the box twice.
                    m_Handled.Add(l_Form);
                    string l_Text = (string)GetField(l_Form, "msgbox_text");
                    Messages.Add(l_Text);
                    // Setting DialogResult on a modal form closes it, and the pending
                    // MessageBox.Show returns that value.
                    l_Form.DialogResult = m_Answer(l_Text) ?? doFirstButton((MessageBoxButtons)GetField(l_Form, "msgbox_buttons"));
                }
                else if (l_Form.Modal && OnDialog != null)
                {
                    // Marked before OnDialog runs, because OnDialog's clicks can start modal loops
                    // whose nested ticks would otherwise hand the same dialog over again.
                    m_Handled.Add(l_Form);
                    OnDialog(l_Form);
                }
            }
        }

        /// <summary>
        /// Maps a button set to its leftmost button. For example, YesNoCancel gives Yes and
        /// RetryCancel gives Retry; OK and OKCancel fall to the default, OK.
        /// </summary>
        private static DialogResult doFirstButton(MessageBoxButtons inButtons)
        {
            switch (inButtons)
            {
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel:
                    return DialogResult.Yes;
                case MessageBoxButtons.AbortRetryIgnore:
                    return DialogResult.Abort;
                case MessageBoxButtons.RetryCancel:
                    return DialogResult.Retry;
                default:
                    return DialogResult.OK;
            }
        }

        private static object GetField(object inObject, string inName)
        {
            return inObject.GetType().GetField(inName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inObject);
        }

        /// <summary>
        /// DoEvents handles the messages queued by Show, so the form's load-time handlers have run
        /// before the test touches its controls.
        /// </summary>
        public static void Show(Form inForm)
        {
            inForm.Show();
            Application.DoEvents();
        }

        public static Control Find(Control inParent, string inName)
        {
            // Searches all nested controls; Single() fails unless exactly one control has the
            // name.
            return inParent.Controls.Find(inName, true).Single();
        }

        /// <summary>
        /// Calls a private method (a handler or a step) of the form.
        /// </summary>
        public static void Call(object inForm, string inMethod, params object[] inArguments)
        {
            try
            {
                // Arguments are passed as given. For an event handler that means a null sender and
                // EventArgs.Empty.
                inForm.GetType().GetMethod(inMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inForm, inArguments);
            }
            catch (TargetInvocationException ex)
            {
                // Invoke wraps the method's exception in TargetInvocationException; the inner
                // exception is rethrown so the test sees the form's own failure.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// Starts a program of bin/ under mono with this test machine's environment.
        /// </summary>
        public static Process Start(string inExePath, string inArguments)
        {
            // The program runs as an argument to mono, with its path quoted. Without the shell,
            // the child process inherits this process's environment variables.
            return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(TestEnvironment.RepoFolder, "bin", inExePath) + "\" " + inArguments) { UseShellExecute = false });
        }

        /// <summary>
        /// Waits until a program has logged a record in a BRG log of the folder, then ends it.
        /// </summary>
        public static BRGLogRecord WaitForLogRecord(string inLogFolder, Process inProcess)
        {
            try
            {
                // 300 tries at 100 ms apart give about 30 seconds before the timeout.
                for (int l_Try = 0; l_Try < 300; l_Try++)
                {
                    if (Directory.Exists(inLogFolder))
                    {
                        foreach (string l_Path in Directory.GetFiles(inLogFolder))
                        {
                            try
                            {
                                BRGLogReader l_Reader = new BRGLogReader(l_Path);
                                // Reads only page 1; the first record of the first file that has
                                // one is returned.
                                l_Reader.ReadBRGLogFile(1);
                                if (l_Reader.BRGLogRecords.Length != 0) return l_Reader.BRGLogRecords[0];
                            }
                            catch (UserException)
                            {
                                // The program is still writing the file's header.
                            }
                        }
                    }
                    Thread.Sleep(100);
                }
                throw new TimeoutException("No log record in " + inLogFolder);
            }
            finally
            {
                // Runs whether a record was found or the wait timed out, so no program is left
                // running after the test.
                if (!inProcess.HasExited) inProcess.Kill();
            }
        }
    }
}
