/*
 * Edits the SQL Server connection settings held in an INISQLConnection, using a host name, port
 * and SQL authentication. When the form is shown, it copies the select and filter lists and the
 * command timeout into working fields and fills the controls. Connect, Select DB and Filter DB
 * each run CheckConnectionData and then CheckConnection(out), which connects to master to list the
 * databases. OK runs CheckData, a chain of validations, connection tests and a FormEZ space
 * preview. Only after every step passes does OK write the control values and working fields back
 * to the connection object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
	/// <summary>
	/// Amazon RDS データベース設定ダイアログボックスです。
	/// </summary>
	public class FormER : lorrevia.com.Bridge.Common.FormBase
	{
		#region インスタンス変数

		/// <summary>
		/// Owner form handed to FormEA.CheckFormE while the OK checks run; nothing else in this
		/// form reads it.
		/// </summary>
		private FormE m_FormE = null;

		/// <summary>
		/// Settings object being edited; it is read when the form is shown and written only by
		/// buttonOK_Click after CheckData succeeds.
		/// </summary>
		private INISQLConnection m_INISQLConnection = null;

		/// <summary>
		/// Password used for every test connection and saved on OK; CheckConnectionData sets it, so
		/// it is stale until that method has run.
		/// </summary>
		private string m_Password = null;
		/// <summary>
		/// True once the password box has been edited, or from the start for a new object; decides
		/// whether the typed password or the stored one is used.
		/// </summary>
		private bool m_UpdatedPassword = false;
		/// <summary>
		/// True once the current typed password has been confirmed in FormReenterPassword; every
		/// edit resets it, so a changed password is confirmed again.
		/// </summary>
		private bool m_ReentedPassword = false;

		/// <summary>
		/// Working copy of the select settings; Select DB edits it and OK writes it back.
		/// </summary>
		private bool m_SelectDB_Enable = false;
		private string[] m_SelectDatabases = null;

		/// <summary>
		/// Working copy of the filter settings; Filter DB edits it and OK writes it back.
		/// </summary>
		private bool m_FilterDB_Enable = false;
		private string[] m_FilterDatabases = null;

		/// <summary>
		/// Command timeout in seconds for the target-database listing and the space queries;
		/// Timeout edits it and OK saves it as DBSpaceMonitorCommandTimeoutSeconds.
		/// </summary>
		private int m_CommandTimeout = 0;

		#endregion

		#region メソッドの定義

		/// <summary>
		/// 初期化処理を行います。
		/// </summary>
		public FormER(FormE inFormE, INISQLConnection inINISQLConnection)
		{
			InitializeComponent();

			m_FormE = inFormE;
			m_INISQLConnection = inINISQLConnection;
		}

		/// <summary>
		/// オープン時の処理です「Shown」。
		/// </summary>
		private void FromER_Shown(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				// Copying these here lets the sub-dialogs change them freely; Cancel then leaves
				// the settings object as it was.
				m_SelectDB_Enable = m_INISQLConnection.SelectDB_Enable;
				m_SelectDatabases = m_INISQLConnection.SelectDatabases;

				m_FilterDB_Enable = m_INISQLConnection.FilterDB_Enable;
				m_FilterDatabases = m_INISQLConnection.FilterDatabases;

				m_CommandTimeout = m_INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds;

				// The password box is never filled from the stored password in either branch.
				if (m_INISQLConnection.IsNewObject)
				{
					// A new object has no stored password, so the password must be typed and
					// confirmed before any connection test.
					m_UpdatedPassword = true;
					m_ReentedPassword = false;

					// Server 

					this.textFQDN.Text = m_INISQLConnection.FQDN;
					this.textPort.Text = m_INISQLConnection.Port.ToString();

					// DataBase 

					this.checkAllDatabases.Checked = true;

					// Size

					this.comboDBMaximumUnit.SelectedIndex = (int)FileControl.SizeUnit.MB;
					// Checking this raises checkDBAutoSizing_CheckedChanged, which disables the
					// size box and the unit combo.
					this.checkDBAutoSizing.Checked = true;
				}
				else
				{
					// With the flag false, a blank password box means the stored password is
					// reused; typing in it raises textPassword_TextChanged.
					m_UpdatedPassword = false;
					m_ReentedPassword = false;

					// Server 

					this.textFQDN.Text = m_INISQLConnection.FQDN;
					// Host and port are locked for an existing entry, so only the database, user,
					// password and size can change.
					this.textFQDN.Enabled = false;
					this.textPort.Text = m_INISQLConnection.Port.ToString();
					this.textPort.Enabled = false;

					// DataBase 

					this.textDBName.Text = m_INISQLConnection.DBName;

					// Security

					this.textUserCD.Text = m_INISQLConnection.UserCD;

					// An empty DBName is how OK records all-databases mode, so it is mapped back
					// to the check box here.
					if (String.IsNullOrEmpty(m_INISQLConnection.DBName))
					{
						this.checkAllDatabases.Checked = true;
					}
					else
					{
						this.checkAllDatabases.Checked = false;
					}

					// Size

					this.checkDBAutoSizing.Checked = m_INISQLConnection.AutoSizing_DBMaximumSize;
					// Must follow the auto-sizing assignment above, because SetSize reads that
					// check box to decide whether to show a size.
					this.SetSize(m_INISQLConnection.DBMaximumSizeBytes,
					             this.textDBMaximumSize,
					             this.comboDBMaximumUnit,
					             this.checkDBAutoSizing);
				}
			}
			catch (Exception ex)
			{
				// If the settings cannot be loaded, the dialog closes with Cancel instead of
				// staying open half-filled.
				this.ExceptionMessage(ex);
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// inSize を TextBox と ComboBox にセットします。
		/// </summary>
		private void SetSize(long inSize, TextBox inTextBox, ComboBox inComboBox, CheckBox inCheckBox)
		{
			// With auto sizing on, no size is shown and the unit resets to MB; the stored byte
			// count is ignored.
			if (inCheckBox.Checked)
			{
				inTextBox.Text = String.Empty;
				inComboBox.SelectedIndex = (int)FileControl.SizeUnit.MB;
				return;
			}
			
			FileControl.SizeUnit sizeUnit = FileControl.GetFileUnit(inSize);

			// Combo indexes 0 to 5 follow the item order B, KB, MB, GB, TB, PB; any unit other
			// than B to TB falls to index 5. For example, a GB result selects index 3.
			if (sizeUnit == FileControl.SizeUnit.B)
			{
				inComboBox.SelectedIndex = 0;
			}
			else if (sizeUnit == FileControl.SizeUnit.KB)
			{
				inComboBox.SelectedIndex = 1;
			}
			else if (sizeUnit == FileControl.SizeUnit.MB)
			{
				inComboBox.SelectedIndex = 2;
			}
			else if (sizeUnit == FileControl.SizeUnit.GB)
			{
				inComboBox.SelectedIndex = 3;
			}
			else if (sizeUnit == FileControl.SizeUnit.TB)
			{
				inComboBox.SelectedIndex = 4;
			}
			else
			{
				inComboBox.SelectedIndex = 5;
			}
			// Shows the byte count converted into the chosen unit; ComputeMaximumSize turns this
			// text and unit back into bytes on OK.
			inTextBox.Text = FileControl.GetFileUnitSize(inSize, sizeUnit).ToString();
		}

		/// <summary>
		/// 事前サイズ調整の処理です「CheckedChanged」。
		/// </summary>
		private void checkDBAutoSizing_CheckedChanged(object sender, EventArgs e)
		{
			// Size inputs are editable only with auto sizing off; CheckMaximumSize and
			// doGetDBSettingObject also skip the typed size when it is on.
			this.SetCursorWait();
			try
			{
				// DBサイズの事前サイズ調整

				if (this.checkDBAutoSizing.Checked)
				{
					this.textDBMaximumSize.Enabled = false;
					this.comboDBMaximumUnit.Enabled = false;
				}
				else
				{
					this.textDBMaximumSize.Enabled = true;
					this.comboDBMaximumUnit.Enabled = true;
				}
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
		/// Any edit marks the password as changed and unconfirmed, so the next CheckConnectionData
		/// trims it, requires it and asks for it again.
		/// </summary>
		private void textPassword_TextChanged(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				m_UpdatedPassword = true;
				m_ReentedPassword = false;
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
		/// 接続処理です「Click」。
		/// </summary>
		private void buttonConnect_Click(object sender, EventArgs e)
		{
			// Validates the fields, then tests the server and, in single-database mode, the named
			// database; the database list is discarded.
			this.SetCursorWait();
			try
			{
				if (!this.CheckConnectionData()) 
				{
					return;
				}

				string[] myAllDBNames;

				if (!this.CheckConnection(out myAllDBNames)) 
				{
					return;
				}

				// Reached only when both validation and connection succeeded; each failure has
				// already shown its own message.
				this.InformationMessage(4521);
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
		/// Checks server, then database, then security fields; the first failure shows a message,
		/// focuses the control and returns false. Text boxes are normalised in place, and
		/// m_Password is set as a side effect that later connection code relies on.
		/// </summary>
		private bool CheckConnectionData()
		{
			// Server Information

			this.textFQDN.Text = this.textFQDN.Text.Trim().ToLower();
			// The host text was trimmed and lowercased just above, and that value is written back
			// to the box.
			if (this.textFQDN.Text.Length == 0)
			{
				this.ErrorMessage(4501);
				this.textFQDN.Focus();
				return false;
			}
			// A host that begins with a dot is rejected.
			if (this.textFQDN.Text.StartsWith("."))
			{
				this.ErrorMessage(4531);
				this.textFQDN.Focus();
				return false;
			}

			this.textPort.Text = this.textPort.Text.Trim();
			if (this.textPort.Text.Length == 0)
			{
				this.ErrorMessage(4502);
				this.textPort.Focus();
				return false;
			}
			// Later code parses this text with int.Parse when building connection strings and
			// saving the port.
			if (!CheckMethod.IsServerPort(this.textPort.Text))
			{
				this.ErrorMessage(4503);
				this.textPort.Focus();
				return false;
			}

			// DataBase Information

			if (!this.checkAllDatabases.Checked)
			{
				this.textDBName.Text = this.textDBName.Text.Trim();
				if (this.textDBName.Text.Length == 0)
				{
					this.ErrorMessage(4522);
					this.textDBName.Focus();
					return false;
				}
				
				if (INISQLConnection.IsSystemDatabases(this.textDBName.Text))
				{
					this.ErrorMessage(4532);
					this.textDBName.Focus();
					return false;
				}

				if (INISQLConnection.IsRDSDatabases(this.textDBName.Text))
				{
					this.ErrorMessage(4532);
					this.textDBName.Focus();
					return false;
				}
			}

			// Security Information

			this.textUserCD.Text = this.textUserCD.Text.Trim();
			if (this.textUserCD.Text.Length == 0)
			{
				this.ErrorMessage(4506);
				this.textUserCD.Focus();
				return false;
			}

			// A changed password must be non-empty and confirmed once; the confirmation is
			// remembered, so repeated Connect clicks prompt only after a further edit.
			if (m_UpdatedPassword)
			{
				this.textPassword.Text = this.textPassword.Text.Trim();
				if (this.textPassword.Text.Length == 0)
				{
					this.ErrorMessage(4507);
					this.textPassword.Focus();
					return false;
				}

				if (!m_ReentedPassword)
				{
					// The reentry dialog receives the first entry; Cancel aborts validation and
					// leaves m_ReentedPassword false.
					FormReenterPassword myFormReenterPassword = new FormReenterPassword("Reenter SQL Databases User Password", this.textPassword.Text);
					if (myFormReenterPassword.ShowDialog(this) == DialogResult.Cancel)
					{
						return false;
					}
					m_ReentedPassword = true;
				}

				m_Password = this.textPassword.Text;
			}
			else
			{
				// Password not edited: the stored password is reused for tests and saved unchanged
				// on OK.
				m_Password = m_INISQLConnection.Password;
			}

			return true;
		}

		/// <summary>
		/// Connects to master with the base connection string, overridden by host, port, user,
		/// password and the settings' connection timeout, and lists every database name. Any
		/// failure shows 4533 and leaves the output as an empty array, never null.
		/// </summary>
		private bool CheckConnection(out string[] outAllDBNames)
		{
			outAllDBNames = new string[0];

			try
			{
				using (SqlConnection myConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString(),
				                                                                                                 this.textFQDN.Text,
				                                                                                                 int.Parse(this.textPort.Text),
				                                                                                                 "master",
				                                                                                                 this.textUserCD.Text,
				                                                                                                 m_Password,
				                                                                                                 m_INISQLConnection.ConnectionTimeoutSeconds)))
				{
					myConnection.Open();
					outAllDBNames = SQLGetDBNames.GetDBNames(myConnection, m_INISQLConnection.SQLHostType, m_INISQLConnection.GetAllDBCommandTimeoutSeconds);
				}
			}
			catch (Exception msg)
			{
				this.ErrorMessage(4533, msg.Message);
				return false;
			}

			// In all-databases mode, reaching master is enough.
			if (this.checkAllDatabases.Checked)
			{
				return true;
			}

			// In single-database mode, the name must exist on the server; it is then opened
			// directly, and a failure shows 4508.
			if (!MatchDBName(outAllDBNames))
			{
				this.ErrorMessage(4534);
				this.textDBName.Focus();
				return false;
			}

			try
			{
				using (SqlConnection myConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString(),
				                                                                                                 this.textFQDN.Text,
				                                                                                                 int.Parse(this.textPort.Text),
																												 this.textDBName.Text,
																												 this.textUserCD.Text,
																												 m_Password,
																												 m_INISQLConnection.ConnectionTimeoutSeconds)))
				{
					myConnection.Open();
				}
			}
			catch (Exception msg)
			{
				this.ErrorMessage(4508, msg.Message);
				return false;
			}

			return true;
		}


		/// <summary>
		/// Case-insensitive search through the listed names; the first match also rewrites the box
		/// to the server's spelling, for example "sales" becomes "Sales". An empty list returns
		/// false.
		/// </summary>
		private bool MatchDBName(string[] inDBNames)
		{
			string myDBName = this.textDBName.Text.ToLower();
			foreach (string myTargetName in inDBNames)
			{
				if (myDBName == myTargetName.ToLower())
				{
					this.textDBName.Text = myTargetName;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// New objects start from the INISQLServerWatch SQL-authentication template, existing ones
		/// from their saved string; callers then pass it through GetEditedConnectionString for the
		/// per-call values.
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
			try
			{
				using (SqlConnection myConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(GetConnectionString(),
				                                                                                                 this.textFQDN.Text,
				                                                                                                 int.Parse(this.textPort.Text),
				                                                                                                 this.textDBName.Text,
				                                                                                                 this.textUserCD.Text,
				                                                                                                 m_Password,
				                                                                                                 m_INISQLConnection.ConnectionTimeoutSeconds)))
				{
					myConnection.Open();
				}

				this.InformationMessage(4521);

				return true;
			}
			catch (Exception msg)
			{
				this.ErrorMessage(4508, msg.Message);
				return false;
			}
		}

		/// <summary>
		/// OK 処理です「Click」。
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				string myConnectionString;
				string myNodeID;

				// CheckData shows its own messages and may open confirmation and preview dialogs;
				// false keeps this dialog open with nothing saved.
				if (!this.CheckData(out myConnectionString, out myNodeID))
				{
					return;
				}

				// The working copies reach the settings object only here, after every check has
				// passed.
				m_INISQLConnection.SelectDB_Enable = m_SelectDB_Enable;
				m_INISQLConnection.SelectDatabases = m_SelectDatabases;

				m_INISQLConnection.FilterDB_Enable = m_FilterDB_Enable;
				m_INISQLConnection.FilterDatabases = m_FilterDatabases;

				m_INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds = m_CommandTimeout;

				m_INISQLConnection.NodeID = myNodeID;
				m_INISQLConnection.FQDN = this.textFQDN.Text;
				m_INISQLConnection.Port = int.Parse(this.textPort.Text);

				// All-databases mode is saved as an empty DBName, which FromER_Shown reads back as
				// the checked state.
				if (this.checkAllDatabases.Checked)
				{
					m_INISQLConnection.DBName = String.Empty;
				}
				else
				{
					m_INISQLConnection.DBName = this.textDBName.Text;
				}

				// セキュリティ情報

				m_INISQLConnection.UseWindowsAuthentication = false;
				m_INISQLConnection.UserCD = this.textUserCD.Text;
				m_INISQLConnection.Password = m_Password;

				// Saves the base string from GetConnectionString, not a copy with the form values
				// applied; those are saved in their own properties.
				m_INISQLConnection.ConnectionString = myConnectionString;

				// サイズ情報

				m_INISQLConnection.AutoSizing_DBMaximumSize = this.checkDBAutoSizing.Checked;
				// With auto sizing on, the saved maximum is 0 bytes.
				if (this.checkDBAutoSizing.Checked)
				{
					m_INISQLConnection.DBMaximumSizeBytes = 0;
				}
				else
				{
					m_INISQLConnection.DBMaximumSizeBytes = this.ComputeMaximumSize(this.textDBMaximumSize, this.comboDBMaximumUnit);
				}


				// Transaction-log watching is switched off, with auto log sizing and a 0-byte
				// limit, whatever the earlier values were.
				m_INISQLConnection.WatchTransactionLog = false;
				m_INISQLConnection.AutoSizing_LogMaximumSize = true;
				m_INISQLConnection.LogMaximumSizeBytes = 0;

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

		private bool CheckData(out string outConnectionString, out string outNodeID)
		{
			// Both outputs start empty, so every early false return leaves empty strings.
			outConnectionString = String.Empty;
			outNodeID = String.Empty;

			if (!this.CheckConnectionData()) 
			{
				return false;
			}

			// The group box caption is passed in so size error messages name the field.
			if (!this.CheckMaximumSize(this.groupDBMaximumSize.Text, this.checkDBAutoSizing, this.textDBMaximumSize))
			{
				return false;
			}

			// Obtains the node ID, possibly via openFileDialog1; false means the user or the
			// lookup stopped the save.
			if (!FormEA.GetNodeIDAgentNodeType(this, m_INISQLConnection, this.openFileDialog1, out outNodeID))
			{
				return false;
			}

			// Checks these settings against the owner FormE, using host, database name, mode and
			// node ID.
			if (!FormEA.CheckFormE(m_FormE, this, m_INISQLConnection, this.textFQDN, this.textDBName, this.checkAllDatabases, outNodeID))
			{
				return false;
			}

			// The user confirms before the slower connection tests; Cancel stops without error.
			if (this.ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, 4515) == DialogResult.Cancel)
			{
				return false;
			}

			string[] myAllDBNames;

			if (!this.CheckConnection(out myAllDBNames)) 
			{
				return false;
			}

			// The base string is returned so OK can save it; it is also the base for the
			// per-database strings in the preview.
			outConnectionString = this.GetConnectionString();
			if (!this.CheckConnection(outConnectionString))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true at once with auto sizing on. Otherwise the trimmed text must parse as a
		/// double greater than zero; the negated comparison also rejects NaN, because any
		/// comparison with NaN is false.
		/// </summary>
		private bool CheckMaximumSize(string inTitle, CheckBox inCheckBox, TextBox inTextBox)
		{
			// 事前サイズ調整の場合は、処理を抜けます。
			if (inCheckBox.Checked)
			{
				return true;
			}

			inTextBox.Text = inTextBox.Text.Trim();
			if (inTextBox.Text.Length == 0)
			{
				this.ErrorMessage(4511);
				inTextBox.Focus();
				return false;
			}

			double myDouble;
			if (!double.TryParse(inTextBox.Text, out myDouble))
			{
				this.ErrorMessage(4513, inTitle);
				inTextBox.Focus();
				return false;
			}

			if (!(myDouble > 0))
			{
				this.ErrorMessage(4514, inTitle);
				inTextBox.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Maps combo indexes 0 to 5 to B through PB, and any other index, including -1, to PB. It
		/// parses the text with double.Parse, so CheckMaximumSize must run first. For example,
		/// "2.5" with GB gives GetFileSize(2.5, GB).
		/// </summary>
		private long ComputeMaximumSize(TextBox inTextBox, ComboBox inComboBox)
		{
			FileControl.SizeUnit myUnit;
			if (this.comboDBMaximumUnit.SelectedIndex == 0)
			{
				myUnit = FileControl.SizeUnit.B;
			}
			else if (this.comboDBMaximumUnit.SelectedIndex == 1)
			{
				myUnit = FileControl.SizeUnit.KB;
			}
			else if (this.comboDBMaximumUnit.SelectedIndex == 2)
			{
				myUnit = FileControl.SizeUnit.MB;
			}
			else if (this.comboDBMaximumUnit.SelectedIndex == 3)
			{
				myUnit = FileControl.SizeUnit.GB;
			}
			else if (this.comboDBMaximumUnit.SelectedIndex == 4)
			{
				myUnit = FileControl.SizeUnit.TB;
			}
			else
			{
				myUnit = FileControl.SizeUnit.PB;
			}

			long myDBMaximumSizeBytes = FileControl.GetFileSize(double.Parse(inTextBox.Text), myUnit);

			return myDBMaximumSizeBytes;
		}

		/// <summary>
		/// データベースに接続できることをチェックします
		/// </summary>
		/// <param name="inConnectionString">接続文字列</param>
		/// <returns>接続の結果</returns>
		private bool CheckConnection(string inConnectionString)
		{
			try
			{
				List<DBSettingObject> myDBSettingObjectList = new List<DBSettingObject>();

				if (this.checkAllDatabases.Checked)
				{
					// すべてのデータベースのとき
					
					// 接続先接続文字列を取得します。
					string[] myAllDBNames;

					using (SqlConnection myConnection = new SqlConnection(INISQLConnection.GetEditedConnectionString(inConnectionString,
					                                                                                                 this.textFQDN.Text,
					                                                                                                 int.Parse(this.textPort.Text),
					                                                                                                 "master",
					                                                                                                 this.textUserCD.Text,
					                                                                                                 m_Password,
					                                                                                                 m_INISQLConnection.ConnectionTimeoutSeconds)))
					{
						myConnection.Open();
						// Target names come from the select and filter working copies and
						// m_CommandTimeout, so unsaved edits from Select DB, Filter DB and Timeout
						// take effect in this preview.
						myAllDBNames = SQLGetDBNames.GetTargetDBNames(myConnection,
						                                              m_INISQLConnection.SQLHostType,
						                                              m_SelectDB_Enable,
						                                              m_SelectDatabases,
						                                              m_FilterDB_Enable,
						                                              m_FilterDatabases,
						                                              m_CommandTimeout);
					}

					// Each database gets its own connection string and connection, opened one
					// after another.
					foreach (string myDBName in myAllDBNames)
					{
						string myConnectionString = INISQLConnection.GetEditedConnectionString(inConnectionString,
						                                                                       this.textFQDN.Text,
						                                                                       int.Parse(this.textPort.Text),
						                                                                       myDBName,
						                                                                       this.textUserCD.Text,
						                                                                       m_Password,
						                                                                       m_INISQLConnection.ConnectionTimeoutSeconds);

						myDBSettingObjectList.Add(this.doGetDBSettingObject(myDBName, myConnectionString));
					}
				}
				else
				{
					string myConnectionString = INISQLConnection.GetEditedConnectionString(inConnectionString,
					                                                                       this.textFQDN.Text,
					                                                                       int.Parse(this.textPort.Text),
					                                                                       this.textDBName.Text,
					                                                                       this.textUserCD.Text,
					                                                                       m_Password,
					                                                                       m_INISQLConnection.ConnectionTimeoutSeconds);

					// Single-database mode previews only the named database, already checked by
					// CheckConnection(out).
					myDBSettingObjectList.Add(this.doGetDBSettingObject(this.textDBName.Text, myConnectionString));
				}

				FormEZ myFormEZ = new FormEZ(myDBSettingObjectList);
				if (myFormEZ.ShowDialog(this) == DialogResult.Cancel)
				{
					return false;
				}
				
				return true;
			}
			catch (Exception msg)
			{
				this.ErrorMessage(4508, msg.Message);
				return false;
			}
		}

		/// <summary>
		/// Opens the given database and reads its space through SQLCommon.GetDBSpace with
		/// m_CommandTimeout. The maximum shown is the current total size when auto sizing is on,
		/// otherwise the dialog value in bytes.
		/// </summary>
		private DBSettingObject doGetDBSettingObject(string inDBName, 
		                                             string inConnectionString)
		{
			using (SqlConnection myCheckConnection = new SqlConnection(inConnectionString))
			{
				myCheckConnection.Open();

				long myTotalSizeBytes;
				long myUsedSizeBytes;
				string myFileName;
				int myFileId;
				long myMaximumSize;
				SQLCommon.GetDBSpace(myCheckConnection,
				                     m_CommandTimeout,
				                     out myTotalSizeBytes,
				                     out myUsedSizeBytes,
				                     out myFileName,
									 out myFileId,
				                     out myMaximumSize);

				long myDialogMaximumSizeBytes;
				if (this.checkDBAutoSizing.Checked)
				{
					myDialogMaximumSizeBytes = myTotalSizeBytes;
				}
				else
				{
					myDialogMaximumSizeBytes = this.ComputeMaximumSize(this.textDBMaximumSize, this.comboDBMaximumUnit);
				}
				// The total size fills both the second and the third constructor arguments.
				DBSettingObject myDBObject = new DBSettingObject(inDBName, myTotalSizeBytes, myTotalSizeBytes, myUsedSizeBytes, myDialogMaximumSizeBytes, String.Empty);

				return myDBObject;
			}
		}

		/// <summary>
		/// キャンセル処理です「Click」。
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				// The designer also sets this button's DialogResult to Cancel and makes it the
				// form's CancelButton.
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

		/// <summary>
		/// タイムアウトの処理です「Click」。
		/// </summary>
		private void buttonTimeout_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				// The timeout dialog starts from the working value; only OK there replaces it, and
				// the settings object changes only when this form's OK succeeds.
				FormET myFormET = new FormET();
				myFormET.CommandTimeoutSeconds = m_CommandTimeout;
				if (myFormET.ShowDialog(this) == DialogResult.Cancel) 
				{
					return;
				}
				m_CommandTimeout = myFormET.CommandTimeoutSeconds;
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
		/// Listing databases needs a working server connection, so validation and the master
		/// connection run first.
		/// </summary>
		private void buttonSelectDB_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				if (!this.CheckConnectionData()) 
				{
					return;
				}

				string[] myAllDBNames;

				if (!this.CheckConnection(out myAllDBNames)) 
				{
					return;
				}

				// FormEY の初期化（Select）
				FormEY myFormEY = new FormEY("Select", m_SelectDB_Enable, myAllDBNames, m_SelectDatabases, false);
				if (myFormEY.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				// Only the working fields change; they are saved by OK.
				m_SelectDB_Enable = myFormEY.CheckEnable;
				m_SelectDatabases = myFormEY.CheckDatabase;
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

		private void buttonFilterDBs_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				if (!this.CheckConnectionData()) 
				{
					return;
				}

				string[] myAllDBNames;

				if (!this.CheckConnection(out myAllDBNames)) 
				{
					return;
				}

				// FormEY の初期化（Filter）
				FormEY myFormEY = new FormEY("Filter", m_FilterDB_Enable, myAllDBNames, m_FilterDatabases, true);
				if (myFormEY.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				m_FilterDB_Enable = myFormEY.CheckEnable;
				m_FilterDatabases = myFormEY.CheckDatabase;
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
		/// 対象データベースの処理です「CheckedChanged」。
		/// </summary>
		private void checkAllDatabases_CheckedChanged(object sender, EventArgs e)
		{
			// All-databases mode disables the name box and enables Select DB and Filter DB; single
			// mode does the reverse. The select and filter lists are kept in either mode and saved
			// on OK.
			this.SetCursorWait();
			try
			{
				// 対象データベースの表示

				if (this.checkAllDatabases.Checked)
				{
					this.textDBName.Enabled = false;
					this.buttonSelectDB.Enabled = true;
					this.buttonFilterDBs.Enabled = true;
				}
				else
				{
					this.textDBName.Enabled = true;
					this.buttonSelectDB.Enabled = false;
					this.buttonFilterDBs.Enabled = false;
				}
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

		#region デザイン

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only when called from Dispose, not from a finalizer.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupDatabase = new System.Windows.Forms.GroupBox();
			this.checkAllDatabases = new System.Windows.Forms.CheckBox();
			this.textDBName = new System.Windows.Forms.TextBox();
			this.labelDBName = new System.Windows.Forms.Label();
			this.groupDBMaximumSize = new System.Windows.Forms.GroupBox();
			this.labelDBMaximumSize = new System.Windows.Forms.Label();
			this.checkDBAutoSizing = new System.Windows.Forms.CheckBox();
			this.comboDBMaximumUnit = new System.Windows.Forms.ComboBox();
			this.textDBMaximumSize = new System.Windows.Forms.TextBox();
			this.buttonConnect = new System.Windows.Forms.Button();
			this.groupSecurity = new System.Windows.Forms.GroupBox();
			this.textPassword = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textUserCD = new System.Windows.Forms.TextBox();
			this.labelUserCD = new System.Windows.Forms.Label();
			this.groupServer = new System.Windows.Forms.GroupBox();
			this.textPort = new System.Windows.Forms.TextBox();
			this.labelPort = new System.Windows.Forms.Label();
			this.textFQDN = new System.Windows.Forms.TextBox();
			this.labelFQDN = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonTimeout = new System.Windows.Forms.Button();
			this.buttonSelectDB = new System.Windows.Forms.Button();
			this.buttonFilterDBs = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.groupDatabase.SuspendLayout();
			this.groupDBMaximumSize.SuspendLayout();
			this.groupSecurity.SuspendLayout();
			this.groupServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupDatabase
			// 
			this.groupDatabase.Controls.Add(this.checkAllDatabases);
			this.groupDatabase.Controls.Add(this.textDBName);
			this.groupDatabase.Controls.Add(this.labelDBName);
			this.groupDatabase.Location = new System.Drawing.Point(12, 167);
			this.groupDatabase.Name = "groupDatabase";
			this.groupDatabase.Size = new System.Drawing.Size(259, 98);
			this.groupDatabase.TabIndex = 1;
			this.groupDatabase.TabStop = false;
			this.groupDatabase.Text = "Database Information";
			// 
			// checkAllDatabases
			// 
			this.checkAllDatabases.AutoSize = true;
			this.checkAllDatabases.Location = new System.Drawing.Point(14, 63);
			this.checkAllDatabases.Name = "checkAllDatabases";
			this.checkAllDatabases.Size = new System.Drawing.Size(112, 16);
			this.checkAllDatabases.TabIndex = 2;
			this.checkAllDatabases.Text = "Query Databases";
			this.checkAllDatabases.UseVisualStyleBackColor = true;
			this.checkAllDatabases.CheckedChanged += new System.EventHandler(this.checkAllDatabases_CheckedChanged);
			// 
			// textDBName
			// 
			this.textDBName.Location = new System.Drawing.Point(14, 38);
			this.textDBName.Name = "textDBName";
			this.textDBName.Size = new System.Drawing.Size(230, 19);
			this.textDBName.TabIndex = 1;
			// 
			// labelDBName
			// 
			this.labelDBName.AutoSize = true;
			this.labelDBName.Location = new System.Drawing.Point(12, 23);
			this.labelDBName.Name = "labelDBName";
			this.labelDBName.Size = new System.Drawing.Size(54, 12);
			this.labelDBName.TabIndex = 0;
			this.labelDBName.Text = "DB Name";
			// 
			// groupDBMaximumSize
			// 
			this.groupDBMaximumSize.Controls.Add(this.labelDBMaximumSize);
			this.groupDBMaximumSize.Controls.Add(this.checkDBAutoSizing);
			this.groupDBMaximumSize.Controls.Add(this.comboDBMaximumUnit);
			this.groupDBMaximumSize.Controls.Add(this.textDBMaximumSize);
			this.groupDBMaximumSize.Location = new System.Drawing.Point(288, 167);
			this.groupDBMaximumSize.Name = "groupDBMaximumSize";
			this.groupDBMaximumSize.Size = new System.Drawing.Size(259, 98);
			this.groupDBMaximumSize.TabIndex = 3;
			this.groupDBMaximumSize.TabStop = false;
			this.groupDBMaximumSize.Text = "Watch Parameters";
			// 
			// labelDBMaximumSize
			// 
			this.labelDBMaximumSize.AutoSize = true;
			this.labelDBMaximumSize.Location = new System.Drawing.Point(14, 23);
			this.labelDBMaximumSize.Name = "labelDBMaximumSize";
			this.labelDBMaximumSize.Size = new System.Drawing.Size(98, 12);
			this.labelDBMaximumSize.TabIndex = 0;
			this.labelDBMaximumSize.Text = "DB Maximum Size";
			// 
			// checkDBAutoSizing
			// 
			this.checkDBAutoSizing.AutoSize = true;
			this.checkDBAutoSizing.Location = new System.Drawing.Point(14, 63);
			this.checkDBAutoSizing.Name = "checkDBAutoSizing";
			this.checkDBAutoSizing.Size = new System.Drawing.Size(82, 16);
			this.checkDBAutoSizing.TabIndex = 3;
			this.checkDBAutoSizing.Text = "Auto Sizing";
			this.checkDBAutoSizing.UseVisualStyleBackColor = true;
			this.checkDBAutoSizing.CheckedChanged += new System.EventHandler(this.checkDBAutoSizing_CheckedChanged);
			// 
			// comboDBMaximumUnit
			// 
			this.comboDBMaximumUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDBMaximumUnit.FormattingEnabled = true;
			this.comboDBMaximumUnit.Items.AddRange(new object[] {
            "B",
            "KB",
            "MB",
            "GB",
            "TB",
            "PB"});
			this.comboDBMaximumUnit.Location = new System.Drawing.Point(156, 38);
			this.comboDBMaximumUnit.Name = "comboDBMaximumUnit";
			this.comboDBMaximumUnit.Size = new System.Drawing.Size(49, 20);
			this.comboDBMaximumUnit.TabIndex = 2;
			// 
			// textDBMaximumSize
			// 
			this.textDBMaximumSize.Location = new System.Drawing.Point(14, 39);
			this.textDBMaximumSize.Name = "textDBMaximumSize";
			this.textDBMaximumSize.Size = new System.Drawing.Size(134, 19);
			this.textDBMaximumSize.TabIndex = 1;
			// 
			// buttonConnect
			// 
			this.buttonConnect.Location = new System.Drawing.Point(12, 295);
			this.buttonConnect.Name = "buttonConnect";
			this.buttonConnect.Size = new System.Drawing.Size(75, 23);
			this.buttonConnect.TabIndex = 6;
			this.buttonConnect.Text = "Connect";
			this.buttonConnect.UseVisualStyleBackColor = true;
			this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
			// 
			// groupSecurity
			// 
			this.groupSecurity.Controls.Add(this.textPassword);
			this.groupSecurity.Controls.Add(this.labelPassword);
			this.groupSecurity.Controls.Add(this.textUserCD);
			this.groupSecurity.Controls.Add(this.labelUserCD);
			this.groupSecurity.Location = new System.Drawing.Point(288, 12);
			this.groupSecurity.Name = "groupSecurity";
			this.groupSecurity.Size = new System.Drawing.Size(259, 149);
			this.groupSecurity.TabIndex = 2;
			this.groupSecurity.TabStop = false;
			this.groupSecurity.Text = "Security Information";
			// 
			// textPassword
			// 
			this.textPassword.Location = new System.Drawing.Point(14, 89);
			this.textPassword.Name = "textPassword";
			this.textPassword.PasswordChar = '●';
			this.textPassword.Size = new System.Drawing.Size(230, 19);
			this.textPassword.TabIndex = 3;
			this.textPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(14, 74);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(82, 12);
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "User Password";
			// 
			// textUserCD
			// 
			this.textUserCD.Location = new System.Drawing.Point(14, 39);
			this.textUserCD.Name = "textUserCD";
			this.textUserCD.Size = new System.Drawing.Size(230, 19);
			this.textUserCD.TabIndex = 1;
			// 
			// labelUserCD
			// 
			this.labelUserCD.AutoSize = true;
			this.labelUserCD.Location = new System.Drawing.Point(14, 24);
			this.labelUserCD.Name = "labelUserCD";
			this.labelUserCD.Size = new System.Drawing.Size(49, 12);
			this.labelUserCD.TabIndex = 0;
			this.labelUserCD.Text = "User CD";
			// 
			// groupServer
			// 
			this.groupServer.Controls.Add(this.textPort);
			this.groupServer.Controls.Add(this.labelPort);
			this.groupServer.Controls.Add(this.textFQDN);
			this.groupServer.Controls.Add(this.labelFQDN);
			this.groupServer.Location = new System.Drawing.Point(12, 12);
			this.groupServer.Name = "groupServer";
			this.groupServer.Size = new System.Drawing.Size(259, 149);
			this.groupServer.TabIndex = 0;
			this.groupServer.TabStop = false;
			this.groupServer.Text = "Server Information";
			// 
			// textPort
			// 
			this.textPort.Location = new System.Drawing.Point(14, 89);
			this.textPort.Name = "textPort";
			this.textPort.Size = new System.Drawing.Size(230, 19);
			this.textPort.TabIndex = 3;
			// 
			// labelPort
			// 
			this.labelPort.AutoSize = true;
			this.labelPort.Location = new System.Drawing.Point(14, 74);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(36, 12);
			this.labelPort.TabIndex = 2;
			this.labelPort.Text = "Port #";
			// 
			// textFQDN
			// 
			this.textFQDN.Location = new System.Drawing.Point(14, 39);
			this.textFQDN.Name = "textFQDN";
			this.textFQDN.Size = new System.Drawing.Size(230, 19);
			this.textFQDN.TabIndex = 1;
			// 
			// labelFQDN
			// 
			this.labelFQDN.AutoSize = true;
			this.labelFQDN.Location = new System.Drawing.Point(14, 24);
			this.labelFQDN.Name = "labelFQDN";
			this.labelFQDN.Size = new System.Drawing.Size(36, 12);
			this.labelFQDN.TabIndex = 0;
			this.labelFQDN.Text = "FQDN";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(472, 295);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(391, 295);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonTimeout
			// 
			this.buttonTimeout.Location = new System.Drawing.Point(148, 295);
			this.buttonTimeout.Name = "buttonTimeout";
			this.buttonTimeout.Size = new System.Drawing.Size(75, 23);
			this.buttonTimeout.TabIndex = 7;
			this.buttonTimeout.Text = "Timeout";
			this.buttonTimeout.UseVisualStyleBackColor = true;
			this.buttonTimeout.Click += new System.EventHandler(this.buttonTimeout_Click);
			// 
			// buttonSelectDB
			// 
			this.buttonSelectDB.Enabled = false;
			this.buttonSelectDB.Location = new System.Drawing.Point(229, 295);
			this.buttonSelectDB.Name = "buttonSelectDB";
			this.buttonSelectDB.Size = new System.Drawing.Size(75, 23);
			this.buttonSelectDB.TabIndex = 8;
			this.buttonSelectDB.Text = "Select DB";
			this.buttonSelectDB.UseVisualStyleBackColor = true;
			this.buttonSelectDB.Click += new System.EventHandler(this.buttonSelectDB_Click);
			// 
			// buttonFilterDBs
			// 
			this.buttonFilterDBs.Enabled = false;
			this.buttonFilterDBs.Location = new System.Drawing.Point(310, 295);
			this.buttonFilterDBs.Name = "buttonFilterDBs";
			this.buttonFilterDBs.Size = new System.Drawing.Size(75, 23);
			this.buttonFilterDBs.TabIndex = 9;
			this.buttonFilterDBs.Text = "Filter DB";
			this.buttonFilterDBs.UseVisualStyleBackColor = true;
			this.buttonFilterDBs.Click += new System.EventHandler(this.buttonFilterDBs_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// FormER
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(564, 328);
			this.ControlBox = false;
			this.Controls.Add(this.buttonTimeout);
			this.Controls.Add(this.buttonSelectDB);
			this.Controls.Add(this.buttonFilterDBs);
			this.Controls.Add(this.groupDatabase);
			this.Controls.Add(this.groupDBMaximumSize);
			this.Controls.Add(this.buttonConnect);
			this.Controls.Add(this.groupSecurity);
			this.Controls.Add(this.groupServer);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormER";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Amazon RDS Databases Setting";
			this.Shown += new System.EventHandler(this.FromER_Shown);
			this.groupDatabase.ResumeLayout(false);
			this.groupDatabase.PerformLayout();
			this.groupDBMaximumSize.ResumeLayout(false);
			this.groupDBMaximumSize.PerformLayout();
			this.groupSecurity.ResumeLayout(false);
			this.groupSecurity.PerformLayout();
			this.groupServer.ResumeLayout(false);
			this.groupServer.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.GroupBox groupDatabase;
		private System.Windows.Forms.TextBox textDBName;
		private System.Windows.Forms.Label labelDBName;
		private System.Windows.Forms.GroupBox groupDBMaximumSize;
		private System.Windows.Forms.CheckBox checkDBAutoSizing;
		/// <summary>
		/// Items are B, KB, MB, GB, TB, PB in that order; SetSize and ComputeMaximumSize depend on
		/// this index order.
		/// </summary>
		private System.Windows.Forms.ComboBox comboDBMaximumUnit;
		private System.Windows.Forms.TextBox textDBMaximumSize;
		private System.Windows.Forms.Button buttonConnect;
		private System.Windows.Forms.GroupBox groupSecurity;
		/// <summary>
		/// Shows only what the user types; the stored password never appears here.
		/// </summary>
		private System.Windows.Forms.TextBox textPassword;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textUserCD;
		private System.Windows.Forms.Label labelUserCD;
		private System.Windows.Forms.GroupBox groupServer;
		private System.Windows.Forms.TextBox textPort;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.TextBox textFQDN;
		private System.Windows.Forms.Label labelFQDN;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
        /// <summary>
        /// Checked means all-databases mode, saved as an empty DBName.
        /// </summary>
        private System.Windows.Forms.CheckBox checkAllDatabases;
		private System.Windows.Forms.Button buttonTimeout;
		/// <summary>
		/// Disabled in the designer; enabled only while all-databases mode is checked.
		/// </summary>
		private System.Windows.Forms.Button buttonSelectDB;
		private System.Windows.Forms.Button buttonFilterDBs;
		private System.Windows.Forms.Label labelDBMaximumSize;
		/// <summary>
		/// Passed to FormEA.GetNodeIDAgentNodeType while the OK checks run.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		#endregion
	}
}
