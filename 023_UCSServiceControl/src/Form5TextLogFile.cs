/*
 * Edits one watched text log's settings in a dialog that fills its controls from a settings object
 * and writes them back only after every check passes. Load fills the fields from the given object,
 * or from defaults when there is none. It then sets which fields are usable through
 * doRefreshEnabled, which runs again whenever the rotation choice or a watch box changes. OK runs
 * CheckData, which trims each text box and checks the fields in order. It then creates the object
 * for a new log and copies every control into it. No file is written here; saving is left to the
 * caller.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// One watched text log (INITextLogWatch_File): OK writes the fields into the object, which
    /// Form5 saves with its own OK; Cancel leaves it untouched. Without an object it makes a new
    /// one, named by the settings name (UCSTextLogWatch_&lt;name&gt;.ini). The owner must be Form5,
    /// whose list the name must not be in.
    /// </summary>
    public partial class Form5TextLogFile : FormBase
    {
        /// <summary>
        /// Null for a new log until OK creates it; for an existing log it is the caller's object
        /// and is changed in place.
        /// </summary>
        private INITextLogWatch_File m_INITextLogWatch_File;

        /// <summary>
        /// Read by the caller after OK to get the object, including one made here for a new log.
        /// </summary>
        public INITextLogWatch_File TextLogWatchFile
        {
            get { return m_INITextLogWatch_File; }
        }

        public Form5TextLogFile(INITextLogWatch_File inINITextLogWatch_File)
        {
            InitializeComponent();
            m_INITextLogWatch_File = inINITextLogWatch_File;
        }

        private void Form5TextLogFile_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // A new log shows the defaults INITextLogWatch_File reads from a file that does not
                // exist (a fresh temp name).
                INITextLogWatch_File localFile = m_INITextLogWatch_File ?? new INITextLogWatch_File(new INIFile(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini", false));
                textName.Text = (m_INITextLogWatch_File == null) ? string.Empty : Form5.GetName(m_INITextLogWatch_File);
                // An existing log's name is shown read only, because it is part of its settings
                // file name.
                textName.ReadOnly = (m_INITextLogWatch_File != null);
                checkEnable.Checked = localFile.IsEnable;
                textFileDescription.Text = localFile.FileDescription;
                textFolderPath.Text = localFile.FolderPath;
                // Mask and regular expression patterns are stored apart: the box shows the mask
                // when the type is mask, otherwise the regular expression.
                radioWindowsFileMask.Checked = (localFile.FileNameCheckType == INITextLogWatch_File.FileNameCheckTypeCode.WindowsFileMask);
                radioRegularExpression.Checked = !radioWindowsFileMask.Checked;
                textFileNamePattern.Text = radioWindowsFileMask.Checked ? localFile.FileNameByWindowsMask : localFile.FileNamePattern;
                // The combos list the codes in their declared order.
                comboTextEncodeType.SelectedIndex = (localFile.TextEncodeType == INITextLogWatch_File.TextEncodeTypeCode.UTF8) ? 1 : 0;
                comboLineDelimiterType.SelectedIndex = (int)localFile.LineDelimiterType;
                // Index 1 is rotation 3; any other code shows as index 0.
                comboLogRotation.SelectedIndex = (localFile.LogRotation == INITextLogWatch_File.LogRotationCode.LogRotation3) ? 1 : 0;
                textLogRotation3_FileName.Text = localFile.LogRotation3_FileName;
                checkWatchTargetFolder.Checked = localFile.IsWatchTargetFolder;
                checkWatchSubFolder.Checked = localFile.IsWatchSubFolder;
                checkWatchRecursiveSubFolder.Checked = localFile.IsWatchRecursiveSubFolder;
                textSubFolderNamePattern.Text = localFile.SubFolderNamePattern;
                // Run once more after all values are set, so the enabled states match the loaded
                // values.
                doRefreshEnabled();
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
        /// Wired to the rotation combo and the three watch boxes, so the dependent fields follow
        /// each change.
        /// </summary>
        private void control_Changed(object sender, EventArgs e)
        {
            doRefreshEnabled();
        }

        /// <summary>
        /// The rotation 3 file name is usable only with rotation 3, and the recursion box and sub
        /// folder pattern only while sub folders are watched. Disabled fields keep their text, and
        /// OK still writes it.
        /// </summary>
        private void doRefreshEnabled()
        {
            textLogRotation3_FileName.Enabled = (comboLogRotation.SelectedIndex == 1);
            checkWatchRecursiveSubFolder.Enabled = checkWatchSubFolder.Checked;
            textSubFolderNamePattern.Enabled = checkWatchSubFolder.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // On failure CheckData has already shown the message and focused the field, and
                // the dialog stays open.
                if (!CheckData()) return;
                if (m_INITextLogWatch_File == null)
                {
                    // A new log's settings file is UCSTextLogWatch_<name>.ini in the settings
                    // folder; the name web gives UCSTextLogWatch_web.ini, which Form5.GetName
                    // turns back into web.
                    m_INITextLogWatch_File = new INITextLogWatch_File(new INIFile(INISystem.INIFileFolderPath, "UCSTextLogWatch_" + textName.Text + ".ini", false));
                }
                m_INITextLogWatch_File.IsEnable = checkEnable.Checked;
                m_INITextLogWatch_File.FileDescription = textFileDescription.Text;
                m_INITextLogWatch_File.FolderPath = textFolderPath.Text;
                // Only the pattern of the chosen type is replaced; the other one keeps its stored
                // value.
                if (radioWindowsFileMask.Checked)
                {
                    m_INITextLogWatch_File.FileNameCheckType = INITextLogWatch_File.FileNameCheckTypeCode.WindowsFileMask;
                    m_INITextLogWatch_File.FileNameByWindowsMask = textFileNamePattern.Text;
                }
                else
                {
                    m_INITextLogWatch_File.FileNameCheckType = INITextLogWatch_File.FileNameCheckTypeCode.RegularExpression;
                    m_INITextLogWatch_File.FileNamePattern = textFileNamePattern.Text;
                }
                m_INITextLogWatch_File.TextEncodeType = (comboTextEncodeType.SelectedIndex == 1) ? INITextLogWatch_File.TextEncodeTypeCode.UTF8 : INITextLogWatch_File.TextEncodeTypeCode.Shift_JIS;
                // The reverse of the cast in Load: indexes 0, 1 and 2 give the codes in their
                // declared order.
                m_INITextLogWatch_File.LineDelimiterType = (LineDelimiterTypeCode)comboLineDelimiterType.SelectedIndex;
                m_INITextLogWatch_File.LogRotation = (comboLogRotation.SelectedIndex == 1) ? INITextLogWatch_File.LogRotationCode.LogRotation3 : INITextLogWatch_File.LogRotationCode.LogRotation1;
                m_INITextLogWatch_File.LogRotation3_FileName = textLogRotation3_FileName.Text;
                m_INITextLogWatch_File.IsWatchTargetFolder = checkWatchTargetFolder.Checked;
                m_INITextLogWatch_File.IsWatchSubFolder = checkWatchSubFolder.Checked;
                m_INITextLogWatch_File.IsWatchRecursiveSubFolder = checkWatchRecursiveSubFolder.Checked;
                m_INITextLogWatch_File.SubFolderNamePattern = textSubFolderNamePattern.Text;
                // Tells the caller that the object was filled; Cancel closes the dialog without
                // reaching this line.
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
        /// Checks in field order and stops at the first failure, focusing that field.
        /// </summary>
        private bool CheckData()
        {
            // Trimmed values are written back to the boxes, so the checks and what OK stores both
            // see them.
            textName.Text = textName.Text.Trim();
            textFileDescription.Text = textFileDescription.Text.Trim();
            textFolderPath.Text = textFolderPath.Text.Trim();
            textFileNamePattern.Text = textFileNamePattern.Text.Trim();
            textLogRotation3_FileName.Text = textLogRotation3_FileName.Text.Trim();
            textSubFolderNamePattern.Text = textSubFolderNamePattern.Text.Trim();
            string localError;
            // Name checks apply only to a new log, since an existing log's name is read only.
            if (m_INITextLogWatch_File == null)
            {
                if (textName.Text.Length == 0)
                {
                    return doError(1312, textName);
                }
                // The name becomes part of a file name.
                if (!Regex.IsMatch(textName.Text, "^[A-Za-z0-9_-]+$"))
                {
                    // For example, web-01 passes, while a space or a dot, as in web.log, fails
                    // here.
                    return doError(1313, textName);
                }
                // Owner must be Form5, shown through ShowDialog(this), or this cast throws. The
                // compare ignores case, so Web clashes with an existing web.
                foreach (ListViewItem localItem in ((Form5)Owner).listView1.Items)
                {
                    if (string.Compare(localItem.Text, textName.Text, true) == 0)
                    {
                        return doError(1314, textName, textName.Text);
                    }
                }
            }
            if (textFolderPath.Text.Length == 0)
            {
                return doError(1301, textFolderPath);
            }
            // The watch expands %name% environment variables in the folder; a folder made later is
            // allowed after asking.
            string localWatchFolderPath = Environment.ExpandEnvironmentVariables(textFolderPath.Text);
            // A folder such as %TEMP%\logs is checked after expansion, and the expanded path
            // appears in the question. Yes goes on; No focuses the folder box and fails.
            if (!Directory.Exists(localWatchFolderPath) && ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1302, localWatchFolderPath) != DialogResult.Yes)
            {
                textFolderPath.Focus();
                return false;
            }
            // An empty pattern fails for both types. Only a regular expression is also checked for
            // syntax below, with its error text put into message 1304.
            if (textFileNamePattern.Text.Length == 0)
            {
                return doError(1303, textFileNamePattern);
            }
            if (radioRegularExpression.Checked && (localError = FormRegularExpression.GetRegularExpressionError(textFileNamePattern.Text)) != null)
            {
                return doError(1304, textFileNamePattern, localError);
            }
            // The file name is required only with rotation 3.
            if (comboLogRotation.SelectedIndex == 1 && textLogRotation3_FileName.Text.Length == 0)
            {
                return doError(1306, textLogRotation3_FileName);
            }
            // At least one of the folder itself or its sub folders must be watched.
            if (!checkWatchTargetFolder.Checked && !checkWatchSubFolder.Checked)
            {
                return doError(1308, checkWatchTargetFolder);
            }
            // The sub folder pattern is checked as a regular expression only while sub folders are
            // watched.
            if (checkWatchSubFolder.Checked && (localError = FormRegularExpression.GetRegularExpressionError(textSubFolderNamePattern.Text)) != null)
            {
                return doError(1307, textSubFolderNamePattern, localError);
            }
            return true;
        }

        /// <summary>
        /// Shows the message with its values, focuses the field and returns false, so each check
        /// can end with return doError(...).
        /// </summary>
        private bool doError(int inMessageCD, Control inControl, params string[] inMessageValues)
        {
            ErrorMessage(inMessageCD, inMessageValues);
            inControl.Focus();
            return false;
        }
    }
}
