using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// Tries a regular expression against a test text, as the process watch matches command lines
    /// (CheckMethod.RegularExpression). The caller fills the three public controls before showing
    /// it and reads the expression and the case option back after OK.
    /// </summary>
    public partial class FormRegularExpression : FormBase
    {
        public FormRegularExpression()
        {
            InitializeComponent();
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (!CheckData()) return;
                if (CheckMethod.RegularExpression(textTestData.Text, textRegularExpression.Text, checkIgnoreCase.Checked))
                {
                    InformationMessage(4303);
                }
                else
                {
                    WarningMessage(4304);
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

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (!CheckData()) return;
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
        /// The expression must be given and must parse.
        /// </summary>
        private bool CheckData()
        {
            textRegularExpression.Text = textRegularExpression.Text.Trim();
            if (textRegularExpression.Text.Length == 0)
            {
                ErrorMessage(4301);
                textRegularExpression.Focus();
                return false;
            }
            string localError = GetRegularExpressionError(textRegularExpression.Text);
            if (localError != null)
            {
                ErrorMessage(4302, localError);
                textRegularExpression.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Why the expression does not parse, or null when it does.
        /// </summary>
        public static string GetRegularExpressionError(string inRegularExpression)
        {
            try
            {
                new Regex(inRegularExpression);
                return null;
            }
            catch (ArgumentException ex)
            {
                return ex.Message;
            }
        }
    }
}
