/*
 * Runs a modal dialog that edits one INISQLConnection for SQL authentication. FormES_Shown copies
 * the connection's settings into the controls and into private working fields, and the buttons and
 * check boxes change only those copies. buttonOK_Click alone writes them back, so Cancel or a
 * failed check leaves the connection's properties as they were. Connect, Select DB and Filter DB
 * each run CheckConnectionData and then CheckConnection(out), which opens master and lists the
 * database names. OK runs CheckData, which validates the fields and sizes, calls
 * FormEA.CheckFormE, asks for confirmation, and then opens each target database to collect space
 * figures that the user must accept.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;
using lorrevia.com.UCS.Common;

namespace UCSServiceControl
{
    public partial class FormES : FormBase
    {
        /// <summary>
        /// Passed to FormEA.CheckFormE together with the edited connection and the server and
        /// database fields during CheckData.
        /// </summary>
        FormE m_FormE = null; // Read-only

        /// <summary>
        /// The connection being edited. It is read in FormES_Shown and the check methods, and its
        /// properties are assigned only in buttonOK_Click.
        /// </summary>
        INISQLConnection m_INISQLConnection = null; // Read-only
        /// <summary>
        /// Password used to build every connection string. CheckConnectionData sets it from the
        /// text box or from the stored value, so it stays null until that method has succeeded
        /// once.
        /// </summary>
        string m_Password = null;
        /// <summary>
        /// True when the text box password must be used: from the start for a new connection,
        /// otherwise after any edit of the box. False keeps the stored password.
        /// </summary>
        bool m_UpdatedPassword = false;
        /// <summary>
        /// True once FormReenterPassword has accepted the current text. textPassword_TextChanged
        /// clears it, so any edit requires confirming again.
        /// </summary>
        bool m_ReentedPassword = false;

        /// <summary>
        /// Working copies of the select and filter settings. They are loaded in FormES_Shown,
        /// replaced by the Select DB and Filter DB dialogs, read by CheckConnection(string) to
        /// choose target databases, and saved only on OK.
        /// </summary>
        bool m_SelectDB_Enable = false;
        string[] m_SelectDatabases = null;
        bool m_FilterDB_Enable = false;
        string[] m_FilterDatabases = null;
        /// <summary>
        /// Working copy of DBSpaceMonitorCommandTimeoutSeconds. buttonTimeout_Click changes it, and
        /// it is the command timeout for GetTargetDBNames and for the space queries in
        /// doGetDBSettingObject.
        /// </summary>
        int m_CommandTimeout;

        /// <summary>
        /// Only stores the references. The controls and working fields are filled later in
        /// FormES_Shown, so the fields hold their defaults until the form is shown.
        /// </summary>
        public FormES(FormE inFormE, INISQLConnection inINISQLConnection)
        {
            InitializeComponent();

            m_FormE = inFormE;
            m_INISQLConnection = inINISQLConnection;
        }

        /// <summary>
        /// Setting Checked here fires the CheckedChanged handlers, so the enabled state of the size
        /// inputs, the log group and the DB name box follows from the values loaded.
        /// </summary>
        private void FormES_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_SelectDB_Enable = m_INISQLConnection.SelectDB_Enable;
                m_SelectDatabases = m_INISQLConnection.SelectDatabases;
                m_FilterDB_Enable = m_INISQLConnection.FilterDB_Enable;
                m_FilterDatabases = m_INISQLConnection.FilterDatabases;
                m_CommandTimeout = m_INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds;

                // A new connection gets defaults. m_UpdatedPassword starts true, so the empty
                // password box must be filled before any connection attempt.
                if (m_INISQLConnection.IsNewObject)
                {
                    m_UpdatedPassword = true;
                    m_ReentedPassword = false;

                    textFQDN.Text = "(local)";
                    textPort.Text = m_INISQLConnection.Port.ToString();
                    checkAllDatabases.Checked = true;
                    checkWatchTransactionLog.Checked = true;
                    comboDBMaximumUnit.SelectedIndex = 2; // MB
                    comboLogMaximumUnit.SelectedIndex = 2; // MB
                    checkDBAutoSizing.Checked = true;
                    checkLogAutoSizing.Checked = true;
                }
                else
                {
                    // The stored password is not put into the box. Unless the user types one,
                    // CheckConnectionData uses m_INISQLConnection.Password, and server and port
                    // stay locked.
                    m_UpdatedPassword = false;
                    m_ReentedPassword = false;

                    textFQDN.Text = m_INISQLConnection.FQDN;
                    textFQDN.Enabled = false;
                    textPort.Text = m_INISQLConnection.Port.ToString();
                    textPort.Enabled = false;
                    textDBName.Text = m_INISQLConnection.DBName;
                    textUserCD.Text = m_INISQLConnection.UserCD;
                    // An empty stored DBName is how buttonOK_Click saves query-databases mode, so
                    // it is read back here as that mode.
                    if (String.IsNullOrEmpty(m_INISQLConnection.DBName))
                    {
                        checkAllDatabases.Checked = true;
                    }
                    else
                    {
                        checkAllDatabases.Checked = false;
                    }
                    checkWatchTransactionLog.Checked = m_INISQLConnection.WatchTransactionLog;
                    // The auto-sizing boxes must be set before the SetSize calls below, because
                    // SetSize reads them to decide whether to show a value at all.
                    checkDBAutoSizing.Checked = m_INISQLConnection.AutoSizing_DBMaximumSize;
                    checkLogAutoSizing.Checked = m_INISQLConnection.AutoSizing_LogMaximumSize;

                    SetSize(m_INISQLConnection.DBMaximumSizeBytes, textDBMaximumSize, comboDBMaximumUnit, checkDBAutoSizing);
                    SetSize(m_INISQLConnection.LogMaximumSizeBytes, textLogMaximumSize, comboLogMaximumUnit, checkLogAutoSizing);
                }
            }
            catch (Exception exp)
            {
                // If loading fails, the dialog closes with Cancel, so the caller of ShowDialog
                // never sees OK for a half-filled form.
                ExceptionMessage(exp);
                DialogResult = DialogResult.Cancel;
                Close();
            }
            finally
            {
                SetCursorNormal();
            }
        }
        /// <summary>
        /// With auto sizing on, it clears the text and selects MB. Otherwise it asks
        /// FileControl.GetFileUnit for a unit and shows the size in that unit. The indexes 0 to 5
        /// follow the combo items B, KB, MB, GB, TB, PB, and any other unit falls to index 5.
        /// </summary>
        private void SetSize(Int64 inSize, TextBox inTextBox, ComboBox inComboBox, CheckBox inCheckBox)
        {
            if (inCheckBox.Checked)
            {
                inTextBox.Text = string.Empty;
                inComboBox.SelectedIndex = 2; // MB
                return;
            }

            FileControl.SizeUnit tmpUnit = FileControl.GetFileUnit(inSize);

            // 単位
            if (tmpUnit == FileControl.SizeUnit.B)
            {
                inComboBox.SelectedIndex = 0;
            }
            else if (tmpUnit == FileControl.SizeUnit.KB)
            {
                inComboBox.SelectedIndex = 1;
            }
            else if (tmpUnit == FileControl.SizeUnit.MB)
            {
                inComboBox.SelectedIndex = 2;
            }
            else if (tmpUnit == FileControl.SizeUnit.GB)
            {
                inComboBox.SelectedIndex = 3;
            }
            else if (tmpUnit == FileControl.SizeUnit.TB)
            {
                inComboBox.SelectedIndex = 4;
            }
            else
            {
                inComboBox.SelectedIndex = 5;
            }

            // Uses the same unit chosen above, so the number in the text box and the unit in the
            // combo describe the same byte count.
            inTextBox.Text = FileControl.GetFileUnitSize(inSize, tmpUnit).ToString();

        }
        /// <summary>
        /// Auto sizing only disables the manual inputs and leaves their text. While the box is
        /// checked, CheckMaximumSize accepts the input without looking at it, and
        /// ComputeMaximumSize is not called for it.
        /// </summary>
        private void checkDBAutoSizing_CheckedChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (checkDBAutoSizing.Checked)
                {
                    textDBMaximumSize.Enabled = false;
                    comboDBMaximumUnit.Enabled = false;
                }
                else
                {
                    textDBMaximumSize.Enabled = true;
                    comboDBMaximumUnit.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Same rule for the log size. In addition, checkWatchTransactionLog can disable the whole
        /// group.
        /// </summary>
        private void checkLogAutoSizing_CheckedChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (checkLogAutoSizing.Checked)
                {
                    textLogMaximumSize.Enabled = false;
                    comboLogMaximumUnit.Enabled = false;
                }
                else
                {
                    textLogMaximumSize.Enabled = true;
                    comboLogMaximumUnit.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Disabling the group disables its children. When the box is unchecked, OK saves log auto
        /// sizing as true with 0 bytes, whatever the inner controls show.
        /// </summary>
        private void checkWatchTransactionLog_CheckedChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                groupLogMaximumSize.Enabled = checkWatchTransactionLog.Checked;
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Runs on every change of the text, including the trim assignment in CheckConnectionData
        /// when it removes spaces. That marks the password as updated and requires the confirmation
        /// again.
        /// </summary>
        private void textPassword_TextChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_UpdatedPassword = true;
                m_ReentedPassword = false;
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Tests the fields and the connection only. The database list it fetches is discarded.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                string[] allDBNames;

                if (!CheckConnectionData()) return;
                if (!CheckConnection(out allDBNames)) return;

                // Reached only when both the field checks and both connection stages have
                // succeeded.
                InformationMessage(4521);
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }
        /// <summary>
        /// Checks the fields in order and normalizes the text boxes in place. The first failure
        /// shows its message, focuses that box and returns false. On success, m_Password holds the
        /// password that later connection strings use.
        /// </summary>
        private bool CheckConnectionData()
        {
            // サーバーFQDN
            textFQDN.Text = textFQDN.Text.Trim().ToLower();
            // The test runs after trimming and lowering, so " SrvA " becomes "srva" and a box
            // holding only spaces counts as empty.
            if (textFQDN.Text.Length == 0)
            {
                ErrorMessage(4501);
                textFQDN.Focus();
                return false;
            }
            // A name with a leading dot, such as ".corp", is rejected even though it is not empty.
            if (textFQDN.Text.StartsWith("."))
            {
                ErrorMessage(4531);
                textFQDN.Focus();
                return false;
            }

            // ポート番号
            textPort.Text = textPort.Text.Trim();
            if (textPort.Text.Length == 0)
            {
                ErrorMessage(4502);
                textPort.Focus();
                return false;
            }
            // CheckMethod.IsServerPort decides which port texts are accepted.
            if (!CheckMethod.IsServerPort(textPort.Text))
            {
                ErrorMessage(4503);
                textPort.Focus();
                return false;
            }

            // データベース名
            if (!checkAllDatabases.Checked)
            {
                // The database name is checked only outside query-databases mode. In that mode the
                // box's text is ignored here and in buttonOK_Click.
                textDBName.Text = textDBName.Text.Trim();
                if (textDBName.Text.Length == 0)
                {
                    ErrorMessage(4522);
                    textDBName.Focus();
                    return false;
                }

                // Names that INISQLConnection.IsSystemDatabases reports are refused as the single
                // watched database.
                if (INISQLConnection.IsSystemDatabases(textDBName.Text))
                {
                    ErrorMessage(4532);
                    textDBName.Focus();
                    return false;
                }
            }

            // userCD
            textUserCD.Text = textUserCD.Text.Trim();
            if (textUserCD.Text.Length == 0)
            {
                ErrorMessage(4506);
                textUserCD.Focus();
                return false;
            }

            //Password
            if (m_UpdatedPassword)
            {
                // Trimming comes before the empty test, so an all-space password counts as empty.
                // If the trim changes the text, textPassword_TextChanged clears m_ReentedPassword
                // before it is tested below, and the confirmation is shown for the trimmed value.
                textPassword.Text = textPassword.Text.Trim();
                if (textPassword.Text.Length == 0)
                {
                    ErrorMessage(4507);
                    textPassword.Focus();
                    return false;
                }

                // The re-entry dialog is shown once for each version of the text. Cancel stops the
                // check without setting m_Password.
                if (!m_ReentedPassword)
                {
                    FormReenterPassword tmpForm = new FormReenterPassword("Reenter SQL Databases User Password", textPassword.Text);
                    if (tmpForm.ShowDialog(this) == DialogResult.Cancel) return false;
                    m_ReentedPassword = true;
                }

                m_Password = textPassword.Text;
            }
            else
            {
                // The box was not edited for an existing connection, so the stored password is
                // used.
                m_Password = m_INISQLConnection.Password;
            }

            return true;
        }
        /// <summary>
        /// Works in two stages. First it connects to master and lists all database names. In
        /// single-database mode it then matches the typed name against that list and opens that
        /// database, which shows the user can open the named database and not only reach the
        /// server.
        /// </summary>
        private bool CheckConnection(out string[] outAllDBNames)
        {
            // Set first so that on every failure path the out value is an empty array and not
            // null.
            outAllDBNames = new string[] { };

            // DB接続チェック
            try
            {
                // The base string comes from GetConnectionString. The form's server, port,
                // database name, user, password and the stored connection timeout are then passed
                // with it to GetEditedConnectionString.
                using (SqlConnection cone = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString()
                                                                                                       , textFQDN.Text
                                                                                                       , Int32.Parse(textPort.Text)
                                                                                                       , "master"
                                                                , textUserCD.Text, m_Password
                                                                , m_INISQLConnection.ConnectionTimeoutSeconds)))
                {
                    cone.Open();

                    // Listing uses GetAllDBCommandTimeoutSeconds, not the m_CommandTimeout that
                    // the space queries use.
                    outAllDBNames = SQLGetDBNames.GetDBNames(cone, m_INISQLConnection.SQLHostType, m_INISQLConnection.GetAllDBCommandTimeoutSeconds);
                }
            }
            catch (Exception ex)
            {
                ErrorMessage(4533, ex.Message);
                return false;
            }

            // In query-databases mode, a successful listing is the whole check.
            if (checkAllDatabases.Checked) return true;

            // MatchDBName may rewrite textDBName to the server's casing, and the second connection
            // and the later save use that rewritten name.
            if (!MatchDBName(outAllDBNames))
            {
                ErrorMessage(4534);
                textDBName.Focus();
                return false;
            }

            try
            {
                // Uses the same credentials as the master connection, but with the matched
                // database name.
                using (SqlConnection cone = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString()
                                                                                                       , textFQDN.Text
                                                                                                       , Int32.Parse(textPort.Text)
                                                                                                       , textDBName.Text
                                                                , textUserCD.Text, m_Password
                                                                , m_INISQLConnection.ConnectionTimeoutSeconds)))
                {
                    cone.Open();
                }

            }
            catch (Exception ex)
            {
                ErrorMessage(4508, ex.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Compares case-insensitively, and the first match wins and replaces the box text.
        /// Example: "sales" against {"master", "Sales"} sets the box to "Sales" and returns true.
        /// An empty list returns false.
        /// </summary>
        private bool MatchDBName(string[] inDBNames)
        {
            string test = textDBName.Text.ToLower();

            foreach (string id in inDBNames)
            {
                if (test == id.ToLower())
                {
                    textDBName.Text = id;
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// For a new connection it uses the ConnectionString_SQLAuth template, and for an existing
        /// one its stored string. CheckData saves this same base string as the connection's
        /// ConnectionString.
        /// </summary>
        private string GetConnectionString()
        {
            if (m_INISQLConnection.IsNewObject)
            {
                return INISQLServerWatch.ConnectionString_SQLAuth;
            }
            else
            {
                return m_INISQLConnection.ConnectionString;
            }
        }
        private bool CheckConnection()
        {
            // DB接続チェック
            try
            {
                using (SqlConnection cone = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString()
                                                                                                       , textFQDN.Text
                                                                                                       , Int32.Parse(textPort.Text)
                                                                                                       , textDBName.Text
                                                                , textUserCD.Text, m_Password
                                                                , m_INISQLConnection.ConnectionTimeoutSeconds)))
                {
                    cone.Open();
                }

                InformationMessage(4521);

            }
            catch (Exception ex)
            {
                ErrorMessage(4508, ex.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Nothing is written unless CheckData succeeds, including the per-database dialog at its
        /// end. After that every setting is copied from the controls and the working fields.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                string tmpConnectionString;
                if (!CheckData(out tmpConnectionString)) return;

                // Add/Update
                m_INISQLConnection.SelectDB_Enable = m_SelectDB_Enable;
                // The select, filter and timeout values edited in the sub-dialogs reach the
                // connection only here.
                m_INISQLConnection.SelectDatabases = m_SelectDatabases;
                m_INISQLConnection.FilterDB_Enable = m_FilterDB_Enable;
                m_INISQLConnection.FilterDatabases = m_FilterDatabases;
                m_INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds = m_CommandTimeout;
                // The node ID is taken from INIAgentENV on every save, not from the form.
                m_INISQLConnection.NodeID = INIAgentENV.NodeID;
                m_INISQLConnection.FQDN = textFQDN.Text;
                m_INISQLConnection.Port = Int32.Parse(textPort.Text);
                // Query-databases mode is stored as an empty DBName, which FormES_Shown reads back
                // as that mode.
                if (checkAllDatabases.Checked)
                {
                    m_INISQLConnection.DBName = String.Empty;
                }
                else
                {
                    m_INISQLConnection.DBName = textDBName.Text;
                }
                // The dialog always saves SQL authentication with the user and password it
                // checked.
                m_INISQLConnection.UseWindowsAuthentication = false;
                m_INISQLConnection.UserCD = textUserCD.Text;
                m_INISQLConnection.Password = m_Password;
                m_INISQLConnection.ConnectionString = tmpConnectionString;
                m_INISQLConnection.AutoSizing_DBMaximumSize = checkDBAutoSizing.Checked;
                // Auto sizing is stored as 0 bytes. Otherwise the typed size is converted to
                // bytes, for example "2" with GB selected becomes FileControl.GetFileSize(2, GB).
                if (checkDBAutoSizing.Checked)
                {
                    m_INISQLConnection.DBMaximumSizeBytes = 0;
                }
                else
                {
                    m_INISQLConnection.DBMaximumSizeBytes = ComputeMaximumSize(textDBMaximumSize, comboDBMaximumUnit);
                }

                m_INISQLConnection.WatchTransactionLog = checkWatchTransactionLog.Checked;
                // An unwatched log is saved as auto sizing with 0 bytes, whatever its group shows.
                if (checkWatchTransactionLog.Checked)
                {
                    m_INISQLConnection.AutoSizing_LogMaximumSize = checkLogAutoSizing.Checked;
                    if (checkLogAutoSizing.Checked)
                    {
                        m_INISQLConnection.LogMaximumSizeBytes = 0;
                    }
                    else
                    {
                        m_INISQLConnection.LogMaximumSizeBytes = ComputeMaximumSize(textLogMaximumSize, comboLogMaximumUnit);
                    }
                }
                else
                {
                    m_INISQLConnection.AutoSizing_LogMaximumSize = true;
                    m_INISQLConnection.LogMaximumSizeBytes = 0;
                }

                // DialogResult is set before Close, so the caller's ShowDialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }
        /// <summary>
        /// Runs the local checks first, then the confirmation prompt, then the network stages, and
        /// stops at the first failure. outConnectionString is filled only once every local check
        /// and both CheckConnection stages have run.
        /// </summary>
        private bool CheckData(out string outConnectionString)
        {
            // Set so the out value is defined on every early return.
            outConnectionString = string.Empty;

            // 接続チェック
            if (!CheckConnectionData()) return false;

            //maximum size
            if (!CheckMaximumSize(groupDBMaximumSize.Text, checkDBAutoSizing, textDBMaximumSize)) return false;
            // The log size is validated only when the log is watched, matching what buttonOK_Click
            // saves in that case.
            if (checkWatchTransactionLog.Checked && !CheckMaximumSize(groupLogMaximumSize.Text, checkLogAutoSizing, textLogMaximumSize)) return false;

            //Check FormE
            if (!FormEA.CheckFormE(m_FormE, this, m_INISQLConnection, textFQDN, textDBName, checkAllDatabases, INIAgentENV.NodeID)) return false;

            // DB接続に時間がかかるので、事前に知らせる
            if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, 4515) == DialogResult.Cancel) return false;

            // DBAccess NW
            string[] allDBNames;
            // The first network stage checks reachability and the database name. The list of names
            // is not needed here.
            if (!CheckConnection(out allDBNames)) return false;

            //接続文字列
            outConnectionString = GetConnectionString();

            //接続チェック
            if (!CheckConnection(outConnectionString)) return false;

            // Reached only after every target database was opened and the resulting dialog was
            // accepted.
            return true;
        }
        /// <summary>
        /// Accepts anything while auto sizing is on. Otherwise the trimmed text must parse as a
        /// double greater than zero: "" fails the first test, "abc" the second, and "0" or "-3" the
        /// third.
        /// </summary>
        private bool CheckMaximumSize(string inTitle, CheckBox inCheckBox, TextBox inTextBox)
        {
            if (inCheckBox.Checked) return true;

            inTextBox.Text = inTextBox.Text.Trim();
            if (inTextBox.Text.Length == 0)
            {
                ErrorMessage(4511);
                inTextBox.Focus();
                return false;
            }

            double num;
            if (!Double.TryParse(inTextBox.Text, out num))
            {
                ErrorMessage(4513, inTitle);
                inTextBox.Focus();
                return false;
            }

            // The negated form also rejects NaN, because every comparison with NaN is false.
            if (!(num > 0))
            {
                ErrorMessage(4514, inTitle);
                inTextBox.Focus();
                return false;
            }

            return true;
        }
        /// <summary>
        /// Maps combo index to unit, in the reverse order of SetSize: 0 is B up to 4 for TB, and
        /// any other index is PB. Double.Parse relies on CheckMaximumSize having passed, which
        /// holds for both callers because each runs after it within or after CheckData.
        /// </summary>
        private Int64 ComputeMaximumSize(TextBox inTextBox, ComboBox inComboBox)
        {
            FileControl.SizeUnit unit;

            if (inComboBox.SelectedIndex == 0) // B
            {
                unit = FileControl.SizeUnit.B;
            }
            else if (inComboBox.SelectedIndex == 1) //KB
            {
                unit = FileControl.SizeUnit.KB;
            }
            else if (inComboBox.SelectedIndex == 2) //MB
            {
                unit = FileControl.SizeUnit.MB;
            }
            else if (inComboBox.SelectedIndex == 3) // GB
            {
                unit = FileControl.SizeUnit.GB;
            }
            else if (inComboBox.SelectedIndex == 4) // TB
            {
                unit = FileControl.SizeUnit.TB;
            }
            else // PB
            {
                unit = FileControl.SizeUnit.PB;
            }

            return FileControl.GetFileSize(Double.Parse(inTextBox.Text), unit);
        }

        /// <summary>
        /// Only closes. The connection's properties are never assigned on this path.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// The timeout dialog starts from the working value. A non-Cancel result replaces
        /// m_CommandTimeout, which is saved only on OK.
        /// </summary>
        private void buttonTimeout_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                FormET dlg = new FormET();
                dlg.CommandTimeoutSeconds = m_CommandTimeout;

                if (dlg.ShowDialog(this) == DialogResult.Cancel) return;

                m_CommandTimeout = dlg.CommandTimeoutSeconds;
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Needs a working connection to fetch all names, so it runs the same two checks as Connect
        /// first. The current working selection is passed in, and the dialog's result replaces it
        /// unless the dialog is cancelled.
        /// </summary>
        private void buttonSelectDB_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                string[] allDBNames;

                if (!CheckConnectionData()) return;
                if (!CheckConnection(out allDBNames)) return;

                FormEY dlg = new FormEY("Select",
                                        m_SelectDB_Enable,
                                        allDBNames,
                                        m_SelectDatabases,
                                        false
                                       );
                if (dlg.ShowDialog(this) == DialogResult.Cancel) return;

                m_SelectDB_Enable = dlg.CheckEnable;
                m_SelectDatabases = dlg.CheckDatabase;
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Same flow as Select DB, but for the filter settings, and it passes true where Select DB
        /// passes false.
        /// </summary>
        private void buttonFilterDBs_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                string[] allDBNames;

                if (!CheckConnectionData()) return;
                if (!CheckConnection(out allDBNames)) return;

                FormEY dlg = new FormEY("Filter",
                                        m_FilterDB_Enable,
                                        allDBNames,
                                        m_FilterDatabases,
                                        true
                                       );
                if (dlg.ShowDialog(this) == DialogResult.Cancel) return;

                m_FilterDB_Enable = dlg.CheckEnable;
                m_FilterDatabases = dlg.CheckDatabase;
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Query-databases mode disables the name box and enables the Select DB and Filter DB
        /// buttons, and single-database mode does the reverse.
        /// </summary>
        private void checkAllDatabases_CheckedChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (checkAllDatabases.Checked)
                {
                    textDBName.Enabled = false;
                    buttonSelectDB.Enabled = true;
                    buttonFilterDBs.Enabled = true;
                }
                else
                {
                    textDBName.Enabled = true;
                    buttonSelectDB.Enabled = false;
                    buttonFilterDBs.Enabled = false;
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage(exp);
            }
            finally
            {
                SetCursorNormal();
            }
        }
        private bool CheckFormE()
        {
            foreach (ListViewItem li in m_FormE.listView1.Items)
            {
                INISQLConnection n = (INISQLConnection)li.Tag;
                if (Object.ReferenceEquals(m_INISQLConnection, n)) continue;

                if (textFQDN.Text == n.FQDN && Int32.Parse(textPort.Text) == n.Port)
                {
                    if (n.EditedDBName == "Query Databases")
                    {
                        ErrorMessage(4528);
                        return false;
                    }

                    if (checkAllDatabases.Checked)
                    {
                        ErrorMessage(4529);
                        return false;
                    }

                    if (textDBName.Text.ToLower() == n.DBName.ToLower())
                    {
                        ErrorMessage(4516);
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Builds one space entry per target database and shows them in FormEZ. In query mode the
        /// targets come from master through the select and filter settings, and otherwise it is the
        /// single named database. Any exception, from any database, shows one error and returns
        /// false.
        /// </summary>
        private bool CheckConnection(string inConnectionString)
        {
            try
            {
                List<DBSettingObject> list = new List<DBSettingObject>();

                if (checkAllDatabases.Checked)
                {
                    string[] dbNames;
                    using (SqlConnection cone1 = new SqlConnection(INISQLConnection.GetEditedConnectionString(inConnectionString
                                                                                                      , textFQDN.Text
                                                                                                      , Int32.Parse(textPort.Text)
                                                                                                      , "master"
                                                      , textUserCD.Text, m_Password
                                                      , m_INISQLConnection.ConnectionTimeoutSeconds)))
                    {
                        cone1.Open();

                        // Uses the working select and filter values, including edits not yet
                        // saved, so the check sees the same targets the new settings would.
                        dbNames = SQLGetDBNames.GetTargetDBNames(cone1, m_INISQLConnection.SQLHostType,
                                                                        m_SelectDB_Enable, m_SelectDatabases,
                                                                        m_FilterDB_Enable, m_FilterDatabases,
                                                                 m_CommandTimeout);
                    }

                    // Opens one connection per database in doGetDBSettingObject. A failure on any
                    // of them throws to the catch below, so the dialog is never shown with part of
                    // the list.
                    foreach (string name in dbNames)
                    {
                        string tmpDBConnectionString;
                        tmpDBConnectionString = INISQLConnection.GetEditedConnectionString(inConnectionString
                                                                                        , textFQDN.Text, Int32.Parse(textPort.Text), name,
                                                                                          textUserCD.Text, m_Password,
                                                                                          m_INISQLConnection.ConnectionTimeoutSeconds);

                        list.Add(doGetDBSettingObject(name, tmpDBConnectionString));
                    }

                }
                else
                {
                    //DB接続文字列
                    string tmpDBConnectionString;
                    tmpDBConnectionString = INISQLConnection.GetEditedConnectionString(inConnectionString
                                                                                     , textFQDN.Text, Int32.Parse(textPort.Text), textDBName.Text,
                                                                                       textUserCD.Text, m_Password,
                                                                                       m_INISQLConnection.ConnectionTimeoutSeconds);
                    list.Add(doGetDBSettingObject(textDBName.Text, tmpDBConnectionString));
                }

                FormEZ dlg = new FormEZ(list);
                // Cancelling this dialog makes CheckData fail, so OK saves nothing.
                if (dlg.ShowDialog(this) == DialogResult.Cancel) return false;

                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage(4508, ex.Message);
            }

            return false;
        }
        /// <summary>
        /// Opens the database and reads its space and file figures with m_CommandTimeout. It
        /// returns an entry whose maximum is the reported data maximum under auto sizing, or
        /// otherwise the typed size.
        /// </summary>
        private DBSettingObject doGetDBSettingObject(string inDBName, string inConnectionString)
        {
            using (SqlConnection cone = new SqlConnection(inConnectionString))
            {
                cone.Open();

                Int64 reservedBytes, unallocateBytes;
                string version;
                int dbCompatibilityLevel;
                Int64 logFileSize;
                SQLCommon.GetDBSpace(cone, m_CommandTimeout, out reservedBytes, out unallocateBytes, out version, out dbCompatibilityLevel, out logFileSize);
                Int64 dataBytes, dataMaximumBytes, logBytes, logMaximumBytes;
                SQLCommon.GetDBFileSpace(cone, m_CommandTimeout, out dataBytes, out dataMaximumBytes, out logBytes, out logMaximumBytes);
                // A reported data maximum of -1 is replaced with the current data size, so both
                // the entry's data maximum and its auto-sized maximum use that figure.
                if (dataMaximumBytes == -1)
                {
                    dataMaximumBytes = dataBytes;
                }

                Int64 maximumBytes;
                // This reads the DB auto-sizing box and text directly. CheckData has already
                // validated them before reaching this point.
                if (checkDBAutoSizing.Checked)
                {
                    maximumBytes = dataMaximumBytes;
                }
                else
                {
                    maximumBytes = ComputeMaximumSize(textDBMaximumSize, comboDBMaximumUnit);
                }

                return new DBSettingObject(inDBName, dataMaximumBytes, reservedBytes, unallocateBytes, maximumBytes, String.Empty);
            }
        }
    }
}
