/*
 * Shows and edits which event types are watched for one event log, working directly on the
 * INIWatchEventRaising object handed to the constructor. The constructor copies that object's
 * flags into the check boxes and enables only the boxes that fit the log. A security log offers
 * just the two audit types. Any other log offers Information, Warning and Error, plus LogAlways,
 * Verbose and Critical when the newer event log API is in use. On OK, CheckData must pass before
 * every box's state is written back onto the same object. Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
	/// <summary>
	/// Form Event Log Type
	/// </summary>
	public class FormEventLogType : FormBase
	{
		/// <summary>
		/// Holds the caller's object (a reference type, since it starts as null); OK writes
		/// straight into it, so the caller sees the new flags without copying anything back.
		/// </summary>
		private INIWatchEventRaising	m_INIWatchEventRaising		= null;

		private System.ComponentModel.IContainer	components	= null;
		private System.Windows.Forms.Label			labelLogName;
		private System.Windows.Forms.TextBox		textLogName;
		private System.Windows.Forms.Button			buttonOK;
		private System.Windows.Forms.Button			buttonCancel;
		private System.Windows.Forms.CheckBox		checkBoxEventLogRaisingCheck;
		private System.Windows.Forms.GroupBox		groupBoxEventlogType;
		private System.Windows.Forms.CheckBox		checkCritical;
		private System.Windows.Forms.CheckBox		checkVerbose;
		private System.Windows.Forms.CheckBox		checkLogAlways;
		private System.Windows.Forms.CheckBox		checkFalureAudit;
		private System.Windows.Forms.CheckBox		checkSuccessAudit;
		private System.Windows.Forms.CheckBox		checkError;
		private System.Windows.Forms.CheckBox		checkWarning;
		private System.Windows.Forms.CheckBox		checkInformation;
		private System.Windows.Forms.CheckBox		checkBoxUseReleasedEvents;
		private System.Windows.Forms.Button			buttonReleased;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="inLogName">Log Name</param>
		public FormEventLogType( string inLogName , INIWatchEventRaising inINIWatchEventRaising )
			:base()
		{
			InitializeComponent();
			m_INIWatchEventRaising				= inINIWatchEventRaising;
			textLogName.Text					= m_INIWatchEventRaising.LogName;
			checkBoxUseReleasedEvents.Checked	= m_INIWatchEventRaising.UseReleasedEvents;
			// Needed because setting Checked only raises CheckedChanged when the value changes; a
			// stored false would otherwise leave the Released button in its default enabled state.
			buttonReleased.Enabled				= checkBoxUseReleasedEvents.Checked;

			// Boxes disabled in either branch are also forced to false, so OK saves false for
			// those types. Example: on a security log, InformationRaising is written back as false
			// even if it was true before.
			if( EventLogMember.CheckSecurityEventLog( m_INIWatchEventRaising.LogName ) == true )
			{
				//Security
				checkInformation.Checked			= false;
				checkInformation.Enabled			= false;
				checkLogAlways.Checked				= false;
				checkLogAlways.Enabled				= false;
				checkVerbose.Checked				= false;
				checkVerbose.Enabled				= false;
				checkWarning.Checked				= false;
				checkWarning.Enabled				= false;
				checkError.Checked					= false;
				checkError.Enabled					= false;
				checkCritical.Checked				= false;
				checkCritical.Enabled				= false;
				checkSuccessAudit.Checked			= m_INIWatchEventRaising.SuccessAuditRaising;
				checkSuccessAudit.Enabled			= true;
				checkFalureAudit.Checked			= m_INIWatchEventRaising.FailureAuditRaising;
				checkFalureAudit.Enabled			= true;
				checkBoxEventLogRaisingCheck.Checked	= false;
				checkBoxEventLogRaisingCheck.Enabled	= false;
			}
			else
			{
				//System,Application,Microsoft
				checkInformation.Checked			= m_INIWatchEventRaising.InformationRaising;
				checkInformation.Enabled			= true;
				checkWarning.Checked				= m_INIWatchEventRaising.WarningRaising;
				checkWarning.Enabled				= true;
				checkError.Checked					= m_INIWatchEventRaising.ErrorRaising;
				checkError.Enabled					= true;
				if( INIWatchSRV_EventLog.UseNewEventLogAPI == true )
				{
					//Windows 2008~
					checkLogAlways.Checked				= m_INIWatchEventRaising.LogAlwaysRaising;
					checkLogAlways.Enabled				= true;
					checkVerbose.Checked				= m_INIWatchEventRaising.VerboseRaising;
					checkVerbose.Enabled				= true;
					checkCritical.Checked				= m_INIWatchEventRaising.CriticalRaising;
					checkCritical.Enabled				= true;
				}
				else
				{
					//Windows 2003 or XP
					checkLogAlways.Checked				= false;
					checkLogAlways.Enabled				= false;
					checkVerbose.Checked				= false;
					checkVerbose.Enabled				= false;
					checkCritical.Checked				= false;
					checkCritical.Enabled				= false;
				}
				checkSuccessAudit.Checked			= false;
				checkSuccessAudit.Enabled			= false;
				checkFalureAudit.Checked			= false;
				checkFalureAudit.Enabled			= false;
				// The raising-check value is loaded for every non-security log, but only System
				// and Application logs may change it; for other logs it stays disabled and OK
				// writes back the value it had.
				checkBoxEventLogRaisingCheck.Checked	= m_INIWatchEventRaising.EventLogRaisingCheck;
				if( EventLogMember.CheckSystemEventLog( m_INIWatchEventRaising.LogName ) == true )
				{
					checkBoxEventLogRaisingCheck.Enabled	= true;
				}
				else if( EventLogMember.CheckApplicationEventLog( m_INIWatchEventRaising.LogName ) == true )
				{
					checkBoxEventLogRaisingCheck.Enabled	= true;
				}
				else
				{
					checkBoxEventLogRaisingCheck.Enabled	= false;
				}
			}
		}

		// ------------------------------------------------------------------------
		// Event procedure
		// ------------------------------------------------------------------------
		/// <summary>
		/// [buttonOK] Click
		/// </summary>
		private void buttonOK_Click( object sender , EventArgs e )
		{
			SetCursorWait();
			try
			{
				// A failed check returns without setting DialogResult, so the dialog stays open;
				// the finally block still restores the cursor.
				if( CheckData() == false )
				{
					return;
				}
				
				m_INIWatchEventRaising.InformationRaising		= checkInformation.Checked;
				m_INIWatchEventRaising.WarningRaising			= checkWarning.Checked;
				m_INIWatchEventRaising.ErrorRaising				= checkError.Checked;
				m_INIWatchEventRaising.SuccessAuditRaising		= checkSuccessAudit.Checked;
				m_INIWatchEventRaising.FailureAuditRaising		= checkFalureAudit.Checked;
				m_INIWatchEventRaising.LogAlwaysRaising			= checkLogAlways.Checked;
				m_INIWatchEventRaising.VerboseRaising			= checkVerbose.Checked;
				m_INIWatchEventRaising.CriticalRaising			= checkCritical.Checked;
				m_INIWatchEventRaising.EventLogRaisingCheck		= checkBoxEventLogRaisingCheck.Checked;
				m_INIWatchEventRaising.UseReleasedEvents		= checkBoxUseReleasedEvents.Checked;
				// Turning the option off also clears the released-event list stored for this log
				// name, and this happens only when OK is confirmed.
				if( m_INIWatchEventRaising.UseReleasedEvents != true )
				{
					INIWatchSRV_EventLog.ClearReleasedEvents( m_INIWatchEventRaising.LogName );
				}
				// Setting DialogResult before Close makes the caller's ShowDialog return OK.
				DialogResult	= DialogResult.OK;				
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
		/// [FormWizard10EventLogType shown] Event Prccedure
		/// </summary>
		private void FormWizard10EventLogType_Shown( object sender , EventArgs e )
		{
			buttonOK.Focus();
		}

		/// <summary>
		/// Data Check
		/// </summary>
		/// <returns>true:Success/false:Fault</returns>
		private bool CheckData()
		{
			// Passes as soon as any one event type box is checked, so the order of tests does not
			// change the result. Neither the raising-check box nor the released-events box counts.
			// Example: a security log with both audit boxes cleared fails and shows message 3401.
			if( checkInformation.Checked == true )
			{
				return true;
			}
			if( checkLogAlways.Checked == true )
			{
				return true;
			}
			if( checkVerbose.Checked == true )
			{
				return true;
			}
			if( checkWarning.Checked == true )
			{
				return true;
			}
			if( checkError.Checked == true )
			{
				return true;
			}
			if( checkCritical.Checked == true )
			{
				return true;
			}
			if( checkSuccessAudit.Checked == true )
			{
				return true;
			}
			if( checkFalureAudit.Checked == true )
			{
				return true;
			}
			ErrorMessage( 3401 );
			return false;
		}

		/// <summary>
		/// [buttonCancel] Click
		/// </summary>
		private void buttonCancel_Click( object sender , EventArgs e )
		{
			SetCursorWait();
			try
			{
				// The designer also gives this button DialogResult.Cancel and makes it the
				// CancelButton, so Esc and the click both close the dialog without writing any
				// flags.
				DialogResult	= DialogResult.Cancel;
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

		private void checkBoxUseReleasedEvents_CheckedChanged(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				// Keeps the Released button usable only while released events are switched on.
				buttonReleased.Enabled	= checkBoxUseReleasedEvents.Checked;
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

		private void buttonReleased_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				// Opens the released-event list modally for the log name shown in the read-only
				// text box, which was filled from the watched object.
				FormEventLogReleasedEventList	ReleasedEventListForm = new FormEventLogReleasedEventList( textLogName.Text );
				ReleasedEventListForm.ShowDialog( this );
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
		/// Builds the layout and wires the handlers. AcceptButton and CancelButton map Enter to OK
		/// and Esc to Cancel. With ControlBox turned off, those two buttons are the only ways to
		/// close the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelLogName					= new System.Windows.Forms.Label();
			this.textLogName					= new System.Windows.Forms.TextBox();
			this.buttonOK						= new System.Windows.Forms.Button();
			this.buttonCancel					= new System.Windows.Forms.Button();
			this.checkBoxEventLogRaisingCheck	= new System.Windows.Forms.CheckBox();
			this.groupBoxEventlogType			= new System.Windows.Forms.GroupBox();
			this.checkCritical					= new System.Windows.Forms.CheckBox();
			this.checkVerbose					= new System.Windows.Forms.CheckBox();
			this.checkLogAlways					= new System.Windows.Forms.CheckBox();
			this.checkFalureAudit				= new System.Windows.Forms.CheckBox();
			this.checkSuccessAudit				= new System.Windows.Forms.CheckBox();
			this.checkError						= new System.Windows.Forms.CheckBox();
			this.checkWarning					= new System.Windows.Forms.CheckBox();
			this.checkInformation				= new System.Windows.Forms.CheckBox();
			this.checkBoxUseReleasedEvents		= new System.Windows.Forms.CheckBox();
			this.buttonReleased					= new System.Windows.Forms.Button();
			this.groupBoxEventlogType.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelLogName
			// 
			this.labelLogName.AutoSize		= true;
			this.labelLogName.Location		= new System.Drawing.Point( 13 , 13 );
			this.labelLogName.Name			= "labelLogName";
			this.labelLogName.Size			= new System.Drawing.Size( 89 , 12 );
			this.labelLogName.TabIndex		= 0;
			this.labelLogName.Text			= "Event Log Name";
			// 
			// textLogName
			// 
			this.textLogName.Location		= new System.Drawing.Point( 15 , 29 );
			this.textLogName.Name			= "textLogName";
			this.textLogName.ReadOnly		= true;
			this.textLogName.Size			= new System.Drawing.Size( 234 , 19 );
			this.textLogName.TabIndex		= 1;
			this.textLogName.TabStop		= false;
			// 
			// buttonOK
			// 
			this.buttonOK.Location			= new System.Drawing.Point( 93 , 287 );
			this.buttonOK.Name				= "buttonOK";
			this.buttonOK.Size				= new System.Drawing.Size( 75 , 23 );
			this.buttonOK.TabIndex			= 6;
			this.buttonOK.Text				= "OK";
			this.buttonOK.UseVisualStyleBackColor	= true;
			this.buttonOK.Click				+= new System.EventHandler( this.buttonOK_Click );
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult	= System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location		= new System.Drawing.Point( 174 , 287 );
			this.buttonCancel.Name			= "buttonCancel";
			this.buttonCancel.Size			= new System.Drawing.Size( 75 , 23 );
			this.buttonCancel.TabIndex		= 7;
			this.buttonCancel.Text			= "Cancel";
			this.buttonCancel.UseVisualStyleBackColor	= true;
			this.buttonCancel.Click			+= new System.EventHandler( this.buttonCancel_Click );
			// 
			// checkBoxEventLogRaisingCheck
			// 
			this.checkBoxEventLogRaisingCheck.AutoSize	= true;
			this.checkBoxEventLogRaisingCheck.Location	= new System.Drawing.Point( 15 , 235 );
			this.checkBoxEventLogRaisingCheck.Name		= "checkBoxEventLogRaisingCheck";
			this.checkBoxEventLogRaisingCheck.Size		= new System.Drawing.Size( 153 , 16 );
			this.checkBoxEventLogRaisingCheck.TabIndex	= 3;
			this.checkBoxEventLogRaisingCheck.Text		= "Event Log Raising Check";
			this.checkBoxEventLogRaisingCheck.UseVisualStyleBackColor	= true;
			// 
			// groupBoxEventlogType
			// 
			this.groupBoxEventlogType.Controls.Add( this.checkCritical );
			this.groupBoxEventlogType.Controls.Add( this.checkVerbose );
			this.groupBoxEventlogType.Controls.Add( this.checkLogAlways );
			this.groupBoxEventlogType.Controls.Add( this.checkFalureAudit );
			this.groupBoxEventlogType.Controls.Add( this.checkSuccessAudit );
			this.groupBoxEventlogType.Controls.Add( this.checkError );
			this.groupBoxEventlogType.Controls.Add( this.checkWarning );
			this.groupBoxEventlogType.Controls.Add( this.checkInformation );
			this.groupBoxEventlogType.Location	= new System.Drawing.Point( 15 , 54 );
			this.groupBoxEventlogType.Name		= "groupBoxEventlogType";
			this.groupBoxEventlogType.Size		= new System.Drawing.Size( 234 , 175 );
			this.groupBoxEventlogType.TabIndex	= 2;
			this.groupBoxEventlogType.TabStop	= false;
			this.groupBoxEventlogType.Text		= "Watch Event Log Type";
			// 
			// checkCritical
			// 
			this.checkCritical.AutoSize		= true;
			this.checkCritical.Location		= new System.Drawing.Point( 18 , 140 );
			this.checkCritical.Name			= "checkCritical";
			this.checkCritical.Size			= new System.Drawing.Size( 61 , 16 );
			this.checkCritical.TabIndex		= 16;
			this.checkCritical.Text			= "Critical";
			this.checkCritical.UseVisualStyleBackColor	= true;
			// 
			// checkVerbose
			// 
			this.checkVerbose.AutoSize		= true;
			this.checkVerbose.Location		= new System.Drawing.Point( 18 , 52 );
			this.checkVerbose.Name			= "checkVerbose";
			this.checkVerbose.Size			= new System.Drawing.Size( 66 , 16 );
			this.checkVerbose.TabIndex		= 12;
			this.checkVerbose.Text			= "Verbose";
			this.checkVerbose.UseVisualStyleBackColor	= true;
			// 
			// checkLogAlways
			// 
			this.checkLogAlways.AutoSize	= true;
			this.checkLogAlways.Location	= new System.Drawing.Point( 18 , 30 );
			this.checkLogAlways.Name		= "checkLogAlways";
			this.checkLogAlways.Size		= new System.Drawing.Size( 79 , 16 );
			this.checkLogAlways.TabIndex	= 11;
			this.checkLogAlways.Text		= "LogAlways";
			this.checkLogAlways.UseVisualStyleBackColor	= true;
			// 
			// checkFalureAudit
			// 
			this.checkFalureAudit.AutoSize	= true;
			this.checkFalureAudit.Location	= new System.Drawing.Point( 114 , 52 );
			this.checkFalureAudit.Name		= "checkFalureAudit";
			this.checkFalureAudit.Size		= new System.Drawing.Size( 90 , 16 );
			this.checkFalureAudit.TabIndex	= 18;
			this.checkFalureAudit.Text		= "Failure Audit";
			this.checkFalureAudit.UseVisualStyleBackColor	= true;
			// 
			// checkSuccessAudit
			// 
			this.checkSuccessAudit.AutoSize	= true;
			this.checkSuccessAudit.Location	= new System.Drawing.Point( 114 , 30 );
			this.checkSuccessAudit.Name		= "checkSuccessAudit";
			this.checkSuccessAudit.Size		= new System.Drawing.Size( 98 , 16 );
			this.checkSuccessAudit.TabIndex	= 17;
			this.checkSuccessAudit.Text		= "Success Audit";
			this.checkSuccessAudit.UseVisualStyleBackColor	= true;
			// 
			// checkError
			// 
			this.checkError.AutoSize		= true;
			this.checkError.Location		= new System.Drawing.Point( 18 , 118 );
			this.checkError.Name			= "checkError";
			this.checkError.Size			= new System.Drawing.Size( 49 , 16 );
			this.checkError.TabIndex		= 15;
			this.checkError.Text			= "Error";
			this.checkError.UseVisualStyleBackColor	= true;
			// 
			// checkWarning
			// 
			this.checkWarning.AutoSize		= true;
			this.checkWarning.Location		= new System.Drawing.Point( 18 , 96 );
			this.checkWarning.Name			= "checkWarning";
			this.checkWarning.Size			= new System.Drawing.Size( 64 , 16 );
			this.checkWarning.TabIndex		= 14;
			this.checkWarning.Text			= "Warning";
			this.checkWarning.UseVisualStyleBackColor	= true;
			// 
			// checkInformation
			// 
			this.checkInformation.AutoSize	= true;
			this.checkInformation.Location	= new System.Drawing.Point( 18 , 74 );
			this.checkInformation.Name		= "checkInformation";
			this.checkInformation.Size		= new System.Drawing.Size( 81 , 16 );
			this.checkInformation.TabIndex	= 13;
			this.checkInformation.Text		= "Information";
			this.checkInformation.UseVisualStyleBackColor	= true;
			// 
			// checkBoxUseReleasedEvents
			// 
			this.checkBoxUseReleasedEvents.AutoSize	= true;
			this.checkBoxUseReleasedEvents.Location	= new System.Drawing.Point( 15 , 258 );
			this.checkBoxUseReleasedEvents.Name		= "checkBoxUseReleasedEvents";
			this.checkBoxUseReleasedEvents.Size		= new System.Drawing.Size( 134 , 16 );
			this.checkBoxUseReleasedEvents.TabIndex	= 4;
			this.checkBoxUseReleasedEvents.Text		= "Use Released Events";
			this.checkBoxUseReleasedEvents.UseVisualStyleBackColor	= true;
			this.checkBoxUseReleasedEvents.CheckedChanged	+= new System.EventHandler( this.checkBoxUseReleasedEvents_CheckedChanged );
			// 
			// buttonReleased
			// 
			this.buttonReleased.Location	= new System.Drawing.Point( 12 , 287 );
			this.buttonReleased.Name		= "buttonReleased";
			this.buttonReleased.Size		= new System.Drawing.Size( 75 , 23 );
			this.buttonReleased.TabIndex	= 5;
			this.buttonReleased.Text		= "Released...";
			this.buttonReleased.UseVisualStyleBackColor	= true;
			this.buttonReleased.Click		+= new System.EventHandler( this.buttonReleased_Click );
			// 
			// FormEventLogType
			// 
			this.AcceptButton				= this.buttonOK;
			this.AutoScaleDimensions		= new System.Drawing.SizeF( 96F , 96F );
			this.AutoScaleMode				= System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton				= this.buttonCancel;
			this.ClientSize					= new System.Drawing.Size( 261 , 322 );
			this.ControlBox					= false;
			this.Controls.Add( this.buttonReleased );
			this.Controls.Add( this.checkBoxUseReleasedEvents );
			this.Controls.Add( this.groupBoxEventlogType );
			this.Controls.Add( this.checkBoxEventLogRaisingCheck );
			this.Controls.Add( this.buttonCancel );
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.textLogName );
			this.Controls.Add( this.labelLogName );
			this.FormBorderStyle			= System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
			this.Name						= "FormEventLogType";
			this.ShowInTaskbar				= false;
			this.StartPosition				= System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text						= "Event Log Watch Property";
			this.Shown						+= new System.EventHandler( this.FormWizard10EventLogType_Shown );
			this.groupBoxEventlogType.ResumeLayout( false );
			this.groupBoxEventlogType.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
