/*
 * Supplies the default texts for mails and messages, each read from a text resource embedded in
 * the executing assembly. Every public property loads its resource through doGetResourceString on
 * first read and keeps the result in a matching static field, so later reads return the cached
 * string without touching the assembly again. doGetResourceString normalises the text: lines are
 * trimmed, blank lines are dropped, lines reading <empty> become blank lines, and every kept line
 * ends with Environment.NewLine.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;

using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// All members are static; the class holds no instance state, and the cached strings stay for
    /// the life of the process once loaded.
    /// </summary>
    public class TextResource
    {
        #region メールやメッセージのテキストソース

        /// <summary>
        /// Cache fields, one per property; null means not loaded yet. doGetResourceString returns a
        /// StringBuilder result, which is never null, so once a field holds a string later reads
        /// never reload it, even when the text is empty.
        /// </summary>
        private static string s_OwnerEntryMail_Body;
        private static string s_OwnerEntryMail_Body_Trial;
        private static string s_OwnerRemoveMail_Body;
        private static string s_OwnerDeleteMail_Body;
        private static string s_NodeDeleteMail_Body;
        private static string s_NodeMail_Body;
        private static string s_CenterUserEntryMail_Body;
        private static string s_CenterUserPasswordResetMail_Body;
        private static string s_UserEntryMail_Body;
        private static string s_UserPasswordResetMail_Body;
        private static string s_AppOwnerEntryMail_Body;
        private static string s_AppOwnerMoveToMail_Body;
        private static string s_AppOwnerRemoveMail_Body;
        private static string s_Message_Node_Entry;
        private static string s_Message_Node_Update;
        private static string s_Message_Node_Remove;
        private static string s_Message_NodeCost_Update;
        private static string s_Message_NodeCost_Notes;
        private static string s_Daily_MailBody_Start;
        private static string s_Daily_MailBody_End;
        private static string s_PhoneEntry_EMailBody;
        private static string s_PhoneEntry_SMSMessage;

        //ユーザー登録・オーナー登録
        public static string Default_OwnerEntryMail_Body
        {
            get
            {
                // The null check makes loading lazy: the first read pays for the resource lookup,
                // and later reads return the same string instance. Two threads reading for the
                // first time at once may each load the resource, and the field keeps whichever
                // assignment happens last.
                if (s_OwnerEntryMail_Body == null)
                {
                    // The name passed here is the middle part of the manifest resource name, so
                    // this reads lorrevia.com.UCS.Central.OwnerEntryMail_Body.txt.
                    s_OwnerEntryMail_Body = doGetResourceString("OwnerEntryMail_Body");
                }
                return s_OwnerEntryMail_Body;
            }
        }
        public static string Default_OwnerEntryMail_Body_Trial
        {
            get
            {
                if (s_OwnerEntryMail_Body_Trial == null)
                {
                    // A separate resource from the regular owner entry body, loaded and cached
                    // independently of it.
                    s_OwnerEntryMail_Body_Trial = doGetResourceString("OwnerEntryMail_Body_Trial");
                }
                return s_OwnerEntryMail_Body_Trial;
            }
        }

        public static string Default_OwnerRemoveMail_Body
        {
            get
            {
                if (s_OwnerRemoveMail_Body == null)
                {
                    s_OwnerRemoveMail_Body = doGetResourceString("OwnerRemoveMail_Body");
                }
                return s_OwnerRemoveMail_Body;
            }
        }
        public static string Default_OwnerDeleteMail_Body
        {
            get
            {
                if (s_OwnerDeleteMail_Body == null)
                {
                    // The resource name here is OwnerDelete_Mail_Body, with an underscore before
                    // Mail, unlike the property and field names; a renamed resource file has to
                    // match this string.
                    s_OwnerDeleteMail_Body = doGetResourceString("OwnerDelete_Mail_Body");
                }
                return s_OwnerDeleteMail_Body;
            }
        }
        public static string Default_NodeDeleteMail_Body
        {
            get
            {
                if (s_NodeDeleteMail_Body == null)
                {
                    // Likewise this reads NodeDelete_Mail_Body, not NodeDeleteMail_Body.
                    s_NodeDeleteMail_Body = doGetResourceString("NodeDelete_Mail_Body");
                }
                return s_NodeDeleteMail_Body;
            }
        }
        public static string Default_NodeMail_Body
        {
            get
            {
                if (s_NodeMail_Body == null)
                {
                    s_NodeMail_Body = doGetResourceString("NodeMail_Body");
                }
                return s_NodeMail_Body;
            }
        }
        public static string Default_CenterUserEntryMail_Body
        {
            get
            {
                if (s_CenterUserEntryMail_Body == null)
                {
                    s_CenterUserEntryMail_Body = doGetResourceString("CenterUserEntryMail_Body");
                }
                return s_CenterUserEntryMail_Body;
            }
        }
        public static string Default_CenterUserPasswordResetMail_Body
        {
            get
            {
                if (s_CenterUserPasswordResetMail_Body == null)
                {
                    s_CenterUserPasswordResetMail_Body = doGetResourceString("CenterUserPasswordResetMail_Body");
                }
                return s_CenterUserPasswordResetMail_Body;
            }
        }
        public static string Default_UserEntryMail_Body
        {
            get
            {
                if (s_UserEntryMail_Body == null)
                {
                    s_UserEntryMail_Body = doGetResourceString("UserEntryMail_Body");
                }
                return s_UserEntryMail_Body;
            }
        }
        public static string Default_UserPasswordResetMail_Body
        {
            get
            {
                if (s_UserPasswordResetMail_Body == null)
                {
                    s_UserPasswordResetMail_Body = doGetResourceString("UserPasswordResetMail_Body");
                }
                return s_UserPasswordResetMail_Body;
            }
        }
        public static string Default_AppOwnerEntryMail_Body
        {
            get
            {
                if (s_AppOwnerEntryMail_Body == null)
                {
                    s_AppOwnerEntryMail_Body = doGetResourceString("AppOwnerEntryMail_Body");
                }
                return s_AppOwnerEntryMail_Body;
            }
        }
        public static string Default_AppOwnerMoveToMail_Body
        {
            get
            {
                if (s_AppOwnerMoveToMail_Body == null)
                {
                    s_AppOwnerMoveToMail_Body = doGetResourceString("AppOwnerMoveToMail_Body");
                }
                return s_AppOwnerMoveToMail_Body;
            }
        }
        public static string Default_AppOwnerRemoveMail_Body
        {
            get
            {
                if (s_AppOwnerRemoveMail_Body == null)
                {
                    s_AppOwnerRemoveMail_Body = doGetResourceString("AppOwnerRemoveMail_Body");
                }
                return s_AppOwnerRemoveMail_Body;
            }
        }

        //ノード関連
        public static string Default_Message_Node_Entry
        {
            get
            {
                if (s_Message_Node_Entry== null)
                {
                    // Node messages use the same lazy pattern; only the resource name differs
                    // between these properties.
                    s_Message_Node_Entry = doGetResourceString("Message_Node_Entry");
                }
                return s_Message_Node_Entry;
            }
        }

        public static string Default_Message_Node_Update
        {
            get
            {
                if (s_Message_Node_Update == null)
                {
                    s_Message_Node_Update = doGetResourceString("Message_Node_Update");
                }
                return s_Message_Node_Update;
            }
        }

        public static string Default_Message_Node_Remove
        {
            get
            {
                if (s_Message_Node_Remove == null)
                {
                    s_Message_Node_Remove = doGetResourceString("Message_Node_Remove");
                }
                return s_Message_Node_Remove;
            }
        }

        public static string Default_Message_NodeCost_Update
        {
            get
            {
                if (s_Message_NodeCost_Update == null)
                {
                    s_Message_NodeCost_Update = doGetResourceString("Message_NodeCost_Update");
                }
                return s_Message_NodeCost_Update;
            }
        }

        public static string Default_Message_NodeCost_Notes
        {
            get
            {
                if (s_Message_NodeCost_Notes == null)
                {
                    s_Message_NodeCost_Notes = doGetResourceString("Message_NodeCost_Notes");
                }
                return s_Message_NodeCost_Notes;
            }
        }

        public static string Default_Daily_MailBody_Start
        {
            get
            {
                if (s_Daily_MailBody_Start == null)
                {
                    // The daily mail start and end texts are separate resources, each normalised
                    // on its own, so each ends with its own trailing newline.
                    s_Daily_MailBody_Start = doGetResourceString("Daily_MailBody_Start");
                }
                return s_Daily_MailBody_Start;
            }
        }

        public static string Default_Daily_MailBody_End
        {
            get
            {
                if (s_Daily_MailBody_End == null)
                {
                    s_Daily_MailBody_End = doGetResourceString("Daily_MailBody_End");
                }
                return s_Daily_MailBody_End;
            }
        }
        public static string Default_PhoneEntry_EMailBody
        {
            get
            {
                if (s_PhoneEntry_EMailBody == null)
                {
                    s_PhoneEntry_EMailBody = doGetResourceString("PhoneEntry_EMailBody");
                }
                return s_PhoneEntry_EMailBody;
            }
        }

        public static string Default_PhoneEntry_SMSMessage
        {
            get
            {
                if (s_PhoneEntry_SMSMessage == null)
                {
                    // An SMS text loaded like the mail bodies, so it also ends with
                    // Environment.NewLine, which counts toward its length.
                    s_PhoneEntry_SMSMessage = doGetResourceString("PhoneEntry_SMSMessage");
                }
                return s_PhoneEntry_SMSMessage;
            }
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// リソースの文字列を取得します
        /// 空行は除外し、&lt;empty&gt; の行は空行にします
        /// </summary>
        /// <param name="inResourceName"></param>
        /// <returns></returns>
        private static string doGetResourceString(string inResourceName)
        {
            // The builder collects the normalised lines; if the resource has no non-blank lines
            // the result is an empty string.
            StringBuilder lc_SB = new StringBuilder();
            // The resource is looked up by the full name lorrevia.com.UCS.Central.<name>.txt in
            // the executing assembly and decoded with Encoding.Default, so the file's bytes have
            // to be in that encoding. The using block disposes the reader even if reading fails.
            using (TextReader lc_TR = new TextReader(Assembly.GetExecutingAssembly(), "lorrevia.com.UCS.Central." + inResourceName + ".txt", Encoding.Default))
            {
                // Read advances one line at a time and its result ends the loop; the current line
                // is then taken from Line.
                while (lc_TR.Read())
                {
                    // Trimming removes leading and trailing whitespace, so any indentation in the
                    // resource text is lost in the output.
                    string lc_Str = lc_TR.Line.Trim();
                    // Lines that are blank after trimming are skipped entirely, so blank lines in
                    // the file never appear in the result.
                    if (!string.IsNullOrEmpty(lc_Str))
                    {
                        // A line equal to <empty>, compared case-insensitively, adds only a line
                        // break; this is the way to put a blank line into the text. Example: the
                        // lines Hello, a blank line, <EMPTY> and World produce Hello, newline,
                        // newline, World, newline.
                        if (string.Compare(lc_Str, "<empty>", true) != 0)
                        {
                            lc_SB.Append(lc_Str);
                        }
                        // Every kept line, including an <empty> marker, is followed by
                        // Environment.NewLine, so the result always ends with a line break unless
                        // it is empty.
                        lc_SB.Append(Environment.NewLine);
                    }
                }
            }
            return lc_SB.ToString();
        }
        #endregion
    }
}
