/*
 * Lets the user move the system's data root folder. The form shows the current root from
 * BRGEnvironments and takes a destination path, typed or picked in a folder dialog. On OK,
 * doCheckData normalizes the path, requires a fixed local drive, requires every service from
 * GetBridgeService to be stopped, and checks whether the current root still exists. If the root
 * exists, doSetData creates the destination if needed, copies the tree through the recursive
 * doCopy, saves the new root and may start a separate remover for the old folder. If the root is
 * missing, only the new path is saved.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace BRGFolderMove
{
    /// <summary>
    /// BRGFolderMove Forms(Windows)を表します。
    /// </summary>
    public class FormMain_Fix : FormBase
    {
        /// <summary>
        /// 必要なデザイン変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelFolderPath;
        private System.Windows.Forms.TextBox textBoxFolderPath;
        private System.Windows.Forms.Button buttonFolderPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label labelFolderPath_Current;
        private TextBox textBoxFolderPath_Current;

        /// <summary>
        /// 初めてフォルダパスの警告を表示するためのフラグです。
        /// </summary>
        private bool m_1st = true;


        #region FormMain_Fixクラスのコンストラクタ
        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public FormMain_Fix()
        {
            InitializeComponent();

            // Only this parameterless constructor moves focus to OK; the overload that Program
            // uses does not.
            this.buttonOK.Focus();
        }

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="inSystemCD">システムコード</param>
        /// <param name="inResource">リソース</param>
        public FormMain_Fix(string inSystemCD, ResourceBase inResource) : base(inSystemCD, inResource)
        {
            // Hands the system code and resource to FormBase, then builds the controls; this is
            // the constructor Program calls.
            InitializeComponent();
        }
        #endregion


        #region private メソッド


        #region [Event]FormMain_Fix_Shown
        /// <summary>
        /// Windowが最初に表示される際に発生します。
        /// </summary>
        private void FormMain_Fix_Shown(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // The designer caption is passed through INIResource.ReplaceResourceString when
                // the form is first shown, not in the constructor.
                this.Text = INIResource.ReplaceResourceString(this.Text);

                // The read-only box is for display only; validation and copying read
                // BRGEnvironments.RootFolderPath directly, not this text.
                this.textBoxFolderPath_Current.Text = BRGEnvironments.RootFolderPath;
            }
            catch (Exception ex)
            {
                this.ExceptionMessage(ex);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }
        #endregion


        #region [Event]buttonFolderPath_Click
        /// <summary>
        /// [フォルダパス参照]ボタンが押された際に発生します。
        /// </summary>
        private void buttonFolderPath_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                this.folderBrowserDialog1.Description = INIResource.ReplaceResourceString("Select App Bridge System Data Folder");
                this.folderBrowserDialog1.ShowNewFolderButton = true;

                // If the dialog is cancelled, the typed path stays as it was, and the finally
                // block still restores the cursor.
                if (folderBrowserDialog1.ShowDialog(this) != DialogResult.OK)
                    return;
                else
                    this.textBoxFolderPath.Text = folderBrowserDialog1.SelectedPath;
            }
            catch (Exception ex)
            {
                this.ExceptionMessage(ex);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }
        #endregion


        #region [Event]buttonOK_Click
        /// <summary>
        /// [OK]ボタンが押された際に発生します。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                bool enforcedMove;

                // There are three outcomes: validation fails and the form stays open; the old root
                // is gone, so only the setting is saved; or a full copy runs through doSetData.
                // Both success paths close the form with OK.
                if (!doCheckData(out enforcedMove))
                    return;
                else if (enforcedMove)
                {
                    // 移動を実施せずにフォルダパスのみ保存する

                    BRGEnvironments.SaveRootFolderPath(textBoxFolderPath.Text);
                    // This reads RootFolderPath again after SaveRootFolderPath, so the order of
                    // these two calls matters.
                    FileControl.SetEveryoneFullControl2Folder(BRGEnvironments.RootFolderPath);
                }
                else if (!doSetData())
                    return;


                // Any early return above leaves the form open so the user can correct the path and
                // press OK again.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ExceptionMessage(ex);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        /// <summary>
        /// データのチェックを行います。
        /// </summary>
        /// <param name="outEnforcedMove">
        /// True  : 移動を実施せずにパスのみ変更
        /// False : 移動を実施
        /// </param>
        private bool doCheckData(out bool outEnforcedMove)
        {
            // Starts as a real move, so the out value is defined on every early false return.
            outEnforcedMove = false;

            // フォルダパス

            this.textBoxFolderPath.Text = this.textBoxFolderPath.Text.Trim();

            // The check runs on the trimmed text, so input made only of spaces counts as empty.
            if (this.textBoxFolderPath.Text.Length == 0)
            {
                ErrorMessage(1600);
                this.textBoxFolderPath.Focus();
                return false;
            }

            System.IO.DirectoryInfo inputFolder;

            try
            {
                // DirectoryInfo throws ArgumentException for invalid path characters, which is
                // reported here. Other exception types reach the handler in buttonOK_Click.
                inputFolder = new System.IO.DirectoryInfo(this.textBoxFolderPath.Text);
            }
            catch (ArgumentException ex)
            {
                ErrorMessage(1620, ex.Message);
                this.textBoxFolderPath.Focus();
                return false;
            }

            // Writes back the absolute form, so a relative entry such as "data" becomes a full
            // path under the working directory. doSetData and doCopy later read this normalized
            // text.
            this.textBoxFolderPath.Text = inputFolder.FullName;

            if (!doCheckDrive(inputFolder.FullName))
            {
                this.textBoxFolderPath.Focus();
                return false;
            }

            // The warning appears only on the first OK press of this form instance, even when
            // later checks fail and OK is pressed again.
            if (m_1st)
            {
                WarningMessage(1000);
                m_1st = false;
            }

            if (!doCheckService())
                return false;


            // Runs last, after the drive and service checks, because its prompts lead toward
            // committing the change.
            if (!doCheckRootFolder(out outEnforcedMove))
                return false;


            return true;
        }
        private bool doCheckDrive(string inFolderPath)
        {
            // GetPathRoot returns "C:\" for "C:\Data\App", which matches DriveInfo.Name "C:\"
            // case-insensitively. A UNC path gives "\\server\share", which matches no drive and
            // ends at message 1655.
            string drive = System.IO.Path.GetPathRoot(inFolderPath);

            foreach (DriveInfo driveInfo in DriveInfo.GetDrives())
            {
                if (string.Compare(drive, driveInfo.Name, true) == 0)
                {
                    // Only fixed drives pass. Network and removable drives get their own messages,
                    // and every other drive type gets 1650.
                    if (driveInfo.DriveType == DriveType.Fixed)
                        return true;
                    else if (driveInfo.DriveType == DriveType.Network)
                    {
                        ErrorMessage(1630);
                        return false;
                    }
                    else if (driveInfo.DriveType == DriveType.Removable)
                    {
                        ErrorMessage(1640);
                        return false;
                    }
                    else
                    {
                        ErrorMessage(1650);
                        return false;
                    }
                }
            }

            ErrorMessage(1655);
            return false;
        }
        private bool doCheckService()
        {
            System.Text.StringBuilder textServiceName = new System.Text.StringBuilder();

            // Any service not in the Stopped state blocks the move, including one that is starting
            // or paused. Each name is added on a new line after a bullet.
            foreach (NTService service in BRGEnvironments_Service.GetBridgeService())
            {
                if (service.Status != NTService.NTServiceStatus.Stopped)
                    textServiceName.Append(System.Environment.NewLine + "・" + service.ServiceName);
            }

            if (textServiceName.Length != 0)
            {
                // All blocking services are listed in one message rather than one message per
                // service.
                ErrorMessage(1660, textServiceName.ToString());
                return false;
            }

            return true;
        }
        private bool doCheckRootFolder(out bool outEnforcedMove)
        {
            outEnforcedMove = false;

            // When the configured root still exists, the real copy follows and outEnforcedMove
            // stays false.
            if (System.IO.Directory.Exists(BRGEnvironments.RootFolderPath))
                return true;

            // Otherwise there is nothing to copy. The user must agree, the destination must
            // already exist (it is not created on this path), and a final confirmation is needed
            // before only the path is switched.
            if (ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 1670) == DialogResult.No)
                return false;

            if (!System.IO.Directory.Exists(this.textBoxFolderPath.Text))
            {
                ErrorMessage(1680);
                return false;
            }

            if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, 1690) == DialogResult.Cancel)
                return false;

            outEnforcedMove = true;

            return true;
        }


        #region private処理
        /// <summary>
        /// 指定したフォルダにデータのコピーを行います。
        /// </summary>
        private bool doSetData()
        {
            // フォルダパスのチェック

            System.IO.DirectoryInfo inputFolder = new System.IO.DirectoryInfo(BRGEnvironments.RootFolderPath);
            // textBoxFolderPath already holds the absolute path set by doCheckData.
            System.IO.DirectoryInfo outputFolder = new System.IO.DirectoryInfo(this.textBoxFolderPath.Text);

            if (!outputFolder.Exists)
            {
                if (ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 2000) == DialogResult.No)
                    return false;

                // The folder is created only after Yes; No returns false and nothing is saved.
                outputFolder.Create();
            }

            // This runs before the move confirmation, so a Cancel at message 2010 leaves the
            // folder created with these permissions.
            FileControl.SetEveryoneFullControl2Folder(outputFolder.FullName);


            // フォルダの移動

            if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Information, 2010) == DialogResult.Cancel)
                return false;

            
            // Gives both paths exactly one trailing separator, so the prefix test works per
            // folder. "C:\Data\" is a prefix of "C:\Data\New\" but not of "C:\DataOld\".
            string inputPath = inputFolder.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string outputPath = outputFolder.FullName.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            // True when the destination lies inside the current root. Deleting the old root would
            // then delete the copy too, so the delete offer below is skipped.
            bool insideInput = outputPath.StartsWith(inputPath, StringComparison.OrdinalIgnoreCase);

            // Identical paths, compared case-insensitively, skip copying and count as Complete.
            CopyResultCode r = string.Compare(inputPath, outputPath, true) == 0 ? CopyResultCode.Complete : doCopy(inputFolder, outputFolder);

            if (r == CopyResultCode.Abort)
            {
                ErrorMessage(2090);
                return false;
            }
            
            // Ignore means at least one file was skipped. The user may still save the new path,
            // but no deletion of the old folder is offered.
            if (r == CopyResultCode.Ignore)
            {
                if (ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 2040) == DialogResult.No)
                    return false;

                BRGEnvironments.SaveRootFolderPath(this.textBoxFolderPath.Text);
                InformationMessage(2050);
            }
            else
            {
                if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Information, 2020) == DialogResult.Cancel)
                    return false;

                BRGEnvironments.SaveRootFolderPath(this.textBoxFolderPath.Text);

                // Because of short-circuit evaluation, question 2030 is asked only when the
                // destination is outside the old root.
                if (!insideInput && ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Information, 2030) == DialogResult.Yes)
                {
                    // 移動前のフォルダを削除する
                    ProcessControl_UI.CreateProcess(
                        System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Commands", "BRGFolderRemove.exe"),
                        "-f \"" + inputFolder.FullName + "\"");
                }
            }

            return true;
        }
        private CopyResultCode doCopy(System.IO.DirectoryInfo inInputFolder, System.IO.DirectoryInfo inOutputFolder)
        {
            CopyResultCode result = CopyResultCode.Complete;

            // Files are copied before subfolders, and each copy overwrites any file of the same
            // name in the destination.
            foreach (System.IO.FileInfo file in inInputFolder.GetFiles())
            {
                bool retry = true;

                // The loop repeats the same file until it copies or the user picks Abort or
                // Ignore; Retry just goes round again.
                while (retry)
                {
                    try
                    {
                        file.CopyTo(System.IO.Path.Combine(inOutputFolder.FullName, file.Name), true);
                        retry = false;
                    }
                    catch (System.Exception ex)
                    {
                        DialogResult r = ResultMessage(MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error, 3000, ex.Message);

                        if (r == DialogResult.Abort)
                            return CopyResultCode.Abort;

                        // The Ignore is recorded in result so it still shows after later files
                        // copy successfully.
                        if (r == DialogResult.Ignore)
                        {
                            result = CopyResultCode.Ignore;
                            retry = false;
                        }
                    }
                }
            }

            foreach (System.IO.DirectoryInfo childFolder in inInputFolder.GetDirectories())
            {
                // Skips the destination when it is a subfolder of the source. For example, copying
                // C:\Data to C:\Data\New would otherwise descend into the copy being built. The
                // comparison is case-insensitive, against the textbox text without trailing
                // separators.
                if (string.Compare(childFolder.FullName, this.textBoxFolderPath.Text.TrimEnd(System.IO.Path.DirectorySeparatorChar), true) == 0)
                    continue;

                System.IO.DirectoryInfo childDest = new System.IO.DirectoryInfo(System.IO.Path.Combine(inOutputFolder.FullName, childFolder.Name));

                if (!childDest.Exists)
                    childDest.Create();

                // An Abort anywhere below stops the whole copy at once. An Ignore is carried
                // upward so the top-level result reports it.
                CopyResultCode r = doCopy(childFolder, childDest);

                if (r == CopyResultCode.Abort)
                    return CopyResultCode.Abort;

                if (r == CopyResultCode.Ignore)
                    result = CopyResultCode.Ignore;
            }

            // Complete only if no file in this folder or any folder below it was ignored.
            return result;
        }
        #endregion


        #endregion


        #region [Event]buttonCancel_Click
        /// <summary>
        /// [Cancel]ボタンが押された際に発生します。
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // The designer also sets this button as CancelButton, so pressing Esc reaches this
                // handler too; nothing is saved.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                this.ExceptionMessage(ex);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }
        #endregion


        #endregion


        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain_Fix));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelFolderPath = new System.Windows.Forms.Label();
            this.textBoxFolderPath = new System.Windows.Forms.TextBox();
            this.buttonFolderPath = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.labelFolderPath_Current = new System.Windows.Forms.Label();
            this.textBoxFolderPath_Current = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(191, 121);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(272, 121);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // labelFolderPath
            //
            this.labelFolderPath.AutoSize = true;
            this.labelFolderPath.Location = new System.Drawing.Point(14, 62);
            this.labelFolderPath.Name = "labelFolderPath";
            this.labelFolderPath.Size = new System.Drawing.Size(134, 12);
            this.labelFolderPath.TabIndex = 2;
            this.labelFolderPath.Text = "Folder Path (Destination)";
            //
            // textBoxFolderPath
            //
            this.textBoxFolderPath.Location = new System.Drawing.Point(14, 77);
            this.textBoxFolderPath.Name = "textBoxFolderPath";
            this.textBoxFolderPath.Size = new System.Drawing.Size(277, 19);
            this.textBoxFolderPath.TabIndex = 3;
            //
            // buttonFolderPath
            //
            this.buttonFolderPath.Location = new System.Drawing.Point(295, 75);
            this.buttonFolderPath.Name = "buttonFolderPath";
            this.buttonFolderPath.Size = new System.Drawing.Size(51, 23);
            this.buttonFolderPath.TabIndex = 4;
            this.buttonFolderPath.Text = "ref...";
            this.buttonFolderPath.UseVisualStyleBackColor = true;
            this.buttonFolderPath.Click += new System.EventHandler(this.buttonFolderPath_Click);
            //
            // labelFolderPath_Current
            //
            this.labelFolderPath_Current.AutoSize = true;
            this.labelFolderPath_Current.Location = new System.Drawing.Point(14, 13);
            this.labelFolderPath_Current.Name = "labelFolderPath_Current";
            this.labelFolderPath_Current.Size = new System.Drawing.Size(114, 12);
            this.labelFolderPath_Current.TabIndex = 2;
            this.labelFolderPath_Current.Text = "Folder Path (Current)";
            //
            // textBoxFolderPath_Current
            //
            this.textBoxFolderPath_Current.Location = new System.Drawing.Point(14, 29);
            this.textBoxFolderPath_Current.Name = "textBoxFolderPath_Current";
            this.textBoxFolderPath_Current.ReadOnly = true;
            this.textBoxFolderPath_Current.Size = new System.Drawing.Size(333, 19);
            this.textBoxFolderPath_Current.TabIndex = 3;
            this.textBoxFolderPath_Current.TabStop = false;
            //
            // FormMain_Fix
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(358, 156);
            this.Controls.Add(this.textBoxFolderPath_Current);
            this.Controls.Add(this.labelFolderPath_Current);
            this.Controls.Add(this.buttonFolderPath);
            this.Controls.Add(this.textBoxFolderPath);
            this.Controls.Add(this.labelFolderPath);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain_Fix";
            this.Text = "App Bridge System Data Folder";
            this.Shown += new System.EventHandler(this.FormMain_Fix_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        /// <summary>
        /// コピー結果を表します。
        /// </summary>
        private enum CopyResultCode
        {
            /// <summary>
            /// doCopy returns Abort at once, lets Ignore replace Complete, and never turns Ignore
            /// back into Complete.
            /// </summary>
            Complete = 0,
            Ignore = 1,
            Abort = 2,
        }
    }
}
