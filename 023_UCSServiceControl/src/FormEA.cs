/*
 * Edits one Azure SQL monitoring record (INISQLConnection) handed in by the owning FormE, and
 * changes that record only when OK succeeds. On Shown, the record's select and filter lists and
 * command timeout are copied into fields, and the controls are filled; new records get defaults,
 * while existing ones lock the server and database inputs. Connect, Select DB and Filter DB each
 * run CheckConnectionData and then CheckConnection. Select DB and Filter DB then keep the FormEY
 * result in fields. OK runs CheckData and only then copies the controls and fields back into the
 * record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    public partial class FormEA : FormBase
    {
        /// <summary>
        /// Owner whose list view holds every configured record; CheckFormE scans it for conflicts.
        /// </summary>
        private FormE                   m_FormE;
        /// <summary>
        /// Record being edited; it is read in FormEA_Shown and written only in buttonOK_Click.
        /// </summary>
        private INISQLConnection        m_INISQLConnection;
        /// <summary>
        /// Password used for every connection string built here. CheckConnectionData sets it from
        /// the text box or from the stored record.
        /// </summary>
        private String                  m_Password;
        /// <summary>
        /// True when the password must come from the text box. It is set for new records and on any
        /// edit of the box; it is false for existing records until the user types, so the stored
        /// password is reused.
        /// </summary>
        private Boolean                 m_UpdatedPassword;
        /// <summary>
        /// True once FormReenterPassword has confirmed the current text. Each edit clears it, so a
        /// changed password is confirmed again.
        /// </summary>
        private Boolean                 m_ReentedPassword;
        /// <summary>
        /// Pending select and filter settings. FormEY edits them, CheckConnection2 uses them to
        /// choose target databases, and OK saves them.
        /// </summary>
        private Boolean                 m_SelectDB_Enable;
        private String[]                m_SelectDatabases;
        private Boolean                 m_FilterDB_Enable;
        private String[]                m_FilterDatabases;
        /// <summary>
        /// Command timeout in seconds, copied on OK. Space checks inside this dialog use this
        /// pending value.
        /// </summary>
        private Int32                   m_CommandTimeout;

        /// <summary>
        /// Only stores the owner and record; controls are filled later in FormEA_Shown.
        /// </summary>
        public FormEA(FormE inFormE, INISQLConnection inINISQLConnection)
        {
            InitializeComponent();
            m_FormE = inFormE;
            m_INISQLConnection = inINISQLConnection;
        }

        /// <summary>
        /// Any exception while loading shows a message and closes the dialog with Cancel, leaving
        /// the record unchanged.
        /// </summary>
        private void FormEA_Shown(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_SelectDB_Enable = m_INISQLConnection.SelectDB_Enable;
                m_SelectDatabases = m_INISQLConnection.SelectDatabases;
                m_FilterDB_Enable = m_INISQLConnection.FilterDB_Enable;
                m_FilterDatabases = m_INISQLConnection.FilterDatabases;
                m_CommandTimeout  = m_INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds;

                // Setting these check boxes to true raises their CheckedChanged handlers, which
                // set which size and database controls are enabled. Unit index 2 is MB in the
                // designer's B..PB list.
                if (m_INISQLConnection.IsNewObject) {
                    m_UpdatedPassword = true;
                    m_ReentedPassword = false;
                    textPort.Text = m_INISQLConnection.Port.ToString();
                    comboDBMaximumUnit.SelectedIndex = 2;
                    checkDBAutoSizing.Checked = true;
                    checkAllDatabases.Checked = true;
                }
                else {
                    // An existing record keeps its server, port and database choice, so these
                    // controls are disabled. An empty DBName means the record queries all
                    // databases.
                    m_UpdatedPassword = false;
                    m_ReentedPassword = false;
                    textFQDN.Text = m_INISQLConnection.FQDN;
                    textFQDN.Enabled = false;
                    textPort.Text = m_INISQLConnection.Port.ToString();
                    textPort.Enabled = false;
                    textDBName.Text = m_INISQLConnection.DBName;
                    if (m_INISQLConnection.DBName.Length == 0) {
                        checkAllDatabases.Checked = true;
                    }
                    else {
                        checkAllDatabases.Checked = false;
                    }
                    groupDatabase.Enabled = false;
                    textUserCD.Text = m_INISQLConnection.UserCD;
                    checkDBAutoSizing.Checked = m_INISQLConnection.AutoSizing_DBMaximumSize;
                    // Runs after checkDBAutoSizing is set because SetSize reads that check box to
                    // decide whether to show a size at all.
                    SetSize(m_INISQLConnection.DBMaximumSizeBytes, textDBMaximumSize, comboDBMaximumUnit, checkDBAutoSizing);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
                DialogResult = DialogResult.Cancel;
                Close();
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// With auto sizing checked, clears the size and selects MB. Otherwise it asks
        /// FileControl.GetFileUnit for a unit, maps it to the combo index in the designer's order
        /// (B=0 … TB=4), and sends any other unit to index 5 (PB). The text then shows the size
        /// expressed in that unit.
        /// </summary>
        private void SetSize(Int64 inSize, TextBox inTextBox, ComboBox inComboBox, CheckBox inCheckBox)
        {
            if (inCheckBox.Checked) {
                inTextBox.Text = String.Empty;
                inComboBox.SelectedIndex = 2;
                return;
            }

            FileControl.SizeUnit dbMaximumUnit = FileControl.GetFileUnit(inSize);

            if (dbMaximumUnit == FileControl.SizeUnit.B) {
                inComboBox.SelectedIndex = 0;
            }
            else if (dbMaximumUnit == FileControl.SizeUnit.KB) {
                inComboBox.SelectedIndex = 1;
            }
            else if (dbMaximumUnit == FileControl.SizeUnit.MB) {
                inComboBox.SelectedIndex = 2;
            }
            else if (dbMaximumUnit == FileControl.SizeUnit.GB) {
                inComboBox.SelectedIndex = 3;
            }
            else if (dbMaximumUnit == FileControl.SizeUnit.TB) {
                inComboBox.SelectedIndex = 4;
            }
            else {
                inComboBox.SelectedIndex = 5;
            }
            inTextBox.Text = FileControl.GetFileUnitSize(inSize, dbMaximumUnit).ToString();
        }

        /// <summary>
        /// The manual size inputs are editable only while auto sizing is off.
        /// </summary>
        private void checkDBAutoSizing_CheckedChanged(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (checkDBAutoSizing.Checked) {
                    textDBMaximumSize.Enabled = false;
                    comboDBMaximumUnit.Enabled = false;
                }
                else {
                    textDBMaximumSize.Enabled = true;
                    comboDBMaximumUnit.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Any change to the box, typed or set by code, marks the password as new and unconfirmed.
        /// </summary>
        private void textPassword_TextChanged(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_UpdatedPassword = true;
                m_ReentedPassword = false;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Query-all mode disables the single database name and enables Select DB and Filter DB;
        /// single-database mode does the reverse.
        /// </summary>
        private void checkAllDatabases_CheckedChanged(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (checkAllDatabases.Checked == true)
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
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Test only: validates, connects, and shows message 4521 on success. The list of database
        /// names is not used here.
        /// </summary>
        private void buttonConnect_Click(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (!CheckConnectionData()) {
                    return;
                }
                String[] allDBNames = null;
                if (!CheckConnection(out allDBNames)) {
                    return;
                }
                InformationMessage(4521, new String[0]);
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Checks inputs in order and stops at the first failure, focusing that box and returning
        /// false. It normalises the boxes in place, so " Host.Domain " becomes "host.domain". Later
        /// checks and CheckFormE rely on that form.
        /// </summary>
        private Boolean CheckConnectionData()
        {
            textFQDN.Text = textFQDN.Text.Trim().ToLower();
            if (textFQDN.Text.Length == 0) {
                ErrorMessage(4501, new String[0]);
                textFQDN.Focus();
                return false;
            }
            if (textFQDN.Text.StartsWith(".")) {
                ErrorMessage(4531, new String[0]);
                textFQDN.Focus();
                return false;
            }
            textPort.Text = textPort.Text.Trim();
            if (textPort.Text.Length == 0) {
                ErrorMessage(4502, new String[0]);
                textPort.Focus();
                return false;
            }
            if (!CheckMethod.IsServerPort(textPort.Text)) {
                ErrorMessage(4503, new String[0]);
                textPort.Focus();
                return false;
            }
            // The database name is required, and must not be a system database, only in
            // single-database mode.
            if (!checkAllDatabases.Checked) {
                textDBName.Text = textDBName.Text.Trim();
                if (textDBName.Text.Length == 0) {
                    ErrorMessage(4522, new String[0]);
                    textDBName.Focus();
                    return false;
                }
                if (INISQLConnection.IsSystemDatabases(textDBName.Text)) {
                    ErrorMessage(4532, new String[0]);
                    textDBName.Focus();
                    return false;
                }
            }
            textUserCD.Text = textUserCD.Text.Trim();
            if (textUserCD.Text.Length == 0) {
                ErrorMessage(4506, new String[0]);
                textUserCD.Focus();
                return false;
            }
            // Asks for re-entry only once per password text. An unchanged password on an existing
            // record uses the stored value.
            if (m_UpdatedPassword) {
                textPassword.Text = textPassword.Text.Trim();
                if (textPassword.Text.Length == 0) {
                    ErrorMessage(4507, new String[0]);
                    textPassword.Focus();
                    return false;
                }

                if (!m_ReentedPassword)
                {
                    if (new FormReenterPassword("Reenter Azure SQL Databases User Password", textPassword.Text).ShowDialog(this) == DialogResult.Cancel)
                    {
                        return false;
                    }
                    m_ReentedPassword = true;
                }
                m_Password = textPassword.Text;
            }
            else {
                m_Password = m_INISQLConnection.Password;
            }
            return true;
        }

        /// <summary>
        /// New records start from the Azure template string in INISQLServerWatch; existing ones
        /// reuse their own stored string. Callers overlay host, port, database and credentials with
        /// GetEditedConnectionString.
        /// </summary>
        private String GetConnectionString()
        {
            if (m_INISQLConnection.IsNewObject) {
                return INISQLServerWatch.ConnectionString_Azure;
            }
            else {
                return m_INISQLConnection.ConnectionString;
            }
        }

        /// <summary>
        /// First connects to master and lists database names using the record's GetAllDB timeout; a
        /// failure reports 4533 and leaves an empty array. In query-all mode that is enough.
        /// Otherwise the typed name must match a listed name, and that database is then opened
        /// directly, with failures reported as 4508.
        /// </summary>
        private bool CheckConnection(out String[] outAllDBNames)
        {
            outAllDBNames = new String[0];
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString(), textFQDN.Text, Int32.Parse(textPort.Text), "master", textUserCD.Text, m_Password, m_INISQLConnection.ConnectionTimeoutSeconds)))
                {
                    sqlConnection.Open();
                    outAllDBNames = SQLGetDBNames.GetDBNames(sqlConnection, m_INISQLConnection.SQLHostType, m_INISQLConnection.GetAllDBCommandTimeoutSeconds);
                }
            }
            catch (Exception ex)
            {
                ErrorMessage(4533, new String[] { ex.Message });
                return false;
            }

            if (checkAllDatabases.Checked)
            {
                return true;
            }
            if (!MatchDBName(outAllDBNames))
            {
                ErrorMessage(4534, new String[0]);
                textDBName.Focus();
                return false;
            }

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString(), textFQDN.Text, Int32.Parse(textPort.Text), textDBName.Text, textUserCD.Text, m_Password, m_INISQLConnection.ConnectionTimeoutSeconds)))
                {
                    sqlConnection.Open();
                }
            }
            catch (Exception ex)
            {
                ErrorMessage(4508, new String[] { ex.Message });
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares lower-cased names in list order, and the first match wins. The box is rewritten
        /// to the server's spelling, so typing "sales" when "Sales" is listed leaves "Sales" in the
        /// box.
        /// </summary>
        private Boolean MatchDBName(String[] inDBNames)
        {
            String lowerDatabase = textDBName.Text.ToLower();
            foreach (String database in inDBNames)
            {
                if (lowerDatabase == database.ToLower())
                {
                    textDBName.Text = database;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a working connection to offer the server's database names. A cancelled FormEY
        /// keeps the previous selection, and accepted changes stay in the fields until OK.
        /// </summary>
        private void buttonSelectDB_Click(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (!CheckConnectionData()) {
                    return;
                }
                String[] allDBNames = null;
                if (!CheckConnection(out allDBNames)) {
                    return;
                }
                FormEY formEY = new FormEY("Select", m_SelectDB_Enable, allDBNames, m_SelectDatabases, false);
                if (formEY.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                m_SelectDB_Enable = formEY.CheckEnable;
                m_SelectDatabases = formEY.CheckDatabase;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// All validation and network checks happen in CheckData; nothing is written to the record
        /// unless it returns true.
        /// </summary>
        private void buttonOK_Click(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                String connectionString = String.Empty;
                String nodeID = String.Empty;
                Int64 maximumSize = 0;
                if (!CheckData(out connectionString, out nodeID, out maximumSize))
                {
                    return;
                }

                m_INISQLConnection.NodeID = nodeID;
                m_INISQLConnection.FQDN = textFQDN.Text;
                m_INISQLConnection.Port = Int32.Parse(textPort.Text);

                // Query-all mode is stored as an empty DBName, which FormEA_Shown reads back as
                // checkAllDatabases checked.
                if (checkAllDatabases.Checked) {
                    m_INISQLConnection.DBName = String.Empty;
                }
                else {
                    m_INISQLConnection.DBName = textDBName.Text;
                }

                m_INISQLConnection.SelectDB_Enable = m_SelectDB_Enable;
                m_INISQLConnection.SelectDatabases = m_SelectDatabases;

                m_INISQLConnection.FilterDB_Enable = m_FilterDB_Enable;
                m_INISQLConnection.FilterDatabases = m_FilterDatabases;

                // This dialog always uses SQL authentication, turns off transaction log watching
                // and zeroes the log size settings.
                m_INISQLConnection.UseWindowsAuthentication = false;
                m_INISQLConnection.UserCD = textUserCD.Text;
                m_INISQLConnection.Password = m_Password;
                m_INISQLConnection.ConnectionString = connectionString;
                m_INISQLConnection.AutoSizing_DBMaximumSize = checkDBAutoSizing.Checked;
                m_INISQLConnection.DBMaximumSizeBytes = maximumSize;
                m_INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds = m_CommandTimeout;

                m_INISQLConnection.WatchTransactionLog = false;
                m_INISQLConnection.AutoSizing_LogMaximumSize = false;
                m_INISQLConnection.LogMaximumSizeBytes = 0;

                // DialogResult is set before Close so the caller sees OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Order runs from local input checks to file or download dialogs, the duplicate check
        /// against FormE, a user confirmation and finally network access. The out values are reset
        /// first so a failed check hands back empty or zero values.
        /// </summary>
        private Boolean CheckData(out String outConnectionString, out String outNodeID, out Int64 outMaximumSize)
        {
            outConnectionString = String.Empty;
            outNodeID = String.Empty;
            outMaximumSize = 0;

            if (!CheckConnectionData()) {
                return false;
            }
            // With auto sizing checked, this leaves outMaximumSize at 0.
            if (!CheckMaximumSize(groupWatchParameters.Text, checkDBAutoSizing, textDBMaximumSize, comboDBMaximumUnit, out outMaximumSize)) {
                return false;
            }
            if (!GetNodeIDAgentNodeType(this, m_INISQLConnection, openFileDialog1, out outNodeID)) {
                return false;
            }
            if (!CheckFormE(m_FormE, this, m_INISQLConnection, textFQDN, textDBName, checkAllDatabases, outNodeID)) {
                return false;
            }
            if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Information, 4515, new String[0]) == DialogResult.Cancel) {
                return false;
            }

            String[] allDBNames = null;
            // Repeated here even if Connect succeeded earlier, because inputs may have changed
            // since then.
            if (!CheckConnection(out allDBNames)) {
                return false;
            }
            // The unedited template or stored string is returned; it is what OK saves as the
            // record's ConnectionString.
            outConnectionString = GetConnectionString();
            // Shows the per-database space summary; cancelling it aborts OK.
            if (!CheckConnection2(outConnectionString, outMaximumSize))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Auto sizing passes with 0. Otherwise the text must be non-empty, pass
        /// CheckMethod.IsSuji, parse as a Double greater than 0, and convert to bytes that fit an
        /// Int64. The group title is inserted into the error messages.
        /// </summary>
        private Boolean CheckMaximumSize(String inTitle, CheckBox inCheckBox, TextBox inTextBox, ComboBox inComboBox, out Int64 outMaximumSize)
        {
            outMaximumSize = 0;
            if (inCheckBox.Checked)
            {
                return true;
            }

            inTextBox.Text = inTextBox.Text.Trim();
            if (inTextBox.Text.Length == 0)
            {
                ErrorMessage(4511, new String[0]);
                inTextBox.Focus();
                return false;
            }
            if (!CheckMethod.IsSuji(textDBMaximumSize.Text))
            {
                ErrorMessage(4513, new String[] { inTitle });
                inTextBox.Focus();
                return false;
            }
            Double doubleSize = 0;
            if (!Double.TryParse(inTextBox.Text, out doubleSize))
            {
                ErrorMessage(4513, new String[] { inTitle });
                inTextBox.Focus();
                return false;
            }
            if (!(doubleSize > 0))
            {
                ErrorMessage(4514, new String[] { inTitle });
                inTextBox.Focus();
                return false;
            }
            if (!ComputeMaximumSize(inTextBox, inComboBox, out outMaximumSize))
            {
                ErrorMessage(4535, new String[] { inTitle });
                inTextBox.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps the unit combo index in the designer's order. Any index other than 0 to 4 falls
        /// through to PB. GetFileSize_Overflow then converts the parsed value, and its Boolean
        /// result decides error 4535 in CheckMaximumSize.
        /// </summary>
        private Boolean ComputeMaximumSize(TextBox inTextBox, ComboBox inComboBox, out Int64 outMaximumSize)
        {
            FileControl.SizeUnit selectedUnit;
            if (comboDBMaximumUnit.SelectedIndex == 0) {
                selectedUnit = FileControl.SizeUnit.B;
            }
            else if (comboDBMaximumUnit.SelectedIndex == 1) {
                selectedUnit = FileControl.SizeUnit.KB;
            }
            else if (comboDBMaximumUnit.SelectedIndex == 2) {
                selectedUnit = FileControl.SizeUnit.MB;
            }
            else if (comboDBMaximumUnit.SelectedIndex == 3) {
                selectedUnit = FileControl.SizeUnit.GB;
            }
            else if (comboDBMaximumUnit.SelectedIndex == 4) {
                selectedUnit = FileControl.SizeUnit.TB;
            }
            else {
                selectedUnit = FileControl.SizeUnit.PB;
            }
            return (FileControl.GetFileSize_Overflow(Double.Parse(inTextBox.Text), selectedUnit, out outMaximumSize));
        }

        /// <summary>
        /// An existing record keeps its node ID with no prompt. For a new record the settings file
        /// comes from one of two sources: a user-chosen UCSDownload.ini when intelligence mode or
        /// INI download is on, or a temporary file written by FormSmartDownload. The file's OwnerID
        /// must match the agent environment and its agent type must be the Azure SQL Databases
        /// intelligence agent.
        /// </summary>
        public static Boolean GetNodeIDAgentNodeType(FormBase inMyForm, INISQLConnection inINISQLConnection, OpenFileDialog inOpenFileDialog, out String outNodeID)
        {
            outNodeID = String.Empty;
            if (!inINISQLConnection.IsNewObject)
            {
                outNodeID = inINISQLConnection.NodeID;
                return true;
            }
            Boolean delete = false;
            String iniDownloadPath;

            if (INIAgentENV.UseIntelligence || INISQLServerWatch.UseINIDownload)
            {
                inOpenFileDialog.FileName = "";
                inOpenFileDialog.Filter = "UCSDownload.ini (UCSDownload.ini)|UCSDownload.ini|All files (*.*)|*.*";
                inOpenFileDialog.FilterIndex = 1;
                inOpenFileDialog.RestoreDirectory = true;
                inOpenFileDialog.Title = "Select UCSDownload.ini";

                if (inOpenFileDialog.ShowDialog() == DialogResult.Cancel)
                {
                    return false;
                }
                iniDownloadPath = inOpenFileDialog.FileName;
            }
            else
            {
                delete = true;
                // A GUID file name keeps each download separate in the temp folder; only this
                // temporary file is marked for deletion.
                iniDownloadPath = Path.Combine(UCSEnvironments.BRGEnvironments.TempFolderPath, GUID.GetGUID() + ".dat");

                if (new FormSmartDownload(iniDownloadPath).ShowDialog(inMyForm) == DialogResult.Cancel)
                {
                    return false;
                }
            }
            try
            {
                INIDownload iNIDownload = new INIDownload(iniDownloadPath);
                if (INIAgentENV.OwnerID != iNIDownload.OwnerID)
                {
                    inMyForm.ErrorMessage(4504, new String[0]);
                    return false;
                }
                if (iNIDownload.AgentNodeType != AgentNodeTypeCode.UCS_AZURE_SQL_DATABASES_INTELLIGENCE_AGENT)
                {
                    inMyForm.ErrorMessage(4505, new String[0]);
                    return false;
                }

                outNodeID = iNIDownload.NodeID;
                return true;
            }
            finally
            {
                // Cleanup runs on success, failure or exception. Delete errors are swallowed so
                // they cannot replace the result or the original exception.
                try
                {
                    if (delete)
                    {
                        FileInfo fin = new FileInfo(iniDownloadPath);
                        if (fin.Exists)
                        {
                            fin.Delete();
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Checks every other record in the owner's list; the Object casts force a reference
        /// comparison so the record being edited is skipped. For the same FQDN it rejects: another
        /// record whose EditedDBName is "Query Databases" (4528), this dialog in query-all mode
        /// (4529), or the same database name ignoring case (4516). Node IDs and FQDNs must pair one
        /// to one. If host h1 is already set with node N1, a new h1 entry with node N1 passes, but
        /// one with node N2 fails with 4518.
        /// </summary>
        public static Boolean CheckFormE(FormE inFormE, FormBase inMyForm, INISQLConnection inINISQLConnection, TextBox inTextFQDN, TextBox inTextDBName, CheckBox inCheckAllDatabases, String inNodeID)
        {
            foreach (ListViewItem item in inFormE.listView1.Items)
            {
                INISQLConnection iNISQLConnection = (INISQLConnection)item.Tag;
                if ((Object)iNISQLConnection != (Object)inINISQLConnection)
                {
                    if (inTextFQDN.Text == iNISQLConnection.FQDN)
                    {
                        if (iNISQLConnection.EditedDBName == "Query Databases")
                        {
                            inMyForm.ErrorMessage(4528, new String[0]);
                            return false;
                        }
                        if (inCheckAllDatabases.Checked)
                        {
                            inMyForm.ErrorMessage(4529, new String[0]);
                            return false;
                        }
                        if (inTextDBName.Text.ToLower() == iNISQLConnection.DBName.ToLower())
                        {
                            inMyForm.ErrorMessage(4516, new String[0]);
                            return false;
                        }
                    }
                    if (inNodeID == iNISQLConnection.NodeID && inTextFQDN.Text != iNISQLConnection.FQDN)
                    {
                        inMyForm.ErrorMessage(4517, new String[0]);
                        return false;
                    }
                    if (inTextFQDN.Text == iNISQLConnection.FQDN && inNodeID != iNISQLConnection.NodeID)
                    {
                        inMyForm.ErrorMessage(4518, new String[0]);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gathers current space figures for each target database and shows them in FormEZ. Any
        /// exception, such as one unreachable database, reports 4508 and fails the whole OK.
        /// </summary>
        private Boolean CheckConnection2(String inConnectionString, Int64 inMaximumSize)
        {
            try
            {
                List<DBSettingObject> listDBSetting = new List<DBSettingObject>();
                // GetAzureMaximumSize sets dbStatus and azureMaximumSizeUnit anew for each database.
                String dbStatus = String.Empty;
                Int64 azureCurrentSize         = 0;
                Int64 azureMaximumSizeBytes    = 0;
                Int64 azureMaximumSizeUnit     = 0;
                String azureMaximumSizeBytesOrUnit = String.Empty;
                Int32 rows = 0;
                Int64 logUsedBytes = 0;

                // In query-all mode, master returns the target names after the pending select and
                // filter settings and timeout are applied, then each database is opened in turn.
                if (checkAllDatabases.Checked)
                {
                    String[] dbNames;
                    using (SqlConnection sqlConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(inConnectionString, textFQDN.Text, Int32.Parse(textPort.Text), "master", textUserCD.Text, m_Password, m_INISQLConnection.ConnectionTimeoutSeconds)))
                    {
                        sqlConnection.Open();
                        dbNames = SQLGetDBNames.GetTargetDBNames(sqlConnection, m_INISQLConnection.SQLHostType, m_SelectDB_Enable, m_SelectDatabases, m_FilterDB_Enable, m_FilterDatabases, m_CommandTimeout);
                    }

                    foreach (String dbName in dbNames)
                    {
                        using (SqlConnection sqlConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(inConnectionString, textFQDN.Text, Int32.Parse(textPort.Text), dbName, textUserCD.Text, m_Password, m_INISQLConnection.ConnectionTimeoutSeconds)))
                        {
                            sqlConnection.Open();
                            SQLCommon.GetDBSpace(sqlConnection, m_CommandTimeout, out azureCurrentSize, out azureMaximumSizeBytes, out azureMaximumSizeBytesOrUnit, out rows, out logUsedBytes);
                            SQLCommon.GetAzureMaximumSize(sqlConnection, m_CommandTimeout, dbName, out dbStatus, out azureMaximumSizeUnit);
                            Int64 settingMaximumSize = 0;
                            // With auto sizing, the monitored limit is the Azure maximum just read
                            // for this database; otherwise it is the byte size entered in the
                            // dialog.
                            if (checkDBAutoSizing.Checked)
                            {
                                settingMaximumSize = azureMaximumSizeUnit;
                            }
                            else
                            {
                                settingMaximumSize = inMaximumSize;
                            }
                            listDBSetting.Add(new DBSettingObject(dbName, azureMaximumSizeUnit, azureCurrentSize, azureMaximumSizeBytes, settingMaximumSize, dbStatus));
                        }
                    }
                }
                else
                {
                    using (SqlConnection sqlConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(inConnectionString, textFQDN.Text, Int32.Parse(textPort.Text), textDBName.Text, textUserCD.Text, m_Password, m_INISQLConnection.ConnectionTimeoutSeconds)))
                    {
                        sqlConnection.Open();
                        SQLCommon.GetDBSpace(sqlConnection, m_CommandTimeout, out azureCurrentSize, out azureMaximumSizeBytes, out azureMaximumSizeBytesOrUnit, out rows, out logUsedBytes);
                        SQLCommon.GetAzureMaximumSize(sqlConnection, m_CommandTimeout, textDBName.Text, out dbStatus, out azureMaximumSizeUnit);
                        Int64 settingMaximumSize = 0;
                        if (checkDBAutoSizing.Checked)
                        {
                            settingMaximumSize = azureMaximumSizeUnit;
                        }
                        else
                        {
                            settingMaximumSize = inMaximumSize;
                        }
                        listDBSetting.Add(new DBSettingObject(textDBName.Text, azureMaximumSizeUnit, azureCurrentSize, azureMaximumSizeBytes, settingMaximumSize, dbStatus));
                    }
                }
                if (new FormEZ(listDBSetting).ShowDialog(this) == DialogResult.Cancel)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage(4508, new String[] { ex.Message });
                return false;
            }
        }

        /// <summary>
        /// Same flow as Select DB, but edits the filter settings. The pending values are saved only
        /// on OK.
        /// </summary>
        private void buttonFilterDBs_Click(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (!CheckConnectionData()) {
                    return;
                }
                String[] allDBNames = null;
                if (!CheckConnection(out allDBNames)) {
                    return;
                }
                FormEY formEY = new FormEY("Filter", m_FilterDB_Enable, allDBNames, m_FilterDatabases, true);
                if (formEY.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                m_FilterDB_Enable = formEY.CheckEnable;
                m_FilterDatabases = formEY.CheckDatabase;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Closes with Cancel and leaves the record unchanged.
        /// </summary>
        private void buttonCancel_Click(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void buttonTimeout_Click(Object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // FormET starts from the pending value; cancelling it keeps that value unchanged.
                FormET formET = new FormET();
                formET.CommandTimeoutSeconds = m_CommandTimeout;
                if (formET.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                m_CommandTimeout = formET.CommandTimeoutSeconds;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }
    }
}
