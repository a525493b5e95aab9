/*
 * One wizard page that edits the SMTP settings held in the shared INIConditionSRV.INIInstance.
 * When the form is shown, it loads the settings into the controls and into private working fields
 * for send type, port, user name and password. The SMTP Type button edits those working fields
 * through a modal FormSMTPType. Next validates the input, commits every value back to INIInstance,
 * sets Next and closes. Previous sets Previous and closes without committing, so nothing edited on
 * this page is kept. The caller reads Previous and Next after the form closes to decide where the
 * wizard goes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;
using lorrevia.com.UCS.Common;

namespace UCSServiceControl
{
	/// <summary>
	/// FormWizard94
	/// </summary>
	public class FormWizard94 : FormBase
	{
		// ------------------------------------------------------------------------
		// property
		// ------------------------------------------------------------------------
		/// <summary>
		/// [Previousボタン]か?
		/// </summary>
		public bool Previous
		{
			get{ return this.m_Previous; }
		}

		/// <summary>
		/// [Nextボタン]か?
		/// </summary>
		public bool Next
		{
			get{ return this.m_Next; }
		}

		private Form1			m_Form1;
		/// <summary>
		/// Both flags stay false unless their button closes the form, so closing it any other way
		/// leaves the caller with neither set.
		/// </summary>
		private bool			m_Previous			= false;
		private bool			m_Next				= false;

		/// <summary>
		/// A working copy that is loaded in Shown and changed only by the SMTP Type dialog. It
		/// reaches INIInstance only through Next.
		/// </summary>
		private SendMail.SendTypeCode	m_SendType;
		private int						m_Port		= 0;
		private string					m_UserName;
		private string					m_UserPassword;

		private System.ComponentModel.IContainer	components	= null;
		private System.Windows.Forms.TextBox		textSMTPFQDN;
		private System.Windows.Forms.Label			labelSMTPFQDN;
		private System.Windows.Forms.Button			buttonPrevious;
		private System.Windows.Forms.Button			buttonNext;
		private System.Windows.Forms.TextBox		textDescription;
		private System.Windows.Forms.CheckBox		checkUseSMTP;
		private System.Windows.Forms.Button			buttonSMTPType;

		/// <summary>
		/// constructor
		/// </summary>
		public FormWizard94( Form1 inForm1 )
			:base()
		{
			InitializeComponent();
			m_Form1					= inForm1;
		}

		// ------------------------------------------------------------------------
		// event procedure
		// ------------------------------------------------------------------------
		/// <summary>
		/// [FormWizard94] Shown
		/// </summary>
		private void FormWizard94_Shown( object sender , EventArgs e )
		{
			// Loading here rather than in the constructor means the current shared settings are
			// re-read every time the page is shown.
			m_SendType			= INIConditionSRV.INIInstance.SMTPSendType;
			m_Port				= INIConditionSRV.INIInstance.SMTPPort;
			m_UserName			= INIConditionSRV.INIInstance.SMTPUserName;
			m_UserPassword		= INIConditionSRV.INIInstance.SMTPUserPassword;
			checkUseSMTP.Checked= INIConditionSRV.INIInstance.UseSMTP;
			textSMTPFQDN.Text	= INIConditionSRV.INIInstance.SMTPFQDN;
			// Called explicitly because assigning Checked raises CheckedChanged only when the
			// value actually changes.
			SetEnable();
			textDescription.Text= MyResource.GetMessage( 3701 );
			textSMTPFQDN.Focus();
			// Puts the caret after the last character without selecting any text.
			textSMTPFQDN.Select( textSMTPFQDN.Text.Length , 0 );
		}

		/// <summary>
		/// SetEnable
		/// </summary>
		private void SetEnable()
		{
			if( checkUseSMTP.Checked == true )
			{
				labelSMTPFQDN.Enabled					= true;
				textSMTPFQDN.Enabled					= true;
				buttonSMTPType.Enabled					= true;
			}
			else
			{
				labelSMTPFQDN.Enabled					= false;
				textSMTPFQDN.Enabled					= false;
				buttonSMTPType.Enabled					= false;
			}
		}

		/// <summary>
		/// [checkUseSMTP] CheckedChanged event
		/// </summary>
		private void checkUseSMTP_CheckedChanged( object sender , EventArgs e )
		{
			SetCursorWait();
			try
			{
				SetEnable();
			}
			catch( Exception ex )
			{
				ExceptionMessage( ex );
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// [Previousボタン]Click event
		/// </summary>
		private void buttonPrevious_Click( object sender , EventArgs e )
		{
			SetCursorWait();
			try
			{
				m_Previous				= true;
				Close();
			}
			catch( Exception ex )
			{
				ExceptionMessage( ex );
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// [Nextボタン]Click event
		/// </summary>
		private void buttonNext_Click( object sender , EventArgs e )
		{
			SetCursorWait();
			try
			{
				if( Check() == false )
				{
					return;
				}
				
				// When Use SMTP is off, the FQDN text is saved as typed, because Check skipped
				// trimming and validation in that case.
				INIConditionSRV.INIInstance.UseSMTP			= checkUseSMTP.Checked;
				INIConditionSRV.INIInstance.SMTPFQDN		= textSMTPFQDN.Text;
				INIConditionSRV.INIInstance.SMTPSendType	= m_SendType;
				INIConditionSRV.INIInstance.SMTPPort		= m_Port;
				INIConditionSRV.INIInstance.SMTPUserName	= m_UserName;
				INIConditionSRV.INIInstance.SMTPUserPassword= m_UserPassword;
				m_Next										= true;
				Close();
			}
			catch( Exception ex )
			{
				ExceptionMessage( ex );
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Check
		/// </summary>
		/// <returns>true:OK/false:Fault</returns>
		private bool Check()
		{
			if( checkUseSMTP.Checked != true )
			{
				// With SMTP switched off, the user confirms with message 3702; choosing Cancel
				// keeps the page open.
				if( ResultMessage( MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation , 3702 ) == DialogResult.Cancel )
				{
					checkUseSMTP.Focus();
					return false;
				}
				return true;
			}
			// The trimmed text is written back into the box, so the trimmed value is the one that
			// gets saved.
			textSMTPFQDN.Text	= textSMTPFQDN.Text.Trim();
			if( textSMTPFQDN.Text.Length == 0 )
			{
				ErrorMessage( 3704 );
				textSMTPFQDN.Focus();
				return false;
			}
			// The dummy FQDN only triggers a warning and still passes, and it skips the connection
			// test.
			if( textSMTPFQDN.Text == UCSEnvironments.DummyFQDN )
			{
				WarningMessage( 3708 );
			}
			else if( m_SendType == SendMail.SendTypeCode.SMTP )
			{
				//SMTP Serverへの接続状況をCheck
				SMTPCheck	checker	= new SMTPCheck();
				// The connection is tested only for the plain SMTP send type, against the standard
				// SMTP port 25. On failure the user sees the checker's result text. Yes accepts
				// the value anyway; No keeps the page open.
				if( checker.Check( textSMTPFQDN.Text , 25 ) == false )
				{
					if( ResultMessage( MessageBoxButtons.YesNo , MessageBoxIcon.Exclamation , 3703 , checker.ResultMessage ) == DialogResult.No )
					{
						textSMTPFQDN.Focus();
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// [SMTPタイプ設定]Click
		/// </summary>
		private void buttonSMTPType_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				FormSMTPType	smtpform	= new FormSMTPType( m_SendType , m_Port , m_UserName , m_UserPassword );
				// A cancelled dialog leaves all four working fields unchanged.
				if( smtpform.ShowDialog( this ) == DialogResult.Cancel )
				{
					return;
				}
				m_SendType					= smtpform.SendType;
				m_Port						= smtpform.Port;
				m_UserName					= smtpform.UserName;
				m_UserPassword				= smtpform.UserPassword;
			}
			catch( Exception ex )
			{
				ExceptionMessage( ex );
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout, loads the form icon from resources, and wires the click, check and
		/// Shown handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager	resources	= new System.ComponentModel.ComponentResourceManager( typeof( FormWizard94 ) );
			this.textSMTPFQDN		= new System.Windows.Forms.TextBox();
			this.labelSMTPFQDN		= new System.Windows.Forms.Label();
			this.buttonPrevious		= new System.Windows.Forms.Button();
			this.buttonNext			= new System.Windows.Forms.Button();
			this.textDescription	= new System.Windows.Forms.TextBox();
			this.checkUseSMTP		= new System.Windows.Forms.CheckBox();
			this.buttonSMTPType		= new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textSMTPFQDN
			// 
			this.textSMTPFQDN.Location		= new System.Drawing.Point( 12 , 59 );
			this.textSMTPFQDN.Name			= "textSMTPFQDN";
			this.textSMTPFQDN.Size			= new System.Drawing.Size( 345 , 19 );
			this.textSMTPFQDN.TabIndex		= 3;
			// 
			// labelSMTPFQDN
			// 
			this.labelSMTPFQDN.AutoSize		= true;
			this.labelSMTPFQDN.Location		= new System.Drawing.Point( 12 , 44 );
			this.labelSMTPFQDN.Name			= "labelSMTPFQDN";
			this.labelSMTPFQDN.Size			= new System.Drawing.Size( 70 , 12 );
			this.labelSMTPFQDN.TabIndex		= 2;
			this.labelSMTPFQDN.Text			= "SMTP FQDN";
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.Location	= new System.Drawing.Point( 12 , 132 );
			this.buttonPrevious.Name		= "buttonPrevious";
			this.buttonPrevious.Size		= new System.Drawing.Size( 75 , 23 );
			this.buttonPrevious.TabIndex	= 5;
			this.buttonPrevious.Text		= "Previous";
			this.buttonPrevious.UseVisualStyleBackColor	= true;
			this.buttonPrevious.Click		+= new System.EventHandler( this.buttonPrevious_Click );
			// 
			// buttonNext
			// 
			this.buttonNext.Location		= new System.Drawing.Point( 365 , 132 );
			this.buttonNext.Name			= "buttonNext";
			this.buttonNext.Size			= new System.Drawing.Size( 75 , 23 );
			this.buttonNext.TabIndex		= 6;
			this.buttonNext.Text			= "Next";
			this.buttonNext.UseVisualStyleBackColor	= true;
			this.buttonNext.Click			+= new System.EventHandler( this.buttonNext_Click );
			// 
			// textDescription
			// 
			this.textDescription.Location	= new System.Drawing.Point( 12 , 84 );
			this.textDescription.Multiline	= true;
			this.textDescription.Name		= "textDescription";
			this.textDescription.ReadOnly	= true;
			this.textDescription.Size		= new System.Drawing.Size( 345 , 42 );
			this.textDescription.TabIndex	= 4;
			this.textDescription.TabStop	= false;
			// 
			// checkUseSMTP
			// 
			this.checkUseSMTP.AutoSize		= true;
			this.checkUseSMTP.Location		= new System.Drawing.Point( 14 , 13 );
			this.checkUseSMTP.Name			= "checkUseSMTP";
			this.checkUseSMTP.Size			= new System.Drawing.Size( 78 , 16 );
			this.checkUseSMTP.TabIndex		= 0;
			this.checkUseSMTP.Text			= "Use SMTP";
			this.checkUseSMTP.UseVisualStyleBackColor	= true;
			this.checkUseSMTP.CheckedChanged	+= new System.EventHandler( this.checkUseSMTP_CheckedChanged );
			// 
			// buttonSMTPType
			// 
			this.buttonSMTPType.Location	= new System.Drawing.Point( 365 , 13 );
			this.buttonSMTPType.Name		= "buttonSMTPType";
			this.buttonSMTPType.Size		= new System.Drawing.Size( 75 , 23 );
			this.buttonSMTPType.TabIndex	= 1;
			this.buttonSMTPType.Text		= "SMTP Type";
			this.buttonSMTPType.UseVisualStyleBackColor	= true;
			this.buttonSMTPType.Click		+= new System.EventHandler( this.buttonSMTPType_Click );
			// 
			// FormWizard94
			// 
			this.AutoScaleDimensions		= new System.Drawing.SizeF( 96F , 96F );
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize					= new System.Drawing.Size( 452 , 166 );
			this.Controls.Add( this.buttonSMTPType );
			this.Controls.Add( this.checkUseSMTP );
			this.Controls.Add( this.textDescription );
			this.Controls.Add( this.buttonPrevious );
			this.Controls.Add( this.buttonNext );
			this.Controls.Add( this.textSMTPFQDN );
			this.Controls.Add( this.labelSMTPFQDN );
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon						= ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) );
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "FormWizard94";
			this.ShowInTaskbar				= false;
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text						= "Agent Setting Wizard";
			this.Shown						+= new System.EventHandler( this.FormWizard94_Shown );
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
