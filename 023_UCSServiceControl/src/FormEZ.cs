using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// Size preview of the databases a connection will watch (FormES, FormEA, FormER call it from
    /// their OK). OK accepts the connection; Cancel returns to the connection dialog.
    /// </summary>
    public partial class FormEZ : FormBase
    {
        public FormEZ(List<DBSettingObject> inDBSettingObjects)
        {
            InitializeComponent();

            foreach (DBSettingObject localDBSettingObject in inDBSettingObjects)
            {
                ListViewItem localItem = new ListViewItem(new string[] {
                    localDBSettingObject.DBName,
                    doEditSize(localDBSettingObject.DBMaximumSizeBytes),
                    doEditSize(localDBSettingObject.AllocatedSizeBytes),
                    doEditSize(localDBSettingObject.UsedSizeBytes),
                    doEditSize(localDBSettingObject.SettingMaximumSizeBytes),
                    localDBSettingObject.Status });
                localItem.Tag = localDBSettingObject;
                listView1.Items.Add(localItem);
            }
        }

        /// <summary>
        /// A negative size is the server's "no fixed limit".
        /// </summary>
        private static string doEditSize(long inSize)
        {
            if (inSize < 0) return "Unlimited";
            return FileControl.EditFileSize(inSize);
        }
    }
}
