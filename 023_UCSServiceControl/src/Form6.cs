using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// Settings of one endpoint watch (Ping, Http or TCP Port): the INIEndpointBase keys, plus the
    /// packet keys of INIPingWatch. OK saves the file through the settings object; Cancel saves
    /// nothing.
    /// </summary>
    public partial class Form6 : FormBase
    {
        /// <summary>
        /// Settings object given by Form1; written only by OK.
        /// </summary>
        private INIEndpointBase m_INIEndpointBase;

        public Form6(INIEndpointBase inINIEndpointBase)
        {
            InitializeComponent();
            m_INIEndpointBase = inINIEndpointBase;
        }

        /// <summary>
        /// Shows the current settings. The packet group is shown only for the ping watch; the
        /// location is fixed to Internet while the intelligence agent is used (INIEndpointBase
        /// loads it so).
        /// </summary>
        private void Form6_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (m_INIEndpointBase is INIPingWatch)
                {
                    this.Text = "Ping Watch Settings";
                }
                else if (m_INIEndpointBase is INIHttpWatch)
                {
                    this.Text = "Http Watch Settings";
                }
                else
                {
                    this.Text = "TCP Port Watch Settings";
                }
                checkEnable.Checked = m_INIEndpointBase.Enable;
                doSetValue(numericCheckCount, m_INIEndpointBase.CheckCount);
                doSetValue(numericRetryCount, m_INIEndpointBase.RetryCount);
                doSetValue(numericRetryIntervalMilliSeconds, m_INIEndpointBase.RetryIntervalMilliSeconds);
                doSetValue(numericTimeoutMilliSeconds, m_INIEndpointBase.TimeoutMilliSeconds);
                doSetValue(numericWebServiceRefreshIntervalMinutes, m_INIEndpointBase.WebServiceRefreshIntervalMinutes);
                doSetValue(numericMaxNodeThreadCount, m_INIEndpointBase.MaxNodeThreadCount);
                doSetValue(numericMaxInstanceCountPerThread, m_INIEndpointBase.MaxInstanceCountPerThread);
                // Index 0 is EachServer, index 1 Internet (the item order of the designer).
                comboWatchLocationType.SelectedIndex = (m_INIEndpointBase.WatchLocationType == WatchLocationTypeCode.EachServer) ? 0 : 1;
                comboWatchLocationType.Enabled = !INIAgentENV.UseIntelligence;

                INIPingWatch localINIPingWatch = m_INIEndpointBase as INIPingWatch;
                groupPing.Visible = (localINIPingWatch != null);
                if (localINIPingWatch != null)
                {
                    doSetValue(numericBufferSizeBytes, localINIPingWatch.BufferSizeBytes);
                    doSetValue(numericTTL, localINIPingWatch.TTL);
                    checkFragment.Checked = localINIPingWatch.Fragment;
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
        /// A stored value outside the box's range is shown at the nearest end of the range.
        /// </summary>
        private static void doSetValue(NumericUpDown inNumericUpDown, int inValue)
        {
            inNumericUpDown.Value = Math.Min(inNumericUpDown.Maximum, Math.Max(inNumericUpDown.Minimum, inValue));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_INIEndpointBase.Enable = checkEnable.Checked;
                m_INIEndpointBase.CheckCount = (int)numericCheckCount.Value;
                m_INIEndpointBase.RetryCount = (int)numericRetryCount.Value;
                m_INIEndpointBase.RetryIntervalMilliSeconds = (int)numericRetryIntervalMilliSeconds.Value;
                m_INIEndpointBase.TimeoutMilliSeconds = (int)numericTimeoutMilliSeconds.Value;
                m_INIEndpointBase.WebServiceRefreshIntervalMinutes = (int)numericWebServiceRefreshIntervalMinutes.Value;
                m_INIEndpointBase.MaxNodeThreadCount = (int)numericMaxNodeThreadCount.Value;
                m_INIEndpointBase.MaxInstanceCountPerThread = (int)numericMaxInstanceCountPerThread.Value;
                if (comboWatchLocationType.Enabled)
                {
                    m_INIEndpointBase.WatchLocationType = (comboWatchLocationType.SelectedIndex == 0) ? WatchLocationTypeCode.EachServer : WatchLocationTypeCode.Internet;
                }
                INIPingWatch localINIPingWatch = m_INIEndpointBase as INIPingWatch;
                if (localINIPingWatch != null)
                {
                    localINIPingWatch.BufferSizeBytes = (int)numericBufferSizeBytes.Value;
                    localINIPingWatch.TTL = (int)numericTTL.Value;
                    localINIPingWatch.Fragment = checkFragment.Checked;
                }
                m_INIEndpointBase.Save();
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
