/*
 * Edits the Condition service's removal interval and its list of file-removal rules, each held as
 * an INIRemoveFile object in the Tag of a list item. Shown loads the interval text and one new
 * INIRemoveFile per stored rule. Selecting an item copies its rule into the edit fields; Add and
 * Update validate those fields with CheckRule and write them into a rule through SetRule; Remove
 * deletes the selected item after confirmation. Only OK writes to
 * INIConditionSRV_RemoveFile.INIInstance: it checks the interval, collects the Tag objects in list
 * order, assigns both values and calls Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// The Condition service's own file removal (UCSConditionSRV_RemoveFile.ini): how often it runs
    /// and the rules, each a folder, a file mask, sub folders or not, and how many hours files are
    /// kept. The list holds copies of the rules; OK saves them through INIConditionSRV_RemoveFile,
    /// Cancel saves nothing.
    /// </summary>
    public partial class FormD : FormBase
    {
        public FormD()
        {
            InitializeComponent();
        }

        private void FormD_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                textIntervalHours.Text = INIConditionSRV_RemoveFile.INIInstance.OtherFileIntervalHours.ToString();
                foreach (INIRemoveFile l_Rule in INIConditionSRV_RemoveFile.INIInstance.OtherFiles)
                {
                    // Each rule is rebuilt from its CSVString into a new object, so edits made in
                    // this form change only that object and not the one held by the instance until
                    // OK assigns the list.
                    AddRule(new INIRemoveFile(l_Rule.CSVString));
                }
                if (listRemoveFiles.Items.Count == 0)
                {
                    // A new rule starts from the defaults of an INIRemoveFile.
                    ShowRule(new INIRemoveFile(bool.TrueString));
                    // With no item selected no selection event fires, so Update and Remove are
                    // disabled here directly.
                    SetEnable();
                }
                else
                {
                    // Selecting the first item raises ItemSelectionChanged, which fills the edit
                    // fields and enables Update and Remove.
                    listRemoveFiles.Items[0].Selected = true;
                }
                buttonOK.Focus();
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

        private ListViewItem AddRule(INIRemoveFile inRule)
        {
            // The item's six texts come from GetTexts, and the Tag keeps the rule itself, which
            // selection, Update and OK read back; the item is returned so Add can select it.
            ListViewItem l_Item = new ListViewItem(GetTexts(inRule));
            l_Item.Tag = inRule;
            listRemoveFiles.Items.Add(l_Item);
            return l_Item;
        }

        /// <summary>
        /// The list's columns: Enable, Folder, File Mask, Sub Folders, Remove Sub Folders, Keep.
        /// </summary>
        private static string[] GetTexts(INIRemoveFile inRule)
        {
            // buttonUpdate_Click copies this array into SubItems by index, so the entries must
            // stay in column order and match the six columns.
            return new string[] { GetYesNo(inRule.Enable), inRule.FolderPath, inRule.FileMask,
                GetYesNo(inRule.WatchSubFolder), GetYesNo(inRule.RemoveSubFolder), inRule.KeepLimitHours.ToString() };
        }

        private static string GetYesNo(bool inValue)
        {
            return inValue ? "Yes" : "No";
        }

        private void ShowRule(INIRemoveFile inRule)
        {
            checkEnable.Checked = inRule.Enable;
            textFolderPath.Text = inRule.FolderPath;
            textFileMask.Text = inRule.FileMask;
            checkWatchSubFolder.Checked = inRule.WatchSubFolder;
            checkRemoveSubFolder.Checked = inRule.RemoveSubFolder;
            textKeepLimitHours.Text = inRule.KeepLimitHours.ToString();
        }

        private void SetEnable()
        {
            buttonUpdate.Enabled = listRemoveFiles.SelectedItems.Count != 0;
            buttonRemove.Enabled = listRemoveFiles.SelectedItems.Count != 0;
        }

        private void listRemoveFiles_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The event also fires for the item losing its selection; when nothing is selected the
            // fields keep the last shown values, so they can serve as the start of a new rule.
            if (listRemoveFiles.SelectedItems.Count != 0)
            {
                ShowRule((INIRemoveFile)listRemoveFiles.SelectedItems[0].Tag);
            }
            SetEnable();
        }

        private void buttonFolderPath_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The browser opens at the folder already typed; on Cancel the text is left as it
                // was.
                folderBrowserDialog1.SelectedPath = textFolderPath.Text;
                if (folderBrowserDialog1.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                textFolderPath.Text = folderBrowserDialog1.SelectedPath;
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

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int l_KeepLimitHours;
                if (CheckRule(out l_KeepLimitHours) == false)
                {
                    return;
                }
                // The new rule gets the INIRemoveFile defaults first and then every field from the
                // form; selecting the new item, with MultiSelect off, deselects the previous one
                // and shows the new rule.
                INIRemoveFile l_Rule = new INIRemoveFile(bool.TrueString);
                SetRule(l_Rule, l_KeepLimitHours);
                AddRule(l_Rule).Selected = true;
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

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int l_KeepLimitHours;
                // The selection test comes first, so with nothing selected CheckRule does not run
                // and the fields are not trimmed or reported.
                if (listRemoveFiles.SelectedItems.Count == 0 || CheckRule(out l_KeepLimitHours) == false)
                {
                    return;
                }
                ListViewItem l_Item = listRemoveFiles.SelectedItems[0];
                // The rule in the Tag is changed in place, then the item's texts are refreshed
                // from it.
                SetRule((INIRemoveFile)l_Item.Tag, l_KeepLimitHours);
                string[] l_Texts = GetTexts((INIRemoveFile)l_Item.Tag);
                for (int l_Index = 0; l_Index < l_Texts.Length; l_Index++)
                {
                    l_Item.SubItems[l_Index].Text = l_Texts[l_Index];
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
        /// The keep time is taken from the value CheckRule parsed rather than read again from the
        /// text box.
        /// </summary>
        private void SetRule(INIRemoveFile inRule, int inKeepLimitHours)
        {
            inRule.Enable = checkEnable.Checked;
            inRule.FolderPath = textFolderPath.Text;
            inRule.FileMask = textFileMask.Text;
            inRule.WatchSubFolder = checkWatchSubFolder.Checked;
            inRule.RemoveSubFolder = checkRemoveSubFolder.Checked;
            inRule.KeepLimitHours = inKeepLimitHours;
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listRemoveFiles.SelectedItems.Count == 0)
                {
                    return;
                }
                if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 2301) == DialogResult.Cancel)
                {
                    return;
                }
                // After removal nothing is selected, so SetEnable turns Update and Remove off; the
                // edit fields still hold the removed rule's values.
                listRemoveFiles.SelectedItems[0].Remove();
                SetEnable();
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
        /// The rule's folder and mask are trimmed in place; the folder need not exist yet (the
        /// service skips a missing folder).
        /// </summary>
        private bool CheckRule(out int outKeepLimitHours)
        {
            // The out value is set first because the early returns before TryParse must still
            // assign it.
            outKeepLimitHours = 0;
            textFolderPath.Text = textFolderPath.Text.Trim();
            if (textFolderPath.Text.Length == 0)
            {
                ErrorMessage(2302);
                textFolderPath.Focus();
                return false;
            }
            textFileMask.Text = textFileMask.Text.Trim();
            if (textFileMask.Text.Length == 0)
            {
                ErrorMessage(2303);
                textFileMask.Focus();
                return false;
            }
            textKeepLimitHours.Text = textKeepLimitHours.Text.Trim();
            // Zero is accepted, negatives and non-numbers are not: "48" gives 48, while "-1" and
            // "2d" fail with message 2304.
            if (int.TryParse(textKeepLimitHours.Text, out outKeepLimitHours) == false || outKeepLimitHours < 0)
            {
                ErrorMessage(2304);
                textKeepLimitHours.Focus();
                return false;
            }
            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // 1 to 24 hours, as INIConditionSRV_RemoveFile.OtherFileIntervalHours allows.
                int l_IntervalHours;
                textIntervalHours.Text = textIntervalHours.Text.Trim();
                // For example " 6 " is trimmed and accepted as 6, while "0" or "25" is rejected
                // and nothing is saved.
                if (int.TryParse(textIntervalHours.Text, out l_IntervalHours) == false || l_IntervalHours < 1 || l_IntervalHours > 24)
                {
                    ErrorMessage(2305);
                    textIntervalHours.Focus();
                    return;
                }
                List<INIRemoveFile> l_Rules = new List<INIRemoveFile>();
                // Only the Tag rules are saved, in list order; values typed in the rule fields but
                // not applied with Add or Update are dropped, and an empty list saves an empty
                // array.
                foreach (ListViewItem l_Item in listRemoveFiles.Items)
                {
                    l_Rules.Add((INIRemoveFile)l_Item.Tag);
                }
                INIConditionSRV_RemoveFile.INIInstance.OtherFileIntervalHours = l_IntervalHours;
                INIConditionSRV_RemoveFile.INIInstance.OtherFiles = l_Rules.ToArray();
                INIConditionSRV_RemoveFile.INIInstance.Save();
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

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The copied rules are discarded with the form, and
            // INIConditionSRV_RemoveFile.INIInstance is left untouched.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
