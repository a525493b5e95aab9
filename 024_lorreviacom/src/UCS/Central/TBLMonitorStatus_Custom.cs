/*
 * Gives the custom monitor type named fields on top of the base record's two packed strings,
 * MonitorKey and MonitorData. After the base constructor has loaded or initialised the record,
 * SetMonitorKeyAndData unpacks both strings with BSTRX in Base64Extension style into five key
 * fields and four or six data fields. GetMonitorKeyAndData, handed to the base through
 * SetCallBack, packs those fields back at the same positions. Keys 1–3 feed GetJxx403 and keys 4–5
 * feed GetJxx405. Sorting uses the fixed value 5000 and a hex string of the order name and key
 * string.
 */
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ユーザー定義のモニター情報を提供するTBLMonitorStatusクラスです。
    /// <para>カスタムオーダー対策で追加しています。</para>
    /// </summary>
    public class TBLMonitorStatus_Custom : TBLMonitorStatus
    {
        #region パブリックプロパティ

        /// <summary>
        /// MonitorKey の カスタムキー１
        /// </summary>
        public string CustomKey1 { get; set; }
        /// <summary>
        /// MonitorKey の カスタムキー２
        /// </summary>
        public string CustomKey2 { get; set; }
        /// <summary>
        /// MonitorKey の カスタムキー３
        /// </summary>
        public string CustomKey3 { get; set; }

        /// <summary>
        /// MonitorKey の カスタムキー４
        /// </summary>
        public string CustomKey4 { get; set; }
        /// <summary>
        /// MonitorKey の カスタムキー５
        /// </summary>
        public string CustomKey5 { get; set; }

        /// <summary>
        /// MonitorData の カスタムオーダー名
        /// </summary>
        public string CustomOrderName { get; set; }
        /// <summary>
        /// MonitorData の カスタムキー文字列
        /// </summary>
        public string CustomKeyString { get; set; }
        /// <summary>
        /// MonitorData の カスタムデータ文字列
        /// </summary>
        public string CustomValueString { get; set; }

        /// <summary>
        /// MonitorData の 確認タイムアウト時間
        /// </summary>
        public UTCDateTime LimitOverTime { get; set; }

        /// <summary>
        /// MonitorData の CustomValue.を提供するプロパティです。
        /// </summary>
        public float CustomValue { get; set; }

        /// <summary>
        /// MonitorData の グラフタイプを提供するプロパティです。
        /// </summary>
        public GraphTypeCode GraphType { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ノードID、インスタンスIDを指定して、新しい TBLMonitorStatus_Custom クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="inNodeID">ノードID</param>
        /// <param name="inNodeInstanceID">インスタンスID</param>
        public TBLMonitorStatus_Custom(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.Custom)
        {
            // Must follow the base constructor, which sets MonitorKey and MonitorData. The packing
            // method is registered afterwards so the base holds a way to rebuild the strings from
            // these fields.
            SetMonitorKeyAndData();
            SetCallBack(GetMonitorKeyAndData);
        }

        /// <summary>
        /// SqlDataReaderクラスを指定して、新しい TBLMonitorStatus_Custom クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader クラス</param>
        public TBLMonitorStatus_Custom(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // Same order for a record read from the database: the base fills the packed strings
            // from the row, then they are unpacked here.
            SetMonitorKeyAndData();
            SetCallBack(GetMonitorKeyAndData);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Key and data are unpacked independently: an empty string gives defaults, otherwise items
        /// are read by position.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            // キー
            if (MonitorKey.Length == 0)
            {
                CustomKey1 = string.Empty;
                CustomKey2 = string.Empty;
                CustomKey3 = string.Empty;
                CustomKey4 = string.Empty;
                CustomKey5 = string.Empty;
            }
            else
            {
                // Positions 0–4 map to CustomKey1–5; GetMonitorKeyAndData always writes exactly
                // five key items.
                BSTRX bs = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);
                CustomKey1 = bs[0];
                CustomKey2 = bs[1];
                CustomKey3 = bs[2];
                CustomKey4 = bs[3];
                CustomKey5 = bs[4];
            }

            // データ
            if (MonitorData.Length == 0)
            {
                CustomOrderName = string.Empty;
                CustomKeyString = string.Empty;
                CustomValueString = string.Empty;
                LimitOverTime = UTCDateTime.InitialDateTime;

                CustomValue = 0;
                GraphType = GraphTypeCode.Plain;
            }
            else
            {
                // Items 0–2 are plain strings and item 3 is a time; items 4 and 5 are optional.
                BSTRX bs = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
                CustomOrderName = bs[0];
                CustomKeyString = bs[1];
                CustomValueString = bs[2];
                // Parsed by the UTCDateTime string constructor; GetMonitorKeyAndData writes this
                // item with SaveDateTimeWithMillisec.
                LimitOverTime = new UTCDateTime(bs[3]);

                // Data with only four items leaves CustomValue at 0 and GraphType at Plain. With
                // more than four, items 4 and 5 are both read; for example, "12.5" and "1" give
                // CustomValue 12.5 and GraphType cast from 1. float.Parse and float.ToString both
                // use the current culture.
                if (bs.Items.Length > 4)
                {
                    CustomValue = float.Parse(bs[4]);
                    GraphType = (GraphTypeCode)int.Parse(bs[5]);
                }
                else
                {
                    CustomValue = 0;
                    GraphType = GraphTypeCode.Plain;
                }
            }
        }

        /// <summary>
        /// Rebuilds both packed strings from the fields. Data always gets six items here, so the
        /// four-item branch above applies only to data stored in four-item form.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX bs = new BSTRX(5);
            bs[0] = CustomKey1;
            bs[1] = CustomKey2;
            bs[2] = CustomKey3;
            bs[3] = CustomKey4;
            bs[4] = CustomKey5;
            MonitorKey = bs.Base64Extension;

            BSTRX bs2 = new BSTRX(6);
            bs2[0] = CustomOrderName;
            bs2[1] = CustomKeyString;
            bs2[2] = CustomValueString;
            // Written with milliseconds so the UTCDateTime string constructor reads back the same
            // instant.
            bs2[3] = LimitOverTime.SaveDateTimeWithMillisec;
            bs2[4] = CustomValue.ToString();
            // Stored as the enum's integer value, matching the int.Parse and cast in
            // SetMonitorKeyAndData.
            bs2[5] = ((int)GraphType).ToString();
            MonitorData = bs2.Base64Extension;
        }

        /// <summary>
        /// TBLMonitorStatus.SortKey2の値を取得します。
        /// </summary>
        /// <returns>TBLMonitorStatus.SortKey2の値</returns>
        protected override int GetSortKey2()
        {
            // Returns the fixed value 5000 that places custom entries in the sort order.
            return SortKey2;
        }

        /// <summary>
        /// TBLMonitorStatus_Custom.SortKey2の値を取得します。
        /// </summary>
        public static int SortKey2 => 5000;

        /// <summary>
        /// TBLMonitorStatus.SortKey3の値を取得します。
        /// </summary>
        /// <returns>TBLMonitorStatus.SortKey3の値</returns>
        protected override string GetSortKey3()
        {
            // Custom entries with equal earlier sort keys are ordered by the hex form of the order
            // name followed by the key string.
            return Keys2HexString(CustomOrderName, CustomKeyString);
        }

        /// <summary>
        /// モニター状況を取得するJxx_state_control.execute命令の実行に利用するキー文字列を取得します。
        /// </summary>
        /// <returns>キー文字列</returns>
        public override string GetJxx403()
        {
            // Uses only the first three custom keys; keys 4 and 5 belong to GetJxx405.
            return GetJxx403(CustomKey1, CustomKey2, CustomKey3);
        }

        /// <summary>
        /// モニター状況を取得するJxx_state_control.execute命令の実行に利用するキー文字列を取得します。
        /// </summary>
        /// <param name="inCustomKey1">キー</param>
        /// <param name="inCustomKey2">キー</param>
        /// <param name="inCustomKey3">キー</param>
        /// <returns>キー文字列</returns>
        public static string GetJxx403(string inCustomKey1, string inCustomKey2, string inCustomKey3)
        {
            // Static so callers can build the same string from keys without an instance.
            return Keys2HexString(inCustomKey1, inCustomKey2, inCustomKey3);
        }

        /// <summary>
        /// モニター定期実行を取得するJxx_config_control.execute命令の実行に利用するキー文字列を取得します。
        /// </summary>
        /// <returns>キー文字列</returns>
        public override string GetJxx405()
        {
            // Uses only keys 4 and 5.
            return GetJxx405(CustomKey4, CustomKey5);
        }

        /// <summary>
        /// モニター定期実行を取得するJxx_config_control.execute命令の実行に利用するキー文字列を取得します。
        /// </summary>
        /// <param name="inCustomKey4">キー</param>
        /// <param name="inCustomKey5">キー</param>
        /// <returns>キー文字列</returns>
        public static string GetJxx405(string inCustomKey4, string inCustomKey5)
        {
            return Keys2HexString(inCustomKey4, inCustomKey5);
        }

        #endregion
    }
}
