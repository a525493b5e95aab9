using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// The version of this installation (the UCS product version the programs are built with).
    /// </summary>
    public partial class FormUCSVersion : FormBase
    {
        public FormUCSVersion()
        {
            InitializeComponent();
            labelVersion.Text = lorrevia.com.UCS.Common.Version.VersionFullString;
            labelCopyright.Text = "Copyright (C) " + lorrevia.com.UCS.Common.Version.CopyRight_LastYear;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
