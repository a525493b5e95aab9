/*
 * Base for custom monitoring records that carry free text, five keys, a status and a numeric value
 * summarised over a watch window. The value is kept as a total of value times milliseconds, plus a
 * minimum and a maximum, so AppendMonitor can merge windows by adding totals and durations while
 * CustomValue_Average divides back. The BSTRX constructor and SetItem share fifteen positions
 * after the base items. Before saving, performance-counter records get placeholders in their three
 * text fields replaced and cut to 128 characters.
 */
using System;
using System.Collections.Generic;
using System.Management;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Positions +0 to +14 are written by index, so derived types pass an extra item count of at
    /// least 15: Custom0 passes 15 and Custom1 passes 16.
    /// </summary>
    public abstract class MNTCustomBase : MNTBase_WithStatus
    {
        /// <summary>
        /// Saved as the integer value, so Warning is stored as 200, and cast back on reading
        /// without a range check.
        /// </summary>
        public enum CustomStatusCode
        {
            Good = 100,
            Warning = 200,
            Error = 900,
            Unknown = 999,
        }
        // ------------------------
        public override UTCDateTime WatchStartTime { get; protected set; }
        /// <summary>
        /// Length of the watch window in ms, summed across merges; it is the divisor for
        /// CustomValue_Average.
        /// </summary>
        public double WatchMilliSeconds { get; set; }
        public string CustomOrderName { get; set; }
        public string CustomKeyString { get; set; }
        public string CustomValueString { get; set; }
        public string CustomKey1 { get; set; }
        public string CustomKey2 { get; set; }
        public string CustomKey3 { get; set; }
        public string CustomKey4 { get; set; }
        public string CustomKey5 { get; set; }
        public CustomStatusCode CustomStatus { get; set; }
        public string CustomWatchCD { get; set; }
        /// <summary>
        /// Value times milliseconds; for example, an average of 12.5 over 60000 ms is stored as
        /// 750000.
        /// </summary>
        public double CustomValue_Total { get; set; }
        public float CustomValue_Average
        {
            // The duration is not checked here: with WatchMilliSeconds at 0, the double division
            // gives infinity, or NaN when the total is also 0.
            get => (float)(CustomValue_Total / WatchMilliSeconds);
        }
        public float CustomValue_Minimum { get; set; }
        public float CustomValue_Maximum { get; set; }
        // --------------------
        public override void AppendMonitor(MNTBase inMNTBase)
        {
            // The cast throws InvalidCastException for non-custom records, but it accepts any
            // MNTCustomBase subclass, so Custom0 and Custom1 records can be merged with each
            // other.
            MNTCustomBase i_MNTCustomBase = (MNTCustomBase)inMNTBase;
            // OccurredTime moves to the appended record's value while WatchStartTime stays, so
            // records are appended in time order.
            this.OccurredTime = i_MNTCustomBase.OccurredTime;
            this.WatchMilliSeconds += i_MNTCustomBase.WatchMilliSeconds;
            this.CustomValue_Total += i_MNTCustomBase.CustomValue_Total;
            // Example: min 5 and max 9 merged with min 3 and max 7 give min 3 and max 9.
            if (this.CustomValue_Minimum > i_MNTCustomBase.CustomValue_Minimum) this.CustomValue_Minimum = i_MNTCustomBase.CustomValue_Minimum;
            if (this.CustomValue_Maximum < i_MNTCustomBase.CustomValue_Maximum) this.CustomValue_Maximum = i_MNTCustomBase.CustomValue_Maximum;
        }
        // ----------------------------------------------------------------------------------------
        public MNTCustomBase(MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType,
            string inOwnerID, string inOwnerCD, string inNodeID, int inAddItemCount,
            UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
             string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, double inCustomValue_Total, float inCustomValue_Minimum, float inCustomValue_Maximum)
            : base(inMonitorRecType, inWatcherType,
                   NewestVersionBaseItemCount + inAddItemCount/*追加項目の個数*/, inOwnerID, inOwnerCD, inNodeID,
                   inOccurredTime)
        {
            // The window length is the span from watch start to occurrence, and the supplied total
            // is stored as it is.
            this.WatchStartTime = inWatchStartTime;
            TimeSpan i_Span = inOccurredTime.DateTime - this.WatchStartTime.DateTime;
            this.WatchMilliSeconds = i_Span.TotalMilliseconds;
            this.CustomOrderName = inCustomOrderName;
            this.CustomKeyString = inCustomKeyString;
            this.CustomValueString = inCustomValueString;
            this.CustomKey1 = inCustomKey1;
            this.CustomKey2 = inCustomKey2;
            this.CustomKey3 = inCustomKey3;
            this.CustomKey4 = inCustomKey4;
            this.CustomKey5 = inCustomKey5;
            this.CustomStatus = inCustomStatus;
            this.CustomWatchCD = inCustomWatchCD;
            this.CustomValue_Total = inCustomValue_Total;
            this.CustomValue_Minimum = inCustomValue_Minimum;
            this.CustomValue_Maximum = inCustomValue_Maximum;
        }
        // ------------------------
        public MNTCustomBase(MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType,
            string inOwnerID, string inOwnerCD, string inNodeID, int inAddItemCount,
            UTCDateTime inOccurredTime, UTCDateTime inWatchStartTime,
            string inCustomOrderName, string inCustomKeyString, string inCustomValueString,
             string inCustomKey1, string inCustomKey2, string inCustomKey3, string inCustomKey4, string inCustomKey5,
            CustomStatusCode inCustomStatus,
            string inCustomWatchCD, float inCustomValue_Average, float inCustomValue_Minimum, float inCustomValue_Maximum)
            : base(inMonitorRecType, inWatcherType,
                   NewestVersionBaseItemCount + inAddItemCount/*追加項目の個数*/, inOwnerID, inOwnerCD, inNodeID,
                   inOccurredTime)
        {
            // Same steps as the total overload above, except that the total is derived from the
            // average.
            this.WatchStartTime = inWatchStartTime;
            TimeSpan i_Span = inOccurredTime.DateTime - this.WatchStartTime.DateTime;
            this.WatchMilliSeconds = i_Span.TotalMilliseconds;
            this.CustomOrderName = inCustomOrderName;
            this.CustomKeyString = inCustomKeyString;
            this.CustomValueString = inCustomValueString;
            this.CustomKey1 = inCustomKey1;
            this.CustomKey2 = inCustomKey2;
            this.CustomKey3 = inCustomKey3;
            this.CustomKey4 = inCustomKey4;
            this.CustomKey5 = inCustomKey5;
            this.CustomStatus = inCustomStatus;
            this.CustomWatchCD = inCustomWatchCD;
            // Turns the average into a total: 12.5 over 60000 ms gives 750000, and
            // CustomValue_Average then returns 12.5 again.
            this.CustomValue_Total = inCustomValue_Average* WatchMilliSeconds;
            this.CustomValue_Minimum = inCustomValue_Minimum;
            this.CustomValue_Maximum = inCustomValue_Maximum;
        }
        // ------------------------
        /// <summary>
        /// ファイルからのデータ移行用
        /// </summary>
        /// <param name="inBSTRX"></param>
        public MNTCustomBase(BSTRX inBSTRX) : base(inBSTRX)
        {
            // Reads the layout SetItem writes: +0 start, +1 duration, +2 to +4 text fields, +5 to
            // +9 keys, +10 status, +11 watch code, +12 total, +13 minimum, +14 maximum.
            this.WatchStartTime = new UTCDateTime(this.BSTRX[BaseItemCount]);
            // The duration is read as stored and not recomputed from the times, so a merged record
            // keeps its summed length.
            this.WatchMilliSeconds = double.Parse(this.BSTRX[BaseItemCount + 1]);
            this.CustomOrderName = this.BSTRX[BaseItemCount + 2];
            this.CustomKeyString = this.BSTRX[BaseItemCount + 3];
            this.CustomValueString = this.BSTRX[BaseItemCount + 4];
            this.CustomKey1 = this.BSTRX[BaseItemCount + 5];
            this.CustomKey2 = this.BSTRX[BaseItemCount + 6];
            this.CustomKey3 = this.BSTRX[BaseItemCount + 7];
            this.CustomKey4 = this.BSTRX[BaseItemCount + 8];
            this.CustomKey5 = this.BSTRX[BaseItemCount + 9];
            // int.Parse and the numeric parses below throw FormatException on malformed items;
            // they use the current culture, as the ToString calls in SetItem do.
            this.CustomStatus = (CustomStatusCode)int.Parse(this.BSTRX[BaseItemCount + 10]);
            this.CustomWatchCD = this.BSTRX[BaseItemCount + 11];
            this.CustomValue_Total = double.Parse(this.BSTRX[BaseItemCount + 12]);
            this.CustomValue_Minimum = float.Parse(this.BSTRX[BaseItemCount + 13]);
            this.CustomValue_Maximum = float.Parse(this.BSTRX[BaseItemCount + 14]);
        }
        // ----------------------------------------------------------------------------------------
        public override void SetItem()
        {
            // Writes each field to the slot the BSTRX constructor reads; the numbers use the
            // default ToString, which matches the parses there.
            this.BSTRX[BaseItemCount] = this.WatchStartTime.SaveDateTimeWithMillisec;
            this.BSTRX[BaseItemCount + 1] = this.WatchMilliSeconds.ToString();
            this.BSTRX[BaseItemCount + 2] = this.CustomOrderName;
            this.BSTRX[BaseItemCount + 3] = this.CustomKeyString;
            this.BSTRX[BaseItemCount + 4] = this.CustomValueString;
            this.BSTRX[BaseItemCount + 5] = this.CustomKey1;
            this.BSTRX[BaseItemCount + 6] = this.CustomKey2;
            this.BSTRX[BaseItemCount + 7] = this.CustomKey3;
            this.BSTRX[BaseItemCount + 8] = this.CustomKey4;
            this.BSTRX[BaseItemCount + 9] = this.CustomKey5;
            this.BSTRX[BaseItemCount + 10] = ((int)this.CustomStatus).ToString();
            this.BSTRX[BaseItemCount + 11] = this.CustomWatchCD;
            this.BSTRX[BaseItemCount + 12] = this.CustomValue_Total.ToString();
            this.BSTRX[BaseItemCount + 13] = this.CustomValue_Minimum.ToString();
            this.BSTRX[BaseItemCount + 14] = this.CustomValue_Maximum.ToString();
        }
        // ----------------------------------------------------------------------------------------
        public const string c_PerformanceMonitorWatch_Key1 = "#R_PerformanceMonitor";
        /// <summary>
        /// Placeholders that are recognised in the three text fields of performance-counter
        /// records; doGetReplaceDictionary maps each one to a key or a formatted value.
        /// </summary>
        public const string c_Alternate_CategoryName = "%CategoryName%";
        public const string c_Alternate_CounterName = "%CounterName%";
        public const string c_Alternate_InstanceName = "%InstanceName%";
        public const string c_Alternate_UnitAverage = "%Unit_Average%";
        public const string c_Alternate_NumberAverage = "%Number_Average%";
        public const string c_Alternate_UnitMinimum = "%Unit_Minimum%";
        public const string c_Alternate_NumberMinimum = "%Number_Minimum%";
        public const string c_Alternate_UnitMaximum = "%Unit_Maximum%";
        public const string c_Alternate_NumberMaximum = "%Number_Maximum%";
        // ---------------
        public override string MessageCD_A { get => "0200-010-A"; }
        public override string MessageCD_B { get => "0200-010-B"; }
        public override string MessageCD_C { get => "0200-010-C"; }
        public override string MessageCD_D { get => "0200-010-D"; }
        // ---------------
        public override Common.AlterString[] GetAlterStrings()
        {
            // Supplies the message placeholders; the status appears by its enum name, such as
            // Warning, not by its number.
            return new Common.AlterString[] 
            {
                    new Common.AlterString("%CustomOrderName%", this.CustomOrderName),
                    new Common.AlterString("%CustomKeyString%", this.CustomKeyString),
                    new Common.AlterString("%CustomValueString%", this.CustomValueString),
                    new Common.AlterString("%CustomStatus%", this.CustomStatus.ToString()),
            };
        }
        // -------------------
        public override void CleanupData()
        {
            // The base cleanup runs first, and then the three text fields and the five keys go
            // through the same cleanup helper.
            base.CleanupData();
            CustomOrderName = ConvertMethod.CleanupString(CustomOrderName);
            CustomKeyString = ConvertMethod.CleanupString(CustomKeyString);
            CustomValueString = ConvertMethod.CleanupString(CustomValueString);
            CustomKey1 = ConvertMethod.CleanupString(CustomKey1);
            CustomKey2 = ConvertMethod.CleanupString(CustomKey2);
            CustomKey3 = ConvertMethod.CleanupString(CustomKey3);
            CustomKey4 = ConvertMethod.CleanupString(CustomKey4);
            CustomKey5 = ConvertMethod.CleanupString(CustomKey5);
        }
        // -------------------
        /// <summary>
        /// 監視用ファイルに保存（書き込み済みエリアに保存）
        /// </summary>
        public override void SaveUCSMonitorFile()
        {
            // Only records whose first key equals c_PerformanceMonitorWatch_Key1 are edited, and
            // the edit runs before the base save, so the fields already hold the replaced text
            // when it runs.
            if(CustomKey1 == c_PerformanceMonitorWatch_Key1) doEditPerformanceMonitorAlterString();
            base.SaveUCSMonitorFile();
        }
        // -------------------
        private void doEditPerformanceMonitorAlterString()
        {
            // Built from the current keys and values, so the replacement reflects any merges made
            // before saving; numbers use the format #,##0.00, so 1234.5 becomes 1,234.50 under an
            // en-US culture.
            Dictionary<string, string> sDictionary = doGetReplaceDictionary();

            // The fields are overwritten in place, and each result is cut to 128 characters, so a
            // 150-character result keeps only its first 128.
            CustomOrderName = doCutString(ConvertMethod.StringReplace(CustomOrderName, sDictionary, true),128);
            CustomKeyString = doCutString(ConvertMethod.StringReplace(CustomKeyString, sDictionary, true), 128);
            CustomValueString = doCutString(ConvertMethod.StringReplace(CustomValueString, sDictionary, true), 128);
        }
        // ------------------
        private Dictionary<string, string> doGetReplaceDictionary()
            => new Dictionary<string, string>
            {
                { c_Alternate_CategoryName,  CustomKey2},
                { c_Alternate_CounterName,   CustomKey3},
                { c_Alternate_InstanceName,  CustomKey4},
                { c_Alternate_UnitAverage,    doUnitString(this.CustomValue_Average)},
                { c_Alternate_NumberAverage,  doNumberString(this.CustomValue_Average)},
                { c_Alternate_UnitMinimum,    doUnitString(this.CustomValue_Minimum)},
                { c_Alternate_NumberMinimum,  doNumberString(this.CustomValue_Minimum)},
                { c_Alternate_UnitMaximum,    doUnitString(this.CustomValue_Maximum)},
                { c_Alternate_NumberMaximum,  doNumberString(this.CustomValue_Maximum)},
            };
        // ---------------------
        private string doUnitString(float inValue)
        {
            // The cast to long drops the fraction, so 1536.9 becomes 1536 before the size text is
            // built; the next line then removes that text's last character.
            string i_String = FileControl.EditFileSize((long)inValue);
            return i_String.Substring(0, i_String.Length - 1);
        }
        // ---------------------
        private string doNumberString(float inValue)
            => inValue.ToString("#,##0.00");
        // --------------------
        private string doCutString(string inString, int inMaxLength)
        {
            // Only strings longer than the limit are cut, so a string of exactly 128 characters
            // comes back unchanged.
            if(inString.Length > inMaxLength) return inString.Substring(0, inMaxLength);
            return inString;
        }
    }
}
