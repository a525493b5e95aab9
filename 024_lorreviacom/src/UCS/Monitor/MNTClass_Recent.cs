/*
 * Defines monitor records for text-file log entries, virtual memory readings, Amazon and Azure
 * virtual machine status checks, and warning messages. Each record can be built from live values
 * or rebuilt from a BSTRX string buffer, where its own fields sit at fixed offsets counted from
 * BaseItemCount after the base items. SetItem writes the fields back to those same offsets, so
 * each reading constructor and its SetItem must keep the same order. GetAlterStrings maps
 * placeholder tokens to field values for message text selected through the MessageCD properties,
 * and CleanupData normalizes string fields after the base cleanup has run. MNTVirtualMemory can
 * also absorb later readings through AppendMonitor, weighting free space by the minutes each
 * reading covers.
 */
namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Text-file log notification that adds five items after the base items: folder path, file
    /// name, description, log text and the local-check flag, in that buffer order.
    /// </summary>
    public class MNTTextLog : MNTBase
    {
        private string m_TextFileFolderPath;
        public string TextFileFolderPath { get { return m_TextFileFolderPath; } }
        private string m_TextFileName;
        public string TextFileName { get { return m_TextFileName; } }
        private string m_TextFileDescription;
        public string TextFileDescription { get { return m_TextFileDescription; } }
        private string m_LogText;
        public string LogText { get { return m_LogText; } }
        /// <summary>
        /// Flag that SetItem stores as the fifth own item; buffers that lack that item read back as
        /// false.
        /// </summary>
        private bool m_IsLocalChecked;
        public bool IsLocalChecked { get { return m_IsLocalChecked; } }
        private static string s_BOM;
        /// <summary>
        /// The BOM string is built from the three-byte array only on first access, then cached in
        /// the static field and shared by every instance.
        /// </summary>
        public static string BOM { get { if (s_BOM == null) s_BOM = lorrevia.com.Bridge.Common.ConvertMethod.UTF8Byte2String(new byte[] { 0xEF, 0xBB, 0xBF, }); return s_BOM; } }
        /// <summary>
        /// Removes at most one leading character, and only when it equals BOM; text that does not
        /// start with BOM comes back unchanged.
        /// </summary>
        private string RemoveBOM(string inLogText)
        {
            // The length check keeps an empty string from reaching Substring, so empty input is
            // returned as is; for input whose first character equals BOM, everything from index 1
            // onward is kept.
            if (inLogText.Length > 0 && inLogText.Substring(0, 1) == BOM) return inLogText.Substring(1, inLogText.Length - 1);
            return inLogText;
        }

        /// <summary>
        /// テキストファイル通知を作成する
        /// </summary>
        public MNTTextLog(WatcherTypeCode inWatcherType,
                                string inFolderPath, string inFileName,
                                string inTextFileDescription, string inLogText, bool inIsLocalChecked)
            : this(inWatcherType, inFolderPath, inFileName, inTextFileDescription, inLogText, inIsLocalChecked, null)
        { }

        /// <summary>
        /// テキストファイル通知を作成する
        /// </summary>
        public MNTTextLog(WatcherTypeCode inWatcherType,
                                string inFolderPath, string inFileName,
                                string inTextFileDescription, string inLogText, bool inIsLocalChecked,
                                lorrevia.com.Bridge.Common.UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.TextLog, inWatcherType, NewestVersionBaseItemCount + 5, null, null, null, inOccurredTime)
        {
            // The base constructor is given NewestVersionBaseItemCount + 5, which reserves room
            // for the five items this class adds.
            m_TextFileFolderPath = inFolderPath;
            m_TextFileName = inFileName;
            m_TextFileDescription = inTextFileDescription;
            // The BOM is stripped before storing, so both GetAlterStrings and SetItem see the text
            // without it.
            m_LogText = RemoveBOM(inLogText);
            m_IsLocalChecked = inIsLocalChecked;
        }

        /// <summary>
        /// 文字列から変換した文字列バッファからテキストファイル通知を作成する
        /// </summary>
        public MNTTextLog(lorrevia.com.Bridge.Common.BSTRX inBSTRX) : base(inBSTRX)
        {
            // Items are read by offset from BaseItemCount in the same order SetItem writes them;
            // the log text read here is stored exactly as found, without BOM removal.
            m_TextFileFolderPath = inBSTRX[BaseItemCount];
            m_TextFileName = inBSTRX[BaseItemCount + 1];
            m_TextFileDescription = inBSTRX[BaseItemCount + 2];
            m_LogText = inBSTRX[BaseItemCount + 3];
            // A buffer with fewer than BaseItemCount + 5 items carries no flag, and this older
            // layout reads as false. When the item is present, bool.Parse accepts only "True" or
            // "False" (case-insensitive) and throws otherwise.
            if (inBSTRX.Items.Length < BaseItemCount + 5) m_IsLocalChecked = false;
            else m_IsLocalChecked = bool.Parse(inBSTRX[BaseItemCount + 4]);
        }
        public override void SetItem()
        {
            // The first four own items are assigned in place, so the buffer must already hold at
            // least BaseItemCount + 4 items.
            BSTRX[BaseItemCount] = m_TextFileFolderPath;
            BSTRX[BaseItemCount + 1] = m_TextFileName;
            BSTRX[BaseItemCount + 2] = m_TextFileDescription;
            BSTRX[BaseItemCount + 3] = m_LogText;
            // When the flag slot is missing, the flag is appended instead of assigned, which grows
            // the buffer to the newer five-item layout. It lands at BaseItemCount + 4 only when
            // exactly four own items come before it.
            if (BSTRX.Items.Length < BaseItemCount + 5)
            {
                BSTRX.ItemList.Add(m_IsLocalChecked.ToString());
            }
            else
            {
                BSTRX[BaseItemCount + 4] = m_IsLocalChecked.ToString();
            }
        }
        public override void ShrinkData()
        {
            // Shortens the log text to the configured maximum UTF-8 byte length.
            // ShrinkTextUseByteLength receives both the configured overflow string and that byte
            // limit, and the result replaces the stored text.
            m_LogText = lorrevia.com.Bridge.Common.ConvertMethod.ShrinkTextUseByteLength(m_LogText, INIMonitorData.INIInstance.OverflowString_TextLog, INIMonitorData.INIInstance.MaximumByteLengthInUTF8_TextLog);
        }
        /// <summary>
        /// Only message code A is defined for text logs.
        /// </summary>
        public override string MessageCD_A { get { return "0100-010-A"; } }
        /// <summary>
        /// Codes B, C and D throw NotSupportedException, so callers must not request them for this
        /// record type.
        /// </summary>
        public override string MessageCD_B { get { throw new System.NotSupportedException(); } }
        public override string MessageCD_C { get { throw new System.NotSupportedException(); } }
        public override string MessageCD_D { get { throw new System.NotSupportedException(); } }
        /// <summary>
        /// Maps %TextFileFolderPath%, %TextFileName%, %TextFileDescription% and %TextMessage% to
        /// the stored fields, and the log text is substituted in whatever form it currently has,
        /// shrunk or cleaned.
        /// </summary>
        public override lorrevia.com.UCS.Common.AlterString[] GetAlterStrings()
        {
            return new lorrevia.com.UCS.Common.AlterString[]
                {
                    new lorrevia.com.UCS.Common.AlterString("%TextFileFolderPath%", m_TextFileFolderPath),
                    new lorrevia.com.UCS.Common.AlterString("%TextFileName%", m_TextFileName),
                    new lorrevia.com.UCS.Common.AlterString("%TextFileDescription%", m_TextFileDescription),
                    new lorrevia.com.UCS.Common.AlterString("%TextMessage%", m_LogText)
                };
        }
        public override void CleanupData()
        {
            // The base cleanup runs first, and then each string field of this class is replaced by
            // its cleaned form.
            base.CleanupData();
            m_TextFileFolderPath = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_TextFileFolderPath);
            m_TextFileName = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_TextFileName);
            m_TextFileDescription = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_TextFileDescription);
            // The log text uses the multi-line cleanup, and RemoveBOM is applied to the cleaned
            // result, so a leading BOM is also removed from whatever the cleanup returns.
            m_LogText = RemoveBOM(lorrevia.com.Bridge.Common.ConvertMethod.CleanupString_MultiLine(m_LogText));
        }
    }

    /// <summary>
    /// 仮想メモリの情報ログを操作するクラス
    /// </summary>
    public class MNTVirtualMemory : MNTBase_WithStatus
    {
        /// <summary>
        /// Largest capacity seen; AppendMonitor only ever raises it.
        /// </summary>
        private long m_CapacityBytes;
        public long CapacityBytes { get { return m_CapacityBytes; } }
        /// <summary>
        /// Time-weighted sum of free bytes multiplied by minutes, not a byte count. Dividing it by
        /// m_WatchMinutes gives the average free space over the watched period.
        /// </summary>
        private double m_FreeSpaceBytes_Total;
        public double FreeSpaceBytes_Total { get { return m_FreeSpaceBytes_Total; } }

        /// <summary>
        /// Average free bytes over the whole watch period, truncated to a long.
        /// </summary>
        public long FreeSpaceBytes_Average
        {
            get
            {
                // Zero watched minutes would divide by zero, so the average is reported as 0. For
                // example, a total of 6,000,000,000 over 3 minutes gives an average of
                // 2,000,000,000.
                if (m_WatchMinutes == 0) return 0;
                else return (long)(m_FreeSpaceBytes_Total / m_WatchMinutes);
            }
        }

        /// <summary>
        /// Average free space as a percentage of capacity; for example, 2,000,000,000 free of
        /// 8,000,000,000 gives 25. The division is done in double, so a capacity of 0 yields
        /// infinity, or NaN when the average is also 0, rather than an exception.
        /// </summary>
        public float FreeSpacePercent_Average { get { return (float)((double)(FreeSpaceBytes_Average * 100) / CapacityBytes); } }
        private long m_FreeSpaceBytes_Min;
        public long FreeSpaceBytes_Min { get { return m_FreeSpaceBytes_Min; } }
        private long m_FreeSpaceBytes_Max;
        public long FreeSpaceBytes_Max { get { return m_FreeSpaceBytes_Max; } }
        /// <summary>
        /// Minutes this record covers, possibly fractional; it is the divisor for the average.
        /// </summary>
        private double m_WatchMinutes;
        public double WatchMinutes { get { return m_WatchMinutes; } }
        public override lorrevia.com.Bridge.Common.UTCDateTime WatchStartTime { get; protected set; }

        /// <summary>
        /// Merges a later reading into this record: it takes the other record's OccurredTime, adds
        /// its minutes and weighted total, widens the min/max range, and keeps the larger capacity.
        /// WatchStartTime is not touched, so the merged record still starts at the earliest
        /// reading. The cast throws InvalidCastException if a record of another type is passed in.
        /// </summary>
        public override void AppendMonitor(MNTBase inMNTBase)
        {
            MNTVirtualMemory tmpObject = (MNTVirtualMemory)inMNTBase;
            this.OccurredTime = tmpObject.OccurredTime;
            // Adding minutes and weighted totals side by side keeps the average exact across
            // merges. For example, 5 minutes at 1 GB (a total of 5 GB·min) plus 5 minutes at 3 GB
            // (15 GB·min) gives 10 minutes and 20 GB·min, so the average is 2 GB.
            this.m_WatchMinutes += tmpObject.WatchMinutes;
            this.m_FreeSpaceBytes_Total += tmpObject.FreeSpaceBytes_Total;
            if (m_FreeSpaceBytes_Min > tmpObject.FreeSpaceBytes_Min) m_FreeSpaceBytes_Min = tmpObject.FreeSpaceBytes_Min;
            if (m_FreeSpaceBytes_Max < tmpObject.FreeSpaceBytes_Max) m_FreeSpaceBytes_Max = tmpObject.FreeSpaceBytes_Max;
            if (m_CapacityBytes < tmpObject.CapacityBytes) m_CapacityBytes = tmpObject.CapacityBytes;
        }

        /// <summary>
        /// 仮想メモリの情報ログを作成する
        /// </summary>
        public MNTVirtualMemory(WatcherTypeCode inWatcherType,
                                lorrevia.com.Bridge.Common.UTCDateTime inWatchStartTime,
                                long inCapacityBytes, long inFreeSpaceBytes,
                                lorrevia.com.Bridge.Common.UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.VirtualMemory, inWatcherType, NewestVersionBaseItemCount + 7, null, null, null,inOccurredTime)
        {
            // The watch span is the time from inWatchStartTime to inOccurredTime; TotalMinutes
            // keeps the fraction, so 90 seconds becomes 1.5, and a start time later than the
            // occurrence gives a negative value.
            System.TimeSpan tmpWatchSpan = inOccurredTime.DateTime - inWatchStartTime.DateTime;
            m_WatchMinutes = tmpWatchSpan.TotalMinutes;
            WatchStartTime = inWatchStartTime;
            m_CapacityBytes = inCapacityBytes;
            // A single reading is weighted by its own span; for example, 2,000,000,000 free bytes
            // over 1.5 minutes gives a total of 3,000,000,000, so FreeSpaceBytes_Average returns
            // the reading itself.
            m_FreeSpaceBytes_Total = (inFreeSpaceBytes * m_WatchMinutes);
            // A single reading is both the minimum and the maximum until AppendMonitor merges in
            // others.
            m_FreeSpaceBytes_Min = inFreeSpaceBytes;
            m_FreeSpaceBytes_Max = inFreeSpaceBytes;
        }

        /// <summary>
        /// 文字列から変換した文字列バッファから仮想メモリの情報ログを作成する
        /// </summary>
        public MNTVirtualMemory(lorrevia.com.Bridge.Common.BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // Capacity and weighted total are always present. The item count then selects one of
            // three layouts: BaseItemCount + 7 includes the status, + 6 lacks it, and anything
            // shorter holds only these two values.
            m_CapacityBytes = long.Parse(inBSTRX[BaseItemCount]);
            m_FreeSpaceBytes_Total = double.Parse(inBSTRX[BaseItemCount + 1]);
            if (inBSTRX.Items.Length == BaseItemCount + 7)
            {
                m_FreeSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
                m_FreeSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
                m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
                WatchStartTime = new lorrevia.com.Bridge.Common.UTCDateTime(inBSTRX[BaseItemCount + 5]);
                // Status is stored as its integer value, and casting an unlisted integer to the
                // enum does not fail.
                WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[BaseItemCount + 6]);
            }
            else if (inBSTRX.Items.Length == BaseItemCount + 6)
            {
                m_FreeSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
                m_FreeSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
                m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
                WatchStartTime = new lorrevia.com.Bridge.Common.UTCDateTime(inBSTRX[BaseItemCount + 5]);
                // The six-item layout has no status field, so the status is set to Unknown.
                WatcherStatus = WatcherStatusCode.Unknown;
            }
            else
            {
                // In the oldest layout the stored total is treated as a single one-minute reading,
                // so min and max equal it, and the start time is placed one minute before
                // OccurredTime. With those values FreeSpaceBytes_Average returns the stored value
                // unchanged.
                m_FreeSpaceBytes_Min = (long)m_FreeSpaceBytes_Total;
                m_FreeSpaceBytes_Max = (long)m_FreeSpaceBytes_Total;
                m_WatchMinutes = 1;
                WatchStartTime = new lorrevia.com.Bridge.Common.UTCDateTime(OccurredTime.DateTime.AddMinutes(-1));
                WatcherStatus = WatcherStatusCode.Unknown;
            }
        }

        public override void SetItem()
        {
            BSTRX[BaseItemCount] = m_CapacityBytes.ToString();
            BSTRX[BaseItemCount + 1] = m_FreeSpaceBytes_Total.ToString();
            // Follows the same three layouts as the reading constructor, and only a buffer of
            // BaseItemCount + 7 items gets the status written back.
            if (BSTRX.Items.Length == BaseItemCount + 7)
            {
                BSTRX[BaseItemCount + 2] = m_FreeSpaceBytes_Min.ToString();
                BSTRX[BaseItemCount + 3] = m_FreeSpaceBytes_Max.ToString();
                BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
                BSTRX[BaseItemCount + 5] = WatchStartTime.SaveDateTimeWithMillisec;
                BSTRX[BaseItemCount + 6] = ((int)WatcherStatus).ToString();
            }
            else if (BSTRX.Items.Length == BaseItemCount + 6)
            {
                BSTRX[BaseItemCount + 2] = m_FreeSpaceBytes_Min.ToString();
                BSTRX[BaseItemCount + 3] = m_FreeSpaceBytes_Max.ToString();
                BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
                BSTRX[BaseItemCount + 5] = WatchStartTime.SaveDateTimeWithMillisec;
            }
            else
            {
                // A short buffer is extended by four appended items, but no status item is
                // appended, so the buffer then has the BaseItemCount + 6 layout and reads back
                // with an Unknown status.
                BSTRX.ItemList.Add(m_FreeSpaceBytes_Min.ToString());
                BSTRX.ItemList.Add(m_FreeSpaceBytes_Max.ToString());
                BSTRX.ItemList.Add(m_WatchMinutes.ToString());
                BSTRX.ItemList.Add(WatchStartTime.SaveDateTimeWithMillisec);
            }
        }
        public override string MessageCD_A { get { return "0090-010-A"; } }
        public override string MessageCD_B { get { return "0090-010-B"; } }
        public override string MessageCD_C { get { return "0090-010-C"; } }
        public override string MessageCD_D { get { return "0090-010-D"; } }

        /// <summary>
        /// Free-memory placeholders use the time-weighted average, not the min or max. The "#,##0"
        /// format inserts group separators according to the current culture, such as "1,234,567",
        /// and the Edit variants pass the same values to FileControl.EditFileSize.
        /// </summary>
        public override lorrevia.com.UCS.Common.AlterString[] GetAlterStrings()
        {
            return new lorrevia.com.UCS.Common.AlterString[]
                {
                    new lorrevia.com.UCS.Common.AlterString("%TotalMemorySize%", m_CapacityBytes.ToString("#,##0")),
                    new lorrevia.com.UCS.Common.AlterString("%TotalMemorySizeEdit%", lorrevia.com.Bridge.Common.FileControl.EditFileSize(m_CapacityBytes)),
                    new lorrevia.com.UCS.Common.AlterString("%FreeMemorySize%", FreeSpaceBytes_Average.ToString("#,##0")),
                    new lorrevia.com.UCS.Common.AlterString("%FreeMemorySizeEdit%", lorrevia.com.Bridge.Common.FileControl.EditFileSize(FreeSpaceBytes_Average)),
                };
        }
    }

    /// <summary>
    /// Status record for an Amazon virtual machine, identified by region system name and instance
    /// ID, that adds five items after the base items: region, instance ID, status code, status text
    /// and suppression flag.
    /// </summary>
    public class MNTVMWatch_Amazon : MNTBase
    {
        private string m_VMWatchAmazonRegionSystemName;
        public string VMWatchAmazonRegionSystemName { get { return m_VMWatchAmazonRegionSystemName; } }
        private string m_VMWatchAmazonInstanceID;
        public string VMWatchAmazonInstanceID { get { return m_VMWatchAmazonInstanceID; } }
        private VMWatchStatusCode m_VMWatchStatus;
        public VMWatchStatusCode VMWatchStatus { get { return m_VMWatchStatus; } }
        private string m_VMWatchStatusString;
        public string VMWatchStatusString { get { return m_VMWatchStatusString; } }
        private bool m_SuppressErrorNotification;
        /// <summary>
        /// Stored and round-tripped through the buffer as the fifth own item; nothing in this class
        /// reads it otherwise.
        /// </summary>
        public bool SuppressErrorNotification { get { return m_SuppressErrorNotification; } }

        /// <summary>
        /// AmazonAWS仮想マシン監視ログを作成する
        /// </summary>
        public MNTVMWatch_Amazon(WatcherTypeCode inWatcherType,
                            string inOwnerID, string inOwnerCD, string inNodeID,
                            string inAmazonRegionSystemName, string inAmazonInstanceID,
                            VMWatchStatusCode inVMWatchStatus, string inStatusString, bool inSuppressErrorNotification)
            : base(MonitorRecTypeCode.VMWatch_Amazon, inWatcherType, NewestVersionBaseItemCount + 5, inOwnerID, inOwnerCD, inNodeID, null)
        {
            m_VMWatchAmazonRegionSystemName = inAmazonRegionSystemName;
            m_VMWatchAmazonInstanceID = inAmazonInstanceID;
            m_VMWatchStatus = inVMWatchStatus;
            m_VMWatchStatusString = inStatusString;
            m_SuppressErrorNotification = inSuppressErrorNotification;
        }

        /// <summary>
        /// 文字列から変換した文字列バッファからAmazonAWS仮想マシン監視ログを作成する
        /// </summary>
        public MNTVMWatch_Amazon(lorrevia.com.Bridge.Common.BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // Fields are read from the instance's own BSTRX in SetItem order, and all five items
            // are required, with no fallback for a shorter layout.
            m_VMWatchAmazonRegionSystemName = this.BSTRX[BaseItemCount];
            m_VMWatchAmazonInstanceID = this.BSTRX[BaseItemCount + 1];
            // The status is held as an integer; int.Parse throws FormatException on text that is
            // not a number, and the cast accepts any integer value.
            m_VMWatchStatus = (VMWatchStatusCode)int.Parse(this.BSTRX[BaseItemCount + 2]);
            m_VMWatchStatusString = this.BSTRX[BaseItemCount + 3];
            // bool.Parse accepts only "True" or "False" (case-insensitive) and throws on anything
            // else.
            m_SuppressErrorNotification = bool.Parse(this.BSTRX[BaseItemCount + 4]);
        }

        public override void SetItem()
        {
            this.BSTRX[BaseItemCount] = m_VMWatchAmazonRegionSystemName;
            this.BSTRX[BaseItemCount + 1] = m_VMWatchAmazonInstanceID;
            this.BSTRX[BaseItemCount + 2] = ((int)m_VMWatchStatus).ToString();
            this.BSTRX[BaseItemCount + 3] = m_VMWatchStatusString;
            this.BSTRX[BaseItemCount + 4] = m_SuppressErrorNotification.ToString();
        }
        public override string MessageCD_A { get { return "0010-920-A"; } }
        public override string MessageCD_B { get { return "0010-920-B"; } }
        public override string MessageCD_C { get { return "0010-920-C"; } }
        public override string MessageCD_D { get { return "0010-920-D"; } }
        public override lorrevia.com.UCS.Common.AlterString[] GetAlterStrings()
        {
            return new lorrevia.com.UCS.Common.AlterString[]
            {
                    new lorrevia.com.UCS.Common.AlterString("%RegionSystemName%", this.VMWatchAmazonRegionSystemName),
                    new lorrevia.com.UCS.Common.AlterString("%RegionDisplayName%", lorrevia.com.AWS.Common.AWSEndpoint.GetAWSRegionDisplayName(this.VMWatchAmazonRegionSystemName)),
                    new lorrevia.com.UCS.Common.AlterString("%InstanceID%", this.VMWatchAmazonInstanceID),
                    new lorrevia.com.UCS.Common.AlterString("%ServerStatus%", this.VMWatchStatusString)
            };
        }
        /// <summary>
        /// Only the string fields are cleaned; the status code and the suppression flag keep their
        /// values.
        /// </summary>
        public override void CleanupData()
        {
            base.CleanupData();
            m_VMWatchAmazonRegionSystemName = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_VMWatchAmazonRegionSystemName);
            m_VMWatchAmazonInstanceID = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_VMWatchAmazonInstanceID);
            m_VMWatchStatusString = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_VMWatchStatusString);
        }
    }
    /// <summary>
    /// Status record for an Azure virtual machine or cloud service, identified by cloud service,
    /// role and deployment names, that adds six items after the base items.
    /// </summary>
    public class MNTVMWatch_Azure : MNTBase
    {
        private string m_VMWatchAzureCloudServiceName;
        public string VMWatchAzureCloudServiceName { get { return m_VMWatchAzureCloudServiceName; } }
        private string m_VMWatchAzureRoleName;
        public string VMWatchAzureRoleName { get { return m_VMWatchAzureRoleName; } }
        private string m_VMWatchAzureDeploymentName;
        public string VMWatchAzureDeploymentName { get { return m_VMWatchAzureDeploymentName; } }
        private VMWatchStatusCode m_VMWatchStatus;
        public VMWatchStatusCode VMWatchStatus { get { return m_VMWatchStatus; } }
        private string m_VMWatchStatusString;
        public string VMWatchStatusString { get { return m_VMWatchStatusString; } }
        private bool m_SuppressErrorNotification;
        public bool SuppressErrorNotification { get { return m_SuppressErrorNotification; } }

        /// <summary>
        /// Azure「仮想マシン」「クラウドサービス」監視ログを作成する
        /// </summary>
        public MNTVMWatch_Azure(WatcherTypeCode inWatcherType,
                            string inOwnerID, string inOwnerCD, string inNodeID,
                            string inAzureCloudServiceName, string inAzureRoleName, string inAzureDeploymentName,
                            VMWatchStatusCode inVMWatchStatus, string inStatusString, bool inSuppressErrorNotification)
            : base(MonitorRecTypeCode.VMWatch_Azure, inWatcherType, NewestVersionBaseItemCount + 6, inOwnerID, inOwnerCD, inNodeID, null)
        {
            m_VMWatchAzureCloudServiceName = inAzureCloudServiceName;
            m_VMWatchAzureRoleName = inAzureRoleName;
            m_VMWatchAzureDeploymentName = inAzureDeploymentName;
            m_VMWatchStatus = inVMWatchStatus;
            m_VMWatchStatusString = inStatusString;
            m_SuppressErrorNotification = inSuppressErrorNotification;
        }

        /// <summary>
        /// 文字列から変換した文字列バッファからMicrosoft Azure仮想マシン通知を作成する
        /// </summary>
        public MNTVMWatch_Azure(lorrevia.com.Bridge.Common.BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // Same layout as the Amazon record, shifted by one item for the extra deployment name;
            // the status is at + 3 and the flag at + 5.
            m_VMWatchAzureCloudServiceName = this.BSTRX[BaseItemCount];
            m_VMWatchAzureRoleName = this.BSTRX[BaseItemCount + 1];
            m_VMWatchAzureDeploymentName = this.BSTRX[BaseItemCount + 2];
            // int.Parse throws on non-numeric text, and undefined enum values pass the cast
            // unchanged.
            m_VMWatchStatus = (VMWatchStatusCode)int.Parse(this.BSTRX[BaseItemCount + 3]);
            m_VMWatchStatusString = this.BSTRX[BaseItemCount + 4];
            // All six items are required, and bool.Parse throws on anything other than "True" or
            // "False".
            m_SuppressErrorNotification = bool.Parse(this.BSTRX[BaseItemCount + 5]);
        }
        public override void SetItem()
        {
            this.BSTRX[BaseItemCount] = m_VMWatchAzureCloudServiceName;
            this.BSTRX[BaseItemCount + 1] = m_VMWatchAzureRoleName;
            this.BSTRX[BaseItemCount + 2] = m_VMWatchAzureDeploymentName;
            this.BSTRX[BaseItemCount + 3] = ((int)m_VMWatchStatus).ToString();
            this.BSTRX[BaseItemCount + 4] = m_VMWatchStatusString;
            this.BSTRX[BaseItemCount + 5] = m_SuppressErrorNotification.ToString();
        }
        public override string MessageCD_A { get { return "0010-910-A"; } }
        public override string MessageCD_B { get { return "0010-910-B"; } }
        public override string MessageCD_C { get { return "0010-910-C"; } }
        public override string MessageCD_D { get { return "0010-910-D"; } }
        /// <summary>
        /// %ServerStatus% uses the status text, not the numeric status code.
        /// </summary>
        public override lorrevia.com.UCS.Common.AlterString[] GetAlterStrings()
        {
            return new lorrevia.com.UCS.Common.AlterString[]
                {
                    new lorrevia.com.UCS.Common.AlterString("%CloudServiceName%", this.VMWatchAzureCloudServiceName),
                    new lorrevia.com.UCS.Common.AlterString("%RoleName%", this.VMWatchAzureRoleName),
                    new lorrevia.com.UCS.Common.AlterString("%DeploymentName%", this.VMWatchAzureDeploymentName),
                    new lorrevia.com.UCS.Common.AlterString("%ServerStatus%", this.VMWatchStatusString)
                };
        }
        public override void CleanupData()
        {
            // The three names and the status text are cleaned after the base cleanup; the enum and
            // the flag are left as they are.
            base.CleanupData();
            m_VMWatchAzureCloudServiceName = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_VMWatchAzureCloudServiceName);
            m_VMWatchAzureRoleName = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_VMWatchAzureRoleName);
            m_VMWatchAzureDeploymentName = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_VMWatchAzureDeploymentName);
            m_VMWatchStatusString = lorrevia.com.Bridge.Common.ConvertMethod.CleanupString(m_VMWatchStatusString);
        }
    }

    /// <summary>
    /// 警告通知を操作するクラス
    /// </summary>
    public class MNTWarningMessage : MNTMessageBase
    {
        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inMessageText)
            : this(inWatcherType, null, null, null, inMessageText, null)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText)
            : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, null)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText)
            : this(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, null)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inMessageText, lorrevia.com.Bridge.Common.UTCDateTime inOccurredTime)
            : this(inWatcherType, null, null, null, inMessageText, inOccurredTime)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText, lorrevia.com.Bridge.Common.UTCDateTime inOccurredTime)
            : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, inOccurredTime)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText, lorrevia.com.Bridge.Common.UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, inOccurredTime)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType,
                            string inOwnerID, string inOwnerCD, string inNodeID,
                            string inNotificationCD, string inSubject, string inMessageText)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText, null)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType,
                            string inOwnerID, string inOwnerCD, string inNodeID,
                            string inNotificationCD, string inSubject, string inMessageText,
                            lorrevia.com.Bridge.Common.UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText, inOccurredTime)
        { }

        /// <summary>
        /// 警告通知を作成する
        /// </summary>
        public MNTWarningMessage(WatcherTypeCode inWatcherType,
                            string inOwnerID, string inOwnerCD, string inNodeID,
                            string inNotificationCD, lorrevia.com.Bridge.Common.UTCDateTime inOccurredTime,
                            lorrevia.com.UCS.Common.AlterString[] inAlterStrings)
            : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inOccurredTime, inAlterStrings)
        { }

        /// <summary>
        /// 文字列から変換した文字列バッファから警告通知を作成する
        /// </summary>
        public MNTWarningMessage(lorrevia.com.Bridge.Common.BSTRX inBSTRX)
            : base(inBSTRX)
        { }
        /// <summary>
        /// Codes used for node-linked and owner-linked warning notifications.
        /// </summary>
        public override string MessageCD_NodeLink { get { return "0110-030-C"; } }
        public override string MessageCD_OwnerLink { get { return "0110-040-C"; } }
        public override lorrevia.com.UCS.Common.AlterString[] GetAlterStrings()
        {
            // The base message helper supplies the replacements, with the message text placed
            // under the %WarningMessage% token.
            return this.GetAlterStrings4MNTMessageBase("%WarningMessage%");
        }
    }
}
