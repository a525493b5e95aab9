/*
 * Keeps a list of recent call times for each command in its own INI file, named from the command
 * name. The constructor loads the list and drops entries older than CheckMinutes before now. Save
 * appends the current time and writes the pruned list back.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// INIファイル (履歴)
    /// </summary>
    public class INISendCommandHistory
    {
        #region ファイル名

        private const String c_FileName = "UCSSendCommand_{0}.ini";

        #endregion

        #region プロパティ

        private INIFile m_INIFile;

        private const String c_CallTimes = "CallTimes";
        
        public String[] CallTimes { get; private set; }

        #endregion

        #region コンストラクタ

        internal INISendCommandHistory(CommandNameCode inCommandName)
        {
            DateTime tmpNow = UTCDateTime.NowDateTime.DateTime;
            UTCDateTime tmpMinuteUTCDateTime = new UTCDateTime(tmpNow.AddMinutes(INISendCommand.INIInstance.CheckMinutes * -1));

            // INIFile

            this.m_INIFile = new INIFile(INISystem.INIFileFolderPath, String.Format(c_FileName, inCommandName.ToString()), false, false);

            // CallTimes

            List<String> tmpCallTimeList = new List<String>();

            foreach (String tmpCallTime in this.m_INIFile[c_CallTimes].Params)
            {
                UTCDateTime tmpCallUTCDateTime = new UTCDateTime(tmpCallTime);
                // A time exactly at the cutoff is kept. With CheckMinutes 60 and now 12:00, 11:00
                // stays and 10:59 is dropped; kept entries are rewritten in the millisecond
                // format.
                if (!(tmpMinuteUTCDateTime.DateTime > tmpCallUTCDateTime.DateTime))
                {
                    tmpCallTimeList.Add(tmpCallUTCDateTime.SaveDateTimeWithMillisec);
                }
            }

            this.CallTimes = tmpCallTimeList.ToArray();
        }

        #endregion

        #region Save

        public void Save()
        {
            // CallTimes

            List<String> tmpCallTimeList = new List<String>(this.CallTimes);
            tmpCallTimeList.Add(UTCDateTime.NowDateTime.SaveDateTimeWithMillisec);
            this.CallTimes = tmpCallTimeList.ToArray();
            this.m_INIFile[c_CallTimes].Params = this.CallTimes;

            // Save

            this.m_INIFile.Save(UCSEnvironments.SystemCD);
        }

        #endregion
    }
}
