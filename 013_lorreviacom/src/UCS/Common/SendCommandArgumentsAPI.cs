/*
 * Parses and validates the arguments of the API send command, throwing ErrorException with a
 * resource message on the first failure. It checks the relay settings file first, then owner,
 * node, notification code, subject and message in that order. Each code is normalized through its
 * checker, and subject and message are cut to the UTF-8 byte limits from INISendCommand.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Relay.Common;
using System;
using System.Collections.Generic;

namespace lorrevia.com.UCS.Common
{
    public class SendCommandArgumentsAPI
    {
        public SendCommandArgumentsAPI(ConsoleBase inExec1, String inDefaultNotificationCD, String inNotificationCDMask)
        {
            this.Exec1 = inExec1;

            // 引数

            Dictionary<String, String> tmpArgumentsDictionary = new Dictionary<string, string>()
            {
                { c_OwnerCD, String.Empty },
                { c_NodeCD, String.Empty },
                { c_NotificationCD, inDefaultNotificationCD },
                { c_Subject, "【SendAPI】%MessageCD%" },
                { c_Message, String.Empty },
                { c_FilePath, "*in" },
                { c_Encoding, SendCommandArguments.EncodingTypeCode.UTF8.ToString() },
                { c_INIFileName, INIRelayENV.DefaultFileName },
            };

            // Arguments missing from the command line take the values in the dictionary. -o and -n
            // are empty, -c comes from inDefaultNotificationCD, -s is a fixed subject template, -f
            // is "*in", -e is UTF8, and -ini is the relay default file name.
            EXEArguments tmpEXEArguments = new EXEArguments(tmpArgumentsDictionary);

            // 事前チェック

            this.INIRelayENV = new INIRelayENV(tmpEXEArguments[c_INIFileName]);
            // Settings are checked before any argument, so a bad relay file is reported even when
            // the arguments are also wrong.
            this.INIRelayENV.CheckSetting2Throw();

            // OwnerCD

            String tmpOwnerCD;
            // An empty -o falls back to the relay file's PrimaryOwnerCD. Check_All then replaces
            // the value with its normalized form through the out parameter.
            if (String.IsNullOrEmpty(tmpEXEArguments[c_OwnerCD]))
            {
                tmpOwnerCD = this.INIRelayENV.PrimaryOwnerCD;
            }
            else
            {
                tmpOwnerCD = tmpEXEArguments[c_OwnerCD];
            }
            if (Code_OwnerCD.Check_All(tmpOwnerCD, out tmpOwnerCD) != Code_OwnerCD.CheckResultCode.OK)
            {
                throw new ErrorException(this.Exec1.MyResource.GetMessage(c_C893));
            }
            this.OwnerCD = tmpOwnerCD;

            // NodeCD

            this.NodeCD = tmpEXEArguments[c_NodeCD];

            // NodeCD is optional; an empty value skips the check and stays empty.
            if (!String.IsNullOrEmpty(this.NodeCD))
            {
                // 形式

                String tmpCode;
                if (Code_NodeCD.Check(this.NodeCD, out tmpCode) != Code_NodeCD.CheckResultCode.OK)
                {
                    throw new ErrorException(this.Exec1.MyResource.GetMessage(c_C894));
                }
                this.NodeCD = tmpCode;
            }

            // NotificationCD

            string tmpNotificationCD;
            if (Code_MessageCD_SendxxxEx.Check(tmpEXEArguments[c_NotificationCD], out tmpNotificationCD) != Code_MessageCD_SendxxxEx.CheckResultCode.OK)
            {
                throw new ErrorException(this.Exec1.MyResource.GetMessage(c_C892));
            }
            this.NotificationCD = tmpNotificationCD;
            // The mask is applied only when it is non-empty, and to the already normalized code. A
            // mismatch gives the same C892 message as a malformed code.
            if (!String.IsNullOrEmpty(inNotificationCDMask) && !CheckMethod.RegularExpression(this.NotificationCD, inNotificationCDMask, true))
            {
                throw new ErrorException(this.Exec1.MyResource.GetMessage(c_C892));
            }

            // Subject

            this.Subject = tmpEXEArguments[c_Subject];
            this.Subject = CommandEnvironments.ShrinkMessage(Subject);
            // Emptiness is tested after ShrinkMessage, and the shrunk subject is what is kept and
            // then cut to the byte limit.
            if (this.Subject.Length == 0)
            {
                throw new ErrorException(this.Exec1.MyResource.GetMessage(c_C891));
            }
            this.Subject = ConvertMethod.ShrinkTextUseByteLength(this.Subject, INISendCommand.INIInstance.API_OverflowString_Subject, INISendCommand.INIInstance.API_MaximumByteLengthInUTF8_Subject);

            // Message

            this.Message = tmpEXEArguments[c_Message];
            // Without -m, the body is read by GetFileMessage using the -f and -e values.
            if (String.IsNullOrEmpty(this.Message))
            {
                this.Message = SendCommandArguments.GetFileMessage(this.Exec1.MyResource, tmpEXEArguments);
            }
            // Unlike the subject, the message is only checked in shrunk form. The stored text is
            // the unshrunk one, cut to the body byte limit.
            if (CommandEnvironments.ShrinkMessage(this.Message).Length == 0)
            {
                throw new ErrorException(this.Exec1.MyResource.GetMessage(c_C890));
            }
            this.Message = ConvertMethod.ShrinkTextUseByteLength(this.Message, INISendCommand.INIInstance.API_OverflowString_Body, INISendCommand.INIInstance.API_MaximumByteLengthInUTF8_Body);
        }

        public ConsoleBase Exec1 { get; private set; }

        public INIRelayENV INIRelayENV { get; private set; }

        /// <summary>
        /// The owner code with the cd@ prefix, for building request paths.
        /// </summary>
        public String OwnerCD_URI
        {
            get
            {
                return "cd@" + this.OwnerCD;
            }
        }

        public String OwnerCD { get; private set; }

        public String NodeCD { get; private set; }

        public String NotificationCD { get; private set; }

        public String Subject { get; private set; }

        public String Message { get; private set; }

        #region 定数 (引数)

        /// <summary>
        /// Resource keys: C890 for an empty message, C891 for an empty subject, C892 for a bad
        /// notification code, C893 for a bad owner and C894 for a bad node.
        /// </summary>
        private const String c_C890 = "C890";
        private const String c_C891 = "C891";
        private const String c_C892 = "C892";
        private const String c_C893 = "C893";
        private const String c_C894 = "C894";

        private const String c_OwnerCD = "-o";
        private const String c_NodeCD = "-n";
        private const String c_NotificationCD = "-c";
        private const String c_Subject = "-s";
        private const String c_Message = "-m";
        private const String c_FilePath = "-f";
        private const String c_Encoding = "-e";
        private const String c_INIFileName = "-ini";

        #endregion
    }
}
