/*
 * Lets the user view, browse for and confirm the UCS root folder as one page of a multi-page
 * dialog sequence. Shown fills the text box from INISystem, the browse button replaces the text
 * with a folder picked in a dialog, and Next trims, checks and normalizes the path, stores it,
 * then closes. Every handler runs under a wait cursor and shows any exception as a message instead
 * of letting it escape.
 */
using System;
using System.IO;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace UCSServiceControl
{
    public partial class FormWizard01 : FormBase
    {
        /// <summary>
        /// Wizard page of the central unit only: the UCS root folder that holds the monitor, mail
        /// and statistics data of every owner. The caller reads Previous and Next after the form
        /// closes.
        /// </summary>
        private bool m_Previous;
        /// <summary>
        /// Both flags start false and each is set only by its own button just before Close, so
        /// closing the window by its frame leaves both false.
        /// </summary>
        private bool m_Next;

        public bool Previous
        {
            get { return m_Previous; }
        }

        public bool Next
        {
            get { return m_Next; }
        }

        public FormWizard01()
        {
            InitializeComponent();

            m_Previous = false;
            m_Next = false;

            this.textDescription.Text = MyResource.GetMessage(3101);
        }

        private void FormWizard01_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                this.textUCSRootFolderPath.Text = INISystem.UCSRootFolderPath;
                this.textUCSRootFolderPath.Focus();
                // Puts the caret after the loaded path so the user can type straight onto its end.
                this.textUCSRootFolderPath.Select(this.textUCSRootFolderPath.Text.Length, 0);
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

        private void buttonUCSRootFolderPath_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The dialog opens on the typed path; Cancel returns early and leaves the box as
                // it was, while the finally block still restores the cursor.
                this.folderBrowserDialog1.SelectedPath = this.textUCSRootFolderPath.Text;
                if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.Cancel) return;
                this.textUCSRootFolderPath.Text = this.folderBrowserDialog1.SelectedPath;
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

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_Previous = true;
                this.Close();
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
        /// A changed folder is set at once: INISystem writes UCSSystem.ini and moves the pool,
        /// mail and statistics folders under the new root.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The trimmed text is written back so the box shows exactly the value that is
                // checked and stored.
                this.textUCSRootFolderPath.Text = this.textUCSRootFolderPath.Text.Trim();
                if (this.textUCSRootFolderPath.Text.Length == 0)
                {
                    ErrorMessage(3102);
                    this.textUCSRootFolderPath.Focus();
                    return;
                }
                string lUCSRootFolderPath;
                try
                {
                    // GetFullPath makes a relative entry absolute against the process's current
                    // directory, e.g. data with C:\UCS current becomes C:\UCS\data; a malformed
                    // path throws and is reported as message 3103 with the exception text.
                    lUCSRootFolderPath = Path.GetFullPath(this.textUCSRootFolderPath.Text);
                }
                catch (Exception exPath)
                {
                    ErrorMessage(3103, exPath.Message);
                    this.textUCSRootFolderPath.Focus();
                    return;
                }
                if (lUCSRootFolderPath != INISystem.UCSRootFolderPath)
                {
                    INISystem.UCSRootFolderPath = lUCSRootFolderPath;
                }
                // Reached only after the setter returns; if it throws, the outer catch shows the
                // message, the page stays open and Next stays false.
                m_Next = true;
                this.Close();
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
