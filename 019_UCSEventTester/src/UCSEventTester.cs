/*
 * Writes test entries to the Windows event log from settings kept in the per-user registry. Form1
 * reads the saved settings through UserRegistry, shows them for editing, checks them field by
 * field in CheckData and copies each valid field back into UserRegistry. It then opens Form2 as a
 * modal dialog. When shown, Form2 starts a worker thread that maps the entry-type index to a
 * WriteEntryTypeCode and hands the settings to EventLogWriter.doIT. The writer's callbacks poll a
 * cancel flag and marshal progress text and errors to the UI thread with Invoke. When the dialog
 * closes, Form1 reports how many entries were created, and Form1's closing handler saves the
 * settings back to the registry.
 */
using lorrevia.com.Bridge.Common;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using lorrevia.com.UCS.Test;

namespace UCSEventTester
{
    /// <summary>
    /// Main settings window; its base constructor receives the system code and a UCSResource built
    /// from this assembly.
    /// </summary>
    public class Form1 : FormBase
    {
        /// <summary>
        /// Built on first access of UserRegistry, which is when the registry values are read.
        /// </summary>
        private UserRegistry m_UserRegistry;
        private EventLog[] m_EventLogs;

        /// <summary>
        /// Every Form1 method and Form2 (through m_Form1) reads and writes this one shared
        /// instance, so values set by CheckData are exactly what the worker thread uses.
        /// </summary>
        public UserRegistry UserRegistry
        {
            get
            {
                if (m_UserRegistry == null)
                {
                    m_UserRegistry = new UserRegistry((lorrevia.com.UCS.Resource.UCSResource)BRGLogWriter.Resource);
                }
                return m_UserRegistry;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // ログの種類のリストを作る

            // m_EventLogs keeps only the logs of the combo, in its order, so that the combo index
            // picks the right log whatever order GetEventLogs returns them in.
            List<EventLog> l_ComboEventLogs = new List<EventLog>();

            // Clearing and setting -1 lets the check after the loop detect that no listed log
            // matched the saved type.
            comboEventLogType.Items.Clear();
            comboEventLogType.SelectedIndex = -1;

            foreach (EventLog l_EventLog in EventLog.GetEventLogs())
            {
                // Lower-casing makes the match case-insensitive; only the log named Application is
                // put in the combo.
                if (l_EventLog.Log.ToLower() == "application")
                {
                    // Set before the selection changes: the change handler reads m_EventLogs.
                    l_ComboEventLogs.Add(l_EventLog);
                    m_EventLogs = l_ComboEventLogs.ToArray();
                    int n = comboEventLogType.Items.Add(l_EventLog.LogDisplayName);
                    // Preselects the log whose name equals the saved EventType (default
                    // "Application").
                    if (UserRegistry.EventType.ToLower() == l_EventLog.Log.ToLower())
                    {
                        comboEventLogType.SelectedIndex = n;
                    }
                }
            }
            // Falls back to the first item when the saved type matched nothing, so the entry-type
            // list below is built for a real selection.
            if (comboEventLogType.SelectedIndex == -1)
            {
                comboEventLogType.SelectedIndex = 0;
            }

            // エントリータイプのリストを作る

            SetEventEntryCombo();

            // 他の情報の表示

            textEventIDFrom.Text = UserRegistry.EventIDFrom.ToString();
            textEventIDTo.Text = UserRegistry.EventIDTo.ToString();
            // The saved index is applied after the entry-type list is rebuilt, so it must lie
            // within that list (0 to 2 for three items, 0 to 1 for the two audit items).
            comboEntryType.SelectedIndex = UserRegistry.EntryType;
            textMessage.Text = UserRegistry.EventMessage;
            textCount.Text = UserRegistry.CreateCount.ToString();
            textInterval.Text = UserRegistry.CreateInterval.ToString();

            buttonDo.Focus();
        }

        /// <summary>
        /// Rebuilds the entry-type choices for the selected log: two audit items for "security" and
        /// three levels otherwise. The item-count test skips a rebuild when the kind of list has
        /// not changed, so the user's choice survives. A rebuild resets the choice to index 0, and
        /// CreateEventLog later maps that index to a WriteEntryTypeCode.
        /// </summary>
        private void SetEventEntryCombo()
        {
            if (m_EventLogs[comboEventLogType.SelectedIndex].Log.ToLower() == "security")
            {
                if (comboEntryType.Items.Count != 2)
                {
                    comboEntryType.Items.Clear();
                    comboEntryType.Items.Add("SuccessAudit");
                    comboEntryType.Items.Add("FalureAudit");
                    comboEntryType.SelectedIndex = 0;
                }
            }
            else
            {
                if (comboEntryType.Items.Count != 3)
                {
                    comboEntryType.Items.Clear();
                    comboEntryType.Items.Add("Information");
                    comboEntryType.Items.Add("Warning");
                    comboEntryType.Items.Add("Error");
                    comboEntryType.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Because changing SelectedIndex in code also raises this event, the assignments in
        /// Form1_Load already rebuild the entry-type list once.
        /// </summary>
        private void comboEventLogType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetEventEntryCombo();
        }

        /// <summary>
        /// Validates the fields, runs the generation in the modal Form2, then reports the count;
        /// for example, 12345 becomes "12,345" in message 1002, and message 1001 is used when
        /// nothing was created.
        /// </summary>
        private void buttonDo_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (!CheckData())
                {
                    // Returning inside try still runs finally, so the cursor is restored after a
                    // validation failure.
                    return;
                }

                // ShowDialog blocks until Form2 closes itself from its worker thread, so
                // CreateCount has been set when it is read below.
                Form2 l_Form2 = new Form2(this);
                l_Form2.ShowDialog(this);

                if (l_Form2.CreateCount == 0)
                {
                    InformationMessage(1001);
                }
                else
                {
                    InformationMessage(1002, l_Form2.CreateCount.ToString("#,##0"));
                }
            }
            catch (Exception l_e1)
            {
                ExceptionMessage(l_e1);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Checks fields top to bottom, writing each valid value into UserRegistry before testing
        /// the next. A failure stops at that field, with its message already shown and focus set,
        /// but the fields before it remain updated and are saved when the form closes.
        /// </summary>
        private bool CheckData()
        {
            // イベントログ

            UserRegistry.EventLog = m_EventLogs[comboEventLogType.SelectedIndex];

            // イベントID

            int l_EventIDFrom;
            // The parsed From value becomes the lower bound for To, so a From of 200 with a To of
            // 150 is rejected.
            if (!CheckInt(textEventIDFrom, labelEventID.Text + " From", 1, 65535, out l_EventIDFrom))
            {
                return false;
            }
            // Parsing again is safe here because CheckInt has already trimmed the box and proved
            // the text is an integer.
            UserRegistry.EventIDFrom = int.Parse(textEventIDFrom.Text);

            if (!CheckInt(textEventIDTo, labelEventID.Text + " To", l_EventIDFrom, 65535))
            {
                return false;
            }
            UserRegistry.EventIDTo = int.Parse(textEventIDTo.Text);

            // エントリータイプ

            UserRegistry.EntryType = comboEntryType.SelectedIndex;

            // イベントメッセージ

            if (!CheckNull(textMessage, labelMessage.Text))
            {
                return false;
            }
            UserRegistry.EventMessage = textMessage.Text;
            UserRegistry.CountMessage = checkCounter.Checked;

            // 生成数

            if (!CheckInt(textCount, labelCount.Text, 0, int.MaxValue))
            {
                return false;
            }
            UserRegistry.CreateCount = int.Parse(textCount.Text);

            // 生成処理の間隔

            if (!CheckInt(textInterval, labelInterval.Text, 0, int.MaxValue))
            {
                return false;
            }
            UserRegistry.CreateInterval = int.Parse(textInterval.Text);
            // The interval must be a multiple of 10 ms: 1000 passes, while 1005 gives error 3001
            // and puts focus back in the box.
            if (UserRegistry.CreateInterval % 10 != 0)
            {
                ErrorMessage(3001, labelInterval.Text);
                textInterval.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Trims the box's text in place, so the user sees the trimmed value, and treats an empty
        /// or all-blank entry as missing (error 3002).
        /// </summary>
        private bool CheckNull(TextBox inTextBox, string inTitle)
        {
            inTextBox.Text = inTextBox.Text.Trim();

            if (inTextBox.Text.Length == 0)
            {
                ErrorMessage(3002, inTitle);
                inTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same checks as the overload below, with the parsed value thrown away.
        /// </summary>
        private bool CheckInt(TextBox inTextBox, string inTitle, int inMinValue, int inMaxValue)
        {
            int l_IntValue;
            return CheckInt(inTextBox, inTitle, inMinValue, inMaxValue, out l_IntValue);
        }

        /// <summary>
        /// Tests in order: non-empty, integer, at least the minimum, at most the maximum. Every
        /// numeric failure uses message 3003 and focuses the box. For example, " 12 " is trimmed
        /// and passes as 12, while "70000" fails the 65535 upper bound. On an empty box outInt is
        /// -1, and after a failed parse it is the value TryParse leaves (0).
        /// </summary>
        private bool CheckInt(TextBox inTextBox, string inTitle, int inMinValue, int inMaxValue, out int outInt)
        {
            // NULLチェック

            if (!CheckNull(inTextBox, inTitle))
            {
                outInt = -1;
                return false;
            }

            // 数値チェック

            if (!int.TryParse(inTextBox.Text, out outInt))
            {
                ErrorMessage(3003, inTitle);
                inTextBox.Focus();
                return false;
            }

            // 下限値

            if (outInt < inMinValue)
            {
                ErrorMessage(3003, inTitle);
                inTextBox.Focus();
                return false;
            }

            // 上限値

            if (outInt > inMaxValue)
            {
                ErrorMessage(3003, inTitle);
                inTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Close raises FormClosing, where the settings are saved.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                Close();
            }
            catch (Exception l_e1)
            {
                ExceptionMessage(l_e1);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Runs on every close path, including Exit and the Cancel key, and saves whatever
        /// CheckData last stored. A failed save is only reported; the close still goes ahead
        /// because e.Cancel is never set.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                UserRegistry.Save();
            }
            catch (Exception l_e1)
            {
                ExceptionMessage(l_e1);
            }
        }

        #region  Windows フォーム デザイナで生成されたコード 

        //Form は、アクティブ化されたとき、コンポーネント リストの後処理を実行するために
        //dispose をオーバーライドします。
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使って変更できます。  
        //コード エディタを使って変更しないでください。
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelEventID;
        private System.Windows.Forms.TextBox textEventIDFrom;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox textMessage;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.TextBox textCount;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.TextBox textInterval;
        private System.Windows.Forms.Button buttonDo;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label labelEntryType;
        private System.Windows.Forms.ComboBox comboEntryType;
        private System.Windows.Forms.Label labelEventIDFromTo;
        private System.Windows.Forms.TextBox textEventIDTo;
        private System.Windows.Forms.Label labelEventLogType;
        /// <summary>
        /// Its SelectedIndexChanged handler is attached in InitializeComponent, before Form1_Load
        /// fills the list.
        /// </summary>
        private System.Windows.Forms.ComboBox comboEventLogType;
        /// <summary>
        /// Its state is stored as CountMessage and passed to doIT.
        /// </summary>
        private System.Windows.Forms.CheckBox checkCounter;

        /// <summary>
        /// The same system code and a fresh UCSResource are also used by Program.Main to report
        /// startup failures.
        /// </summary>
        public Form1()
            : base(lorrevia.com.UCS.Common.UCSEnvironments.SystemCD, new lorrevia.com.UCS.Resource.UCSResource(System.Reflection.Assembly.GetExecutingAssembly()))
        {
            //この呼び出しは Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        //メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使って変更できます。  
        //コード エディタを使って変更しないでください。
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.labelEventID = new System.Windows.Forms.Label();
            this.textEventIDFrom = new System.Windows.Forms.TextBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.textMessage = new System.Windows.Forms.TextBox();
            this.labelCount = new System.Windows.Forms.Label();
            this.textCount = new System.Windows.Forms.TextBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.textInterval = new System.Windows.Forms.TextBox();
            this.buttonDo = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.labelEntryType = new System.Windows.Forms.Label();
            this.comboEntryType = new System.Windows.Forms.ComboBox();
            this.labelEventIDFromTo = new System.Windows.Forms.Label();
            this.textEventIDTo = new System.Windows.Forms.TextBox();
            this.labelEventLogType = new System.Windows.Forms.Label();
            this.comboEventLogType = new System.Windows.Forms.ComboBox();
            this.checkCounter = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelEventID
            // 
            this.labelEventID.AutoSize = true;
            this.labelEventID.Location = new System.Drawing.Point(16, 53);
            this.labelEventID.Name = "labelEventID";
            this.labelEventID.Size = new System.Drawing.Size(49, 12);
            this.labelEventID.TabIndex = 4;
            this.labelEventID.Text = "Event ID";
            // 
            // textEventIDFrom
            // 
            this.textEventIDFrom.Location = new System.Drawing.Point(15, 68);
            this.textEventIDFrom.Name = "textEventIDFrom";
            this.textEventIDFrom.Size = new System.Drawing.Size(117, 19);
            this.textEventIDFrom.TabIndex = 5;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(15, 133);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(50, 12);
            this.labelMessage.TabIndex = 10;
            this.labelMessage.Text = "Message";
            // 
            // textMessage
            // 
            this.textMessage.Location = new System.Drawing.Point(15, 148);
            this.textMessage.Multiline = true;
            this.textMessage.Name = "textMessage";
            this.textMessage.Size = new System.Drawing.Size(265, 81);
            this.textMessage.TabIndex = 11;
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(15, 264);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(73, 12);
            this.labelCount.TabIndex = 13;
            this.labelCount.Text = "Create Count";
            // 
            // textCount
            // 
            this.textCount.Location = new System.Drawing.Point(17, 279);
            this.textCount.Name = "textCount";
            this.textCount.Size = new System.Drawing.Size(115, 19);
            this.textCount.TabIndex = 14;
            // 
            // labelInterval
            // 
            this.labelInterval.AutoSize = true;
            this.labelInterval.Location = new System.Drawing.Point(159, 264);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(110, 12);
            this.labelInterval.TabIndex = 15;
            this.labelInterval.Text = "Create Interval(milli)";
            // 
            // textInterval
            // 
            this.textInterval.Location = new System.Drawing.Point(161, 279);
            this.textInterval.Name = "textInterval";
            this.textInterval.Size = new System.Drawing.Size(119, 19);
            this.textInterval.TabIndex = 16;
            // 
            // buttonDo
            // 
            this.buttonDo.Location = new System.Drawing.Point(124, 313);
            this.buttonDo.Name = "buttonDo";
            this.buttonDo.Size = new System.Drawing.Size(75, 23);
            this.buttonDo.TabIndex = 17;
            this.buttonDo.Text = "Do";
            this.buttonDo.UseVisualStyleBackColor = true;
            this.buttonDo.Click += new System.EventHandler(this.buttonDo_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Location = new System.Drawing.Point(205, 313);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 18;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelEntryType
            // 
            this.labelEntryType.AutoSize = true;
            this.labelEntryType.Location = new System.Drawing.Point(17, 94);
            this.labelEntryType.Name = "labelEntryType";
            this.labelEntryType.Size = new System.Drawing.Size(61, 12);
            this.labelEntryType.TabIndex = 8;
            this.labelEntryType.Text = "Entry Type";
            // 
            // comboEntryType
            // 
            this.comboEntryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEntryType.FormattingEnabled = true;
            this.comboEntryType.Items.AddRange(new object[] {
            "Information",
            "Warning",
            "Error"});
            this.comboEntryType.Location = new System.Drawing.Point(15, 110);
            this.comboEntryType.Name = "comboEntryType";
            this.comboEntryType.Size = new System.Drawing.Size(265, 20);
            this.comboEntryType.TabIndex = 9;
            // 
            // labelEventIDFromTo
            // 
            this.labelEventIDFromTo.AutoSize = true;
            this.labelEventIDFromTo.Location = new System.Drawing.Point(138, 71);
            this.labelEventIDFromTo.Name = "labelEventIDFromTo";
            this.labelEventIDFromTo.Size = new System.Drawing.Size(17, 12);
            this.labelEventIDFromTo.TabIndex = 6;
            this.labelEventIDFromTo.Text = "～";
            // 
            // textEventIDTo
            // 
            this.textEventIDTo.Location = new System.Drawing.Point(161, 68);
            this.textEventIDTo.Name = "textEventIDTo";
            this.textEventIDTo.Size = new System.Drawing.Size(119, 19);
            this.textEventIDTo.TabIndex = 7;
            // 
            // labelEventLogType
            // 
            this.labelEventLogType.AutoSize = true;
            this.labelEventLogType.Location = new System.Drawing.Point(15, 13);
            this.labelEventLogType.Name = "labelEventLogType";
            this.labelEventLogType.Size = new System.Drawing.Size(81, 12);
            this.labelEventLogType.TabIndex = 0;
            this.labelEventLogType.Text = "EventLog Type";
            // 
            // comboEventLogType
            // 
            this.comboEventLogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEventLogType.FormattingEnabled = true;
            this.comboEventLogType.Location = new System.Drawing.Point(15, 29);
            this.comboEventLogType.Name = "comboEventLogType";
            this.comboEventLogType.Size = new System.Drawing.Size(265, 20);
            this.comboEventLogType.TabIndex = 1;
            this.comboEventLogType.SelectedIndexChanged += new System.EventHandler(this.comboEventLogType_SelectedIndexChanged);
            // 
            // checkCounter
            // 
            this.checkCounter.AutoSize = true;
            this.checkCounter.Location = new System.Drawing.Point(19, 236);
            this.checkCounter.Name = "checkCounter";
            this.checkCounter.Size = new System.Drawing.Size(202, 16);
            this.checkCounter.TabIndex = 12;
            this.checkCounter.Text = "Loop Counter is added to Message";
            this.checkCounter.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AcceptButton = this.buttonDo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonExit;
            this.ClientSize = new System.Drawing.Size(292, 346);
            this.Controls.Add(this.checkCounter);
            this.Controls.Add(this.comboEventLogType);
            this.Controls.Add(this.labelEventLogType);
            this.Controls.Add(this.textEventIDTo);
            this.Controls.Add(this.labelEventIDFromTo);
            this.Controls.Add(this.comboEntryType);
            this.Controls.Add(this.labelEntryType);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonDo);
            this.Controls.Add(this.textInterval);
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.textCount);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.textMessage);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textEventIDFrom);
            this.Controls.Add(this.labelEventID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Write Event Log";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

    /// <summary>
    /// Progress dialog that runs the writer on a separate thread and closes itself when the writer
    /// returns or fails.
    /// </summary>
    public class Form2 : FormBase
    {
        private Form1 m_Form1;
        /// <summary>
        /// Hands an exception from the worker thread to ShowException on the UI thread.
        /// </summary>
        private Exception m_e1;
        /// <summary>
        /// Written by the worker before each synchronous Invoke, so the label text built on the UI
        /// thread uses the current loop number.
        /// </summary>
        private int m_LoopCount;
        /// <summary>
        /// Set on the UI thread by Cancel and read on the worker thread through CheckCancel.
        /// </summary>
        private bool m_CancelAccept;
        private int m_CreateCount;
        private EventLogWriter m_EventLogWriter;

        public Form2(Form1 inForm1)
        {
            //この呼び出しは Windows フォーム デザイナで必要です。
            InitializeComponent();
            m_Form1 = inForm1;
        }

        private void Form2_Shown(object sender, EventArgs e)
        {
            // Creating the writer and thread in Shown means the window handle already exists,
            // which Invoke from the worker needs. The thread is a foreground thread by default.
            m_EventLogWriter = new EventLogWriter(CheckCancel, BeforeEventCreate, BeforeWaiting, ThrowException, Ending);

            new System.Threading.Thread(CreateEventLog).Start();
        }

        private void SetTitle1()
        {
            System.Text.StringBuilder l_sb = GetCounterString();
            l_sb.Append(" " + BRGLogWriter.Resource.GetMessage(4001));
            label1.Text = l_sb.ToString();
        }

        /// <summary>
        /// With a zero total, message 4002 shows only the loop number; otherwise 4003 shows both,
        /// for example "5" and "1,000".
        /// </summary>
        private System.Text.StringBuilder GetCounterString()
        {
            System.Text.StringBuilder l_sb = new System.Text.StringBuilder();
            if (m_Form1.UserRegistry.CreateCount == 0)
            {
                l_sb.Append(BRGLogWriter.Resource.GetMessage(4002, m_LoopCount.ToString("#,##0")));
            }
            else
            {
                l_sb.Append(BRGLogWriter.Resource.GetMessage(4003, m_LoopCount.ToString("#,##0"), m_Form1.UserRegistry.CreateCount.ToString("#,##0")));
            }

            return l_sb;
        }

        private void SetTitle2()
        {
            System.Text.StringBuilder l_sb = GetCounterString();
            l_sb.Append(" " + BRGLogWriter.Resource.GetMessage(4004));
            label1.Text = l_sb.ToString();
        }

        private void ShowException()
        {
            ExceptionMessage(m_e1);
        }

        private void CloseForm()
        {
            Close();
        }

        public int CreateCount
        {
            get
            {
                return m_CreateCount;
            }
        }

        /// <summary>
        /// Only raises the flag; the writer sees it through the CheckCancel callback.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_CancelAccept = true;
        }

        /// <summary>
        /// The loop number is ignored; the answer depends only on the flag.
        /// </summary>
        private bool CheckCancel(int inLoopCount)
        {
            return m_CancelAccept;
        }

        private void BeforeEventCreate(int inLoopCount)
        {
            m_LoopCount = inLoopCount;
            // Invoke blocks the worker until the UI thread has updated the label.
            Invoke(new MethodInvoker(SetTitle1));
        }

        private void BeforeWaiting(int inLoopCount)
        {
            m_LoopCount = inLoopCount;
            Invoke(new MethodInvoker(SetTitle2));
        }

        private void ThrowException(Exception inException)
        {
            m_e1 = inException;
            Invoke(new MethodInvoker(ShowException));
        }

        /// <summary>
        /// Nothing to do here; closing is handled in the finally block of CreateEventLog.
        /// </summary>
        private void Ending()
        {
        }

        /// <summary>
        /// Runs on the worker thread. It chooses the entry code from EventType (filled from the log
        /// name) and the combo index: for security, 0 gives Succeeded and anything else Failure;
        /// for other logs, 0 gives Information, 1 Warning and anything else Error.
        /// </summary>
        private void CreateEventLog()
        {
            try
            {
                WriteEntryTypeCode l_EntryTypeCode;
                if (m_Form1.UserRegistry.EventType.ToLower() == "security")
                {
                    if (m_Form1.UserRegistry.EntryType == 0)
                    {
                        l_EntryTypeCode = WriteEntryTypeCode.SucceededCode;
                    }
                    else
                    {
                        l_EntryTypeCode = WriteEntryTypeCode.FalureCode;
                    }
                }
                else
                {
                    if (m_Form1.UserRegistry.EntryType == 0)
                    {
                        l_EntryTypeCode = WriteEntryTypeCode.InformationCode;
                    }
                    else if (m_Form1.UserRegistry.EntryType == 1)
                    {
                        l_EntryTypeCode = WriteEntryTypeCode.WarningCode;
                    }
                    else
                    {
                        l_EntryTypeCode = WriteEntryTypeCode.ErrorCode;
                    }
                }

                m_EventLogWriter.doIT(m_Form1.UserRegistry.EventIDFrom, m_Form1.UserRegistry.EventIDTo,
                    m_Form1.UserRegistry.EventType, l_EntryTypeCode,
                    m_Form1.UserRegistry.EventMessage, m_Form1.UserRegistry.CountMessage,
                    m_Form1.UserRegistry.CreateCount, m_Form1.UserRegistry.CreateInterval);
            }
            catch (Exception l_e1)
            {
                // An exception from doIT is shown on the UI thread, and the form still closes in
                // finally.
                m_e1 = l_e1;
                Invoke(new MethodInvoker(ShowException));
            }
            finally
            {
                // m_EventLogWriter was created in Form2_Shown before the thread started. The count
                // is read after a failure or cancel too, and is stored before the close so Form1
                // sees it once ShowDialog returns.
                m_CreateCount = m_EventLogWriter.CreateCount;
                Invoke(new MethodInvoker(CloseForm));
            }
        }

        #region  Windows フォーム デザイナで生成されたコード 

        //Form は、アクティブ化されたとき、コンポーネント リストの後処理を実行するために
        //dispose をオーバーライドします。
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使って変更できます。  
        //コード エディタを使って変更しないでください。
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancel;

        //メモ : 以下のプロシージャは Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使って変更できます。  
        //コード エディタを使って変更しないでください。
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(306, 44);
            this.label1.TabIndex = 0;
            this.label1.Text = "Initializing...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(134, 81);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 114);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Shown += new System.EventHandler(this.Form2_Shown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    static class Program
    {
        /// <summary>
        /// Windows Forms needs the main thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                new Form1().ApplicationRun(true);
            }
            catch (Exception l_e1)
            {
                // The static overload is used here because no form instance may exist when startup
                // fails.
                FormBase.ExceptionMessage(lorrevia.com.UCS.Common.UCSEnvironments.SystemCD,
                    new lorrevia.com.UCS.Resource.UCSResource(System.Reflection.Assembly.GetExecutingAssembly()), l_e1);
            }
        }
    }

    /// <summary>
    /// ユーザー情報をレジストリに保存する
    /// </summary>
    public class UserRegistry
    {
        /// <summary>
        /// アプリケーション名
        /// </summary>
        private const string c_MyModuleName = "UCSEventTester";
        public string MyModuleName
        {
            get { return c_MyModuleName; }
        }

        /// <summary>
        /// Set only through the EventLog property; it is never read from or written to the
        /// registry, only its Log name is, through EventType.
        /// </summary>
        private EventLog m_EventLog;

        /// <summary>
        /// 種類
        /// </summary>
        private const string c_EventType = "EventType";
        private string m_EventType;

        /// <summary>
        /// イベントDのFrom
        /// </summary>
        private const string c_EventIDFrom = "EventIDFrom";
        private int m_EventIDFrom;

        /// <summary>
        /// イベントDのTo
        /// </summary>
        private const string c_EventIDTo = "EventIDTo";
        private int m_EventIDTo;

        /// <summary>
        /// エントリータイプ
        /// </summary>
        private const string c_EntryType = "EntryType";
        private int m_EntryType;

        /// <summary>
        /// イベントメッセージ
        /// </summary>
        private const string c_EventMessage = "EventMessage";
        private string m_EventMessage;

        /// <summary>
        /// カウンターメッセージ
        /// </summary>
        private const string c_CounterMessage = "CountMessage";
        private bool m_CountMessage;

        /// <summary>
        /// 生成数
        /// </summary>
        private const string c_CreateCount = "CreateCount";
        private int m_CreateCount;

        /// <summary>
        /// 生成処理の間隔(ミリ秒)
        /// </summary>
        private const string c_CreateInterval = "CreateInterval";
        private int m_CreateInterval;

        public EventLog EventLog
        {
            // Copies the log's name into EventType, which is the value Save persists and
            // Form1_Load matches against; a null value throws on value.Log.
            set
            {
                m_EventLog = value;
                m_EventType = value.Log;
            }
            get
            {
                return m_EventLog;
            }
        }

        public string EventType
        {
            set
            {
                m_EventType = value;
            }
            get
            {
                return m_EventType;
            }
        }

        public int EventIDFrom
        {
            set
            {
                m_EventIDFrom = value;
            }
            get
            {
                return m_EventIDFrom;
            }
        }

        public int EventIDTo
        {
            set
            {
                m_EventIDTo = value;
            }
            get
            {
                return m_EventIDTo;
            }
        }

        public int EntryType
        {
            set
            {
                m_EntryType = value;
            }
            get
            {
                return m_EntryType;
            }
        }

        public string EventMessage
        {
            set
            {
                m_EventMessage = value;
            }
            get
            {
                return m_EventMessage;
            }
        }

        public bool CountMessage
        {
            set
            {
                m_CountMessage = value;
            }
            get
            {
                return m_CountMessage;
            }
        }

        public int CreateCount
        {
            set
            {
                m_CreateCount = value;
            }
            get
            {
                return m_CreateCount;
            }
        }

        public int CreateInterval
        {
            set
            {
                m_CreateInterval = value;
            }
            get
            {
                return m_CreateInterval;
            }
        }

        /// <summary>
        /// ユーザー情報をレジストリから読み込む
        /// </summary>
        public UserRegistry(lorrevia.com.UCS.Resource.UCSResource inUCSResource)
        {
            // Reads the values under this module's name in the user's registry area. The second
            // argument of each getter is the default; for example, without saved values the event
            // IDs are 100 to 100, the count is 10 and the interval is 1000 ms.
            using (RegReader l_RegReader = new RegReader(RegBase.RegTypeCode.User, c_MyModuleName))
            {
                // Strings are read with the Base64 extension getter, matching the
                // SaveBase64ExtensionString calls in Save.
                m_EventType = l_RegReader.GetBase64ExtensionString(c_EventType, "Application");
                m_EventIDFrom = l_RegReader.GetInt(c_EventIDFrom, 100);
                m_EventIDTo = l_RegReader.GetInt(c_EventIDTo, 100);
                m_EntryType = l_RegReader.GetInt(c_EntryType, 0);
                m_EventMessage = l_RegReader.GetBase64ExtensionString(c_EventMessage, inUCSResource.GetMessage(2001));
                m_CountMessage = l_RegReader.GetBool(c_CounterMessage, false);
                m_CreateCount = l_RegReader.GetInt(c_CreateCount, 10);
                m_CreateInterval = l_RegReader.GetInt(c_CreateInterval, 1000);
            }
        }

        /// <summary>
        /// ユーザー情報をレジストリに保存する
        /// </summary>
        public void Save()
        {
            // Writes all eight values under the same module name and key constants the constructor
            // reads, so a key name or value kind changed in one place must be changed in the
            // other.
            using (RegWriter l_RegWriter = new RegWriter(RegBase.RegTypeCode.User, c_MyModuleName))
            {
                l_RegWriter.SaveBase64ExtensionString(c_EventType, m_EventType);
                l_RegWriter.SaveInt(c_EventIDFrom, m_EventIDFrom);
                l_RegWriter.SaveInt(c_EventIDTo, m_EventIDTo);
                l_RegWriter.SaveInt(c_EntryType, m_EntryType);
                l_RegWriter.SaveBase64ExtensionString(c_EventMessage, m_EventMessage);
                l_RegWriter.SaveBool(c_CounterMessage, m_CountMessage);
                l_RegWriter.SaveInt(c_CreateCount, m_CreateCount);

                l_RegWriter.SaveInt(c_CreateInterval, m_CreateInterval);
            }
        }
    }
}
