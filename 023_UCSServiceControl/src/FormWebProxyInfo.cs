/*
 * Edits the proxy settings held by a WebProxyInfoBase object in a dialog. Load copies the object's
 * values into the controls, and every checkbox or radio change re-runs doRefreshEnabled so that
 * only the relevant fields can be edited. OK runs CheckData, which trims the text boxes in place
 * and yields the port to store, then writes the controls back and calls Save. If validation fails,
 * the object is left untouched and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// Proxy settings: without an argument those of every Bridge program (BRGWebProxy.ini, through
    /// WebProxyInfoLevelServer), or those given (the Http watch's, WebProxyInfo_HttpWatch). OK saves
    /// through the proxy info object; Cancel saves nothing.
    /// </summary>
    public partial class FormWebProxyInfo : FormBase
    {
        private WebProxyInfoBase m_WebProxyInfo;

        public FormWebProxyInfo()
            : this(new WebProxyInfoLevelServer())
        {
            // This runs after the chained constructor's InitializeComponent, so it replaces the
            // designer's title; the other constructor keeps the designer title.
            this.Text = "Proxy Settings";
        }

        public FormWebProxyInfo(WebProxyInfoBase inWebProxyInfo)
        {
            InitializeComponent();
            m_WebProxyInfo = inWebProxyInfo;
        }

        private void FormWebProxyInfo_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                checkUseProxyServer.Checked = m_WebProxyInfo.UseProxyServer;
                radioProxyServerSettings.Checked = m_WebProxyInfo.UseProxyServerSettings;
                // The system radio always gets the opposite of the stored flag, so exactly one of
                // the two proxy radios starts checked.
                radioSystemProxy.Checked = !m_WebProxyInfo.UseProxyServerSettings;
                textProxyServerFQDN.Text = m_WebProxyInfo.ProxyServerFQDN;
                textProxyServerPort.Text = m_WebProxyInfo.ProxyServerPort.ToString();
                // Default credentials win when both flags are set (WebProxyInfoBase.GetWebProxy).
                radioDefaultCredential.Checked = m_WebProxyInfo.UseProxyDefaultCredential;
                radioClearTextCredential.Checked = !m_WebProxyInfo.UseProxyDefaultCredential && m_WebProxyInfo.UseProxyClearTextCredential;
                // None is checked only when both flags are false, so exactly one credential radio
                // ends up checked.
                radioNoCredential.Checked = !m_WebProxyInfo.UseProxyDefaultCredential && !m_WebProxyInfo.UseProxyClearTextCredential;
                textProxyServerUserCD.Text = m_WebProxyInfo.ProxyServerUserCD;
                textProxyServerUserPassword.Text = m_WebProxyInfo.ProxyServerUserPassword;
                textProxyServerUserDomain.Text = m_WebProxyInfo.ProxyServerUserDomain;
                // CheckedChanged fires only when a value actually changes, so this explicit call
                // is needed when loading leaves a control as it was, for example a proxy checkbox
                // that stays unchecked.
                doRefreshEnabled();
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

        private void control_CheckedChanged(object sender, EventArgs e)
        {
            doRefreshEnabled();
        }

        /// <summary>
        /// Only the fields that the chosen options use can be edited.
        /// </summary>
        private void doRefreshEnabled()
        {
            // A disabled group disables its children whatever their own Enabled values are. The
            // field settings below still take effect once the group is enabled again.
            groupProxyServer.Enabled = checkUseProxyServer.Checked;
            groupCredential.Enabled = checkUseProxyServer.Checked;
            textProxyServerFQDN.Enabled = radioProxyServerSettings.Checked;
            textProxyServerPort.Enabled = radioProxyServerSettings.Checked;
            textProxyServerUserCD.Enabled = radioClearTextCredential.Checked;
            textProxyServerUserPassword.Enabled = radioClearTextCredential.Checked;
            textProxyServerUserDomain.Enabled = radioClearTextCredential.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int localPort;
                // On failure this returns before any property is written, and the finally block
                // still restores the cursor.
                if (!CheckData(out localPort)) return;
                m_WebProxyInfo.UseProxyServer = checkUseProxyServer.Checked;
                m_WebProxyInfo.UseProxyServerSettings = radioProxyServerSettings.Checked;
                m_WebProxyInfo.ProxyServerFQDN = textProxyServerFQDN.Text;
                // When the custom server option is not selected, localPort is the stored port, so
                // an unused port box never overwrites it.
                m_WebProxyInfo.ProxyServerPort = localPort;
                m_WebProxyInfo.UseProxyDefaultCredential = radioDefaultCredential.Checked;
                m_WebProxyInfo.UseProxyClearTextCredential = radioClearTextCredential.Checked;
                m_WebProxyInfo.ProxyServerUserCD = textProxyServerUserCD.Text;
                m_WebProxyInfo.ProxyServerUserPassword = textProxyServerUserPassword.Text;
                m_WebProxyInfo.ProxyServerUserDomain = textProxyServerUserDomain.Text;
                // Save is called before DialogResult is set, so if it throws, the catch shows the
                // message and the dialog stays open.
                m_WebProxyInfo.Save();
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

        /// <summary>
        /// Checks only what the chosen options use; a field that is not used keeps what it holds
        /// (the port its stored value).
        /// </summary>
        private bool CheckData(out int outPort)
        {
            // Presetting the port means every path that returns true hands back a usable value.
            outPort = m_WebProxyInfo.ProxyServerPort;
            textProxyServerFQDN.Text = textProxyServerFQDN.Text.Trim();
            textProxyServerPort.Text = textProxyServerPort.Text.Trim();
            textProxyServerUserCD.Text = textProxyServerUserCD.Text.Trim();
            textProxyServerUserDomain.Text = textProxyServerUserDomain.Text.Trim();
            // With the proxy turned off nothing is validated, but the caller still saves the
            // trimmed texts and the other options.
            if (!checkUseProxyServer.Checked) return true;
            if (radioProxyServerSettings.Checked)
            {
                if (textProxyServerFQDN.Text.Length == 0)
                {
                    ErrorMessage(4101);
                    textProxyServerFQDN.Focus();
                    return false;
                }
                if (!CheckMethod.IsServerPort(textProxyServerPort.Text, out outPort))
                {
                    ErrorMessage(4102);
                    textProxyServerPort.Focus();
                    return false;
                }
            }
            // This runs whether or not a custom server is selected. The password and domain are
            // optional, and the password is never trimmed.
            if (radioClearTextCredential.Checked && textProxyServerUserCD.Text.Length == 0)
            {
                ErrorMessage(4103);
                textProxyServerUserCD.Focus();
                return false;
            }
            return true;
        }
    }
}
