/*
 * Holds the settings for the send commands, read once from UCSSendCommand.ini in the shared INI
 * folder the first time INIInstance is used. Every key is read with a fallback value, such as 60
 * for CheckMinutes or 100 for each send maximum. Only the three send maximum counts can be
 * changed. Each tracks whether it changed, so Save writes just those keys to a freshly loaded copy
 * of the file. Once the instance exists, later edits to the file are not seen by the process.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// INIファイル.
    /// </summary>
    public class INISendCommand
    {
        #region ファイル名

        private const String c_FileName = "UCSSendCommand.ini";

        #endregion

        #region INIInstance

        private static INISendCommand s_INISendCommand;

        /// <summary>
        /// On first access the constructor reads the file; every later access returns the same
        /// object, because the field is never reset.
        /// </summary>
        public static INISendCommand INIInstance
        {
            get
            {
                if (s_INISendCommand == null)
                {
                    s_INISendCommand = new INISendCommand();
                }
                return s_INISendCommand;
            }
        }

        #endregion

        #region CheckMinutes

        private const String c_CheckMinutes = "CheckMinutes";

        /// <summary>
        /// Window in minutes that INISendCommandHistory uses to keep recent call times. With 60,
        /// calls more than one hour before now are dropped.
        /// </summary>
        public int CheckMinutes { get; private set; }

        #endregion

        #region ChangeNotificationMaximumCount

        private const String c_ChangeNotificationMaximumCount = "ChangeNotificationMaximumCount";

        public int ChangeNotificationMaximumCount { get; private set; }

        #endregion

        #region SendInfoMaximumCount

        private const String c_SendInfoMaximumCount = "SendInfoMaximumCount";

        /// <summary>
        /// Backing field filled by the constructor without touching the changed flag, so loading
        /// alone never marks the value for saving.
        /// </summary>
        private int m_SendInfoMaximumCount;

        public int SendInfoMaximumCount
        {
            get
            {
                return this.m_SendInfoMaximumCount;
            }
            set
            {
                // Assigning the current value leaves the flag unset. Any different value sets it,
                // and it stays set even if the original value is assigned back later, so Save
                // still writes that key.
                if (this.m_SendInfoMaximumCount != value)
                {
                    this.m_SendInfoMaximumCount = value;
                    this.m_UpdatedSendInfoMaximumCount = true;
                }
            }
        }
        /// <summary>
        /// Read by Save and never cleared, so every later Save writes this key again.
        /// </summary>
        private bool m_UpdatedSendInfoMaximumCount;

        #endregion

        #region SendWarningMaximumCount

        private const String c_SendWarningMaximumCount = "SendWarningMaximumCount";

        /// <summary>
        /// Same changed-flag pattern as SendInfoMaximumCount.
        /// </summary>
        private int m_SendWarningMaximumCount;

        public int SendWarningMaximumCount
        {
            get
            {
                return this.m_SendWarningMaximumCount;
            }
            set
            {
                if (this.m_SendWarningMaximumCount != value)
                {
                    this.m_SendWarningMaximumCount = value;
                    this.m_UpdatedSendWarningMaximumCount = true;
                }
            }
        }
        private bool m_UpdatedSendWarningMaximumCount;

        #endregion

        #region SendErrorMaximumCount

        private const String c_SendErrorMaximumCount = "SendErrorMaximumCount";

        /// <summary>
        /// Same changed-flag pattern as SendInfoMaximumCount.
        /// </summary>
        private int m_SendErrorMaximumCount;

        public int SendErrorMaximumCount
        {
            get
            {
                return this.m_SendErrorMaximumCount;
            }
            set
            {
                if (this.m_SendErrorMaximumCount != value)
                {
                    this.m_SendErrorMaximumCount = value;
                    this.m_UpdatedSendErrorMaximumCount = true;
                }
            }
        }
        private bool m_UpdatedSendErrorMaximumCount;

        #endregion

        #region SendErrorEx_DefaultNotificationCD

        private const String c_SendErrorEx_DefaultNotificationCD = "SendErrorEx_DefaultNotificationCD";

        /// <summary>
        /// Default notification codes for each level, read-only after loading. The fixed strings
        /// are used only when the key is absent from the file.
        /// </summary>
        public String SendErrorEx_DefaultNotificationCD { get; private set; }

        #endregion

        #region SendWarningEx_DefaultNotificationCD

        private const String c_SendWarningEx_DefaultNotificationCD = "SendWarningEx_DefaultNotificationCD";

        public String SendWarningEx_DefaultNotificationCD { get; private set; }

        #endregion

        #region SendInfoEx_DefaultNotificationCD

        private const String c_SendInfoEx_DefaultNotificationCD = "SendInfoEx_DefaultNotificationCD";

        public String SendInfoEx_DefaultNotificationCD { get; private set; }

        #endregion

        #region SendErrorEx_NotificationCDMask

        private const String c_SendErrorEx_NotificationCDMask = "SendErrorEx_NotificationCDMask";

        /// <summary>
        /// Notification code patterns for each level, empty unless set. SendCommandArgumentsAPI
        /// treats an empty mask as no restriction and otherwise requires the chosen notification
        /// code to match it as a regular expression.
        /// </summary>
        public String SendErrorEx_NotificationCDMask { get; private set; }

        #endregion

        #region SendWarningEx_NotificationCDMask

        private const String c_SendWarningEx_NotificationCDMask = "SendWarningEx_NotificationCDMask";

        public String SendWarningEx_NotificationCDMask { get; private set; }

        #endregion

        #region SendInfoEx_NotificationCDMask

        private const String c_SendInfoEx_NotificationCDMask = "SendInfoEx_NotificationCDMask";

        public String SendInfoEx_NotificationCDMask { get; private set; }

        #endregion

        #region SendCustom0MaximumCount

        private const String c_SendCustom0MaximumCount = "SendCustom0MaximumCount";

        /// <summary>
        /// Custom send limits, read with 500 as the fallback and not writable after loading.
        /// </summary>
        public int SendCustom0MaximumCount { get; private set; }

        #endregion

        #region SendCustom1MaximumCount

        private const String c_SendCustom1MaximumCount = "SendCustom1MaximumCount";

        public int SendCustom1MaximumCount { get; private set; }

        #endregion

        #region API_MaximumByteLengthInUTF8_Subject

        private const String c_API_MaximumByteLengthInUTF8_Subject = "API_MaximumByteLengthInUTF8__Subject";

        /// <summary>
        /// UTF-8 byte limit for the subject. SendCommandArgumentsAPI passes it to
        /// ConvertMethod.ShrinkTextUseByteLength together with API_OverflowString_Subject.
        /// </summary>
        public int API_MaximumByteLengthInUTF8_Subject { get; private set; }

        #endregion

        #region API_OverflowString_Subject

        private const String c_API_OverflowString_Subject = "API_OverflowString_Subject";

        public String API_OverflowString_Subject { get; private set; }

        #endregion

        #region API_MaximumByteLengthInUTF8_Body

        private const String c_API_MaximumByteLengthInUTF8_Body = "API_MaximumByteLengthInUTF8_Body";

        /// <summary>
        /// UTF-8 byte limit for the message body, 8000 by fallback. It is paired with
        /// API_OverflowString_Body in the same shortening call as the subject.
        /// </summary>
        public int API_MaximumByteLengthInUTF8_Body { get; private set; }

        #endregion

        #region API_OverflowString_Body

        private const String c_API_OverflowString_Body = "API_OverflowString_Body";

        public String API_OverflowString_Body { get; private set; }

        #endregion

        #region API_MaximumRetry

        private const String c_API_MaximumRetry = "API_MaximumRetry";

        /// <summary>
        /// Retry count and pause between retries, read with 5 and 1000 as fallbacks; neither is
        /// used inside this class.
        /// </summary>
        public int API_MaximumRetry { get; private set; }

        #endregion

        #region API_RetryIntervalMilliseconds

        private const String c_API_RetryIntervalMilliseconds = "API_RetryIntervalMilliseconds";

        public int API_RetryIntervalMilliseconds { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Private, so the only instance comes from INIInstance. It opens the file with the same
        /// arguments as Save, and the send maximum counts go straight into their backing fields so
        /// their changed flags stay false.
        /// </summary>
        private INISendCommand()
        {
            INIFile tmpINIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

            this.CheckMinutes = tmpINIFile[c_CheckMinutes].GetIntSingleValue(60);
            this.ChangeNotificationMaximumCount = tmpINIFile[c_ChangeNotificationMaximumCount].GetIntSingleValue(50);

            this.m_SendInfoMaximumCount = tmpINIFile[c_SendInfoMaximumCount].GetIntSingleValue(100);
            this.m_SendWarningMaximumCount = tmpINIFile[c_SendWarningMaximumCount].GetIntSingleValue(100);
            this.m_SendErrorMaximumCount = tmpINIFile[c_SendErrorMaximumCount].GetIntSingleValue(100);

            this.SendErrorEx_DefaultNotificationCD = tmpINIFile[c_SendErrorEx_DefaultNotificationCD].GetStringSingleValue("9100-010-A");
            this.SendWarningEx_DefaultNotificationCD = tmpINIFile[c_SendWarningEx_DefaultNotificationCD].GetStringSingleValue("9200-030-C");
            this.SendInfoEx_DefaultNotificationCD = tmpINIFile[c_SendInfoEx_DefaultNotificationCD].GetStringSingleValue("9300-050-D");
            this.SendErrorEx_NotificationCDMask = tmpINIFile[c_SendErrorEx_NotificationCDMask].GetStringSingleValue(String.Empty);
            this.SendWarningEx_NotificationCDMask = tmpINIFile[c_SendWarningEx_NotificationCDMask].GetStringSingleValue(String.Empty);
            this.SendInfoEx_NotificationCDMask = tmpINIFile[c_SendInfoEx_NotificationCDMask].GetStringSingleValue(String.Empty);

            this.SendCustom0MaximumCount = tmpINIFile[c_SendCustom0MaximumCount].GetIntSingleValue(500);
            this.SendCustom1MaximumCount = tmpINIFile[c_SendCustom1MaximumCount].GetIntSingleValue(500);

            this.API_MaximumByteLengthInUTF8_Subject = tmpINIFile[c_API_MaximumByteLengthInUTF8_Subject].GetIntSingleValue(512);
            this.API_OverflowString_Subject = tmpINIFile[c_API_OverflowString_Subject].GetStringSingleValue("…");
            this.API_MaximumByteLengthInUTF8_Body = tmpINIFile[c_API_MaximumByteLengthInUTF8_Body].GetIntSingleValue(8000);
            this.API_OverflowString_Body = tmpINIFile[c_API_OverflowString_Body].GetStringSingleValue("…");
            this.API_MaximumRetry = tmpINIFile[c_API_MaximumRetry].GetIntSingleValue(5);
            this.API_RetryIntervalMilliseconds = tmpINIFile[c_API_RetryIntervalMilliseconds].GetIntSingleValue(1000);
        }

        #endregion

        #region Save

        /// <summary>
        /// Reloads the file instead of reusing the copy read at startup, then overwrites only the
        /// maximum counts whose flags are set. Every other key keeps whatever the file now holds.
        /// With no changes the file is still saved.
        /// </summary>
        public void Save()
        {
            INIFile tmpINIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

            if (this.m_UpdatedSendInfoMaximumCount)
            {
                tmpINIFile[c_SendInfoMaximumCount].SetIntSingleValue(this.m_SendInfoMaximumCount);
            }

            if (this.m_UpdatedSendWarningMaximumCount)
            {
                tmpINIFile[c_SendWarningMaximumCount].SetIntSingleValue(this.m_SendWarningMaximumCount);
            }

            if (this.m_UpdatedSendErrorMaximumCount)
            {
                tmpINIFile[c_SendErrorMaximumCount].SetIntSingleValue(this.m_SendErrorMaximumCount);
            }

            // Save

            tmpINIFile.Save(UCSEnvironments.SystemCD);
        }

        #endregion
    }
}
