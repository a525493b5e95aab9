/*
 * Edits the list of watched text logs and the shared thread limit, holding every change in memory
 * until OK. Load turns each settings object into a list row whose Tag holds that object. Add and
 * Edit pass an object to the Form5TextLogFile dialog, which fills it in, and the row is then
 * redrawn from it. Remove only queues the row's settings file path, so nothing on disk changes
 * before OK. OK checks the thread limit, saves every remaining row, deletes queued files that no
 * row still uses, and then saves the limit, in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// The text log watch: the watched logs, one settings file UCSTextLogWatch_&lt;name&gt;.ini each
    /// (INITextLogWatch_File, edited in Form5TextLogFile), and the thread count of UCSTextLogWatch.ini.
    /// Each row's Tag is its INITextLogWatch_File. OK writes the rows' files, deletes the files of
    /// removed rows and saves INITextLogWatch; Cancel writes nothing.
    /// </summary>
    public partial class Form5 : FormBase
    {
        /// <summary>
        /// Settings files of the rows removed since the form opened; deleted by OK.
        /// </summary>
        private List<string> m_RemovedFilePaths = new List<string>();

        public Form5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A failure while reading is shown, but the form still opens and keeps the rows added
        /// before the failure.
        /// </summary>
        private void Form5_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                foreach (INITextLogWatch_File localFile in INITextLogWatch_File.GetINITextLogWatch())
                {
                    doSetItem(listView1.Items.Add(string.Empty), localFile);
                }
                textMaxThreadCount.Text = INITextLogWatch.MaxThreadCount.ToString();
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
        /// The name part of UCSTextLogWatch_&lt;name&gt;.ini.
        /// </summary>
        public static string GetName(INITextLogWatch_File inFile)
        {
            string localFileName = Path.GetFileNameWithoutExtension(inFile.INIFile.INIFileName);
            // A file name such as UCSTextLogWatch_web.ini becomes UCSTextLogWatch_web above, and
            // the part after the first underscore, web, is returned. Later underscores stay, so
            // UCSTextLogWatch_a_b gives a_b. With no underscore IndexOf is -1 and the whole name
            // is returned.
            return localFileName.Substring(localFileName.IndexOf('_') + 1);
        }

        /// <summary>
        /// Fills a row from a settings object: the name as the row text, the description, folder
        /// and enabled flag as columns, and the object as Tag. It also redraws an edited row, so
        /// sub items after the first, which holds the row's own text, are dropped first; the redraw
        /// then replaces the columns instead of adding a second set.
        /// </summary>
        private static void doSetItem(ListViewItem inItem, INITextLogWatch_File inFile)
        {
            inItem.Text = GetName(inFile);
            while (inItem.SubItems.Count > 1) inItem.SubItems.RemoveAt(1);
            inItem.SubItems.Add(inFile.FileDescription);
            inItem.SubItems.Add(inFile.FolderPath);
            inItem.SubItems.Add(inFile.IsEnable.ToString());
            inItem.Tag = inFile;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Form5TextLogFile checks the new name against this form's list, so it is shown
                // owned by this form.
                Form5TextLogFile localForm = new Form5TextLogFile(null);
                // Cancel adds no row. On OK the dialog has made a new settings object for the
                // name, but nothing is written until this form's OK.
                if (localForm.ShowDialog(this) != DialogResult.OK) return;
                ListViewItem localItem = listView1.Items.Add(string.Empty);
                doSetItem(localItem, localForm.TextLogWatchFile);
                // Selecting the new row makes it the target of Edit and Remove, which both act on
                // the first selected row.
                localItem.Selected = true;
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

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listView1.SelectedItems.Count == 0) return;
                ListViewItem localItem = listView1.SelectedItems[0];
                // The dialog writes its fields into the Tag object itself, so the row is redrawn
                // from that same object; on Cancel neither the object nor the row changes.
                if (new Form5TextLogFile((INITextLogWatch_File)localItem.Tag).ShowDialog(this) != DialogResult.OK) return;
                doSetItem(localItem, (INITextLogWatch_File)localItem.Tag);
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

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listView1.SelectedItems.Count == 0) return;
                ListViewItem localItem = listView1.SelectedItems[0];
                if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 1309, localItem.Text) != DialogResult.OK) return;
                // The file stays on disk until OK. Cancel keeps it, because the queue lives only
                // as long as this form.
                m_RemovedFilePaths.Add(((INITextLogWatch_File)localItem.Tag).INIFile.INIFilePath);
                listView1.Items.Remove(localItem);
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

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int localMaxThreadCount;
                textMaxThreadCount.Text = textMaxThreadCount.Text.Trim();
                // Accepts 1 to 100 after trimming: " 8 " becomes 8, while "0", "101" or "abc" show
                // message 1315 and keep the form open with nothing saved.
                if (!int.TryParse(textMaxThreadCount.Text, out localMaxThreadCount) || localMaxThreadCount < 1 || localMaxThreadCount > 100)
                {
                    ErrorMessage(1315);
                    textMaxThreadCount.Focus();
                    return;
                }
                List<string> localFilePaths = new List<string>();
                foreach (ListViewItem localItem in listView1.Items)
                {
                    INITextLogWatch_File localFile = (INITextLogWatch_File)localItem.Tag;
                    // Every row is saved, edited or not, and its path is recorded so that the
                    // deletions below can skip it.
                    localFile.Save();
                    localFilePaths.Add(localFile.INIFile.INIFilePath);
                }
                foreach (string localRemovedFilePath in m_RemovedFilePaths)
                {
                    // A name removed and added again keeps its (rewritten) file.
                    if (!localFilePaths.Contains(localRemovedFilePath) && File.Exists(localRemovedFilePath)) File.Delete(localRemovedFilePath);
                }
                // The limit is saved last. If a save or delete above throws, the message is shown,
                // files already written stay written and the form stays open.
                INITextLogWatch.MaxThreadCount = localMaxThreadCount;
                INITextLogWatch.Save();
                // Setting DialogResult reports OK to the code that showed this form.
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
    }
}
