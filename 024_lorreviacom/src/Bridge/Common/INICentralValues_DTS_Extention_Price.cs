/*
 * Holds one extension package price row, parsed from an eight-item CSV string: the package type,
 * the price, and the upload and download limits. The internal constructor checks every item. On
 * failure it throws UserException naming the bad item and quoting the whole string, so an instance
 * exists only with all values set. Size limits are stored in GB and converted to bytes when read.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 　価格
    /// </summary>
    public class INICentralValues_DTS_Extention_Price
    {
        #region == クラス内変数 ==

        private ExtensionTypeCode m_ExtensionType;

        private int m_Price;

        private int m_MaximumUploadHostCount;

        private int m_MaximumUploadCount;

        private int m_MaximumUploadSizeGB;

        private int m_MaximumDownloadHostCount;

        private int m_MaximumDownloadCount;

        private int m_MaximumDownloadSizeGB;

        #endregion

        #region == プロパティ ==

        public ExtensionTypeCode ExtensionType
        {
            get { return m_ExtensionType; }
        }

        public int Price
        {
            get { return m_Price; }
        }

        public int MaximumUploadHostCount
        {
            get { return m_MaximumUploadHostCount; }
        }
        public int MaximumUploadCount
        {
            get { return m_MaximumUploadCount; }
        }
        public int MaximumUploadSizeGB
        {
            get { return m_MaximumUploadSizeGB; }
        }
        /// <summary>
        /// 上り方向の最大のバイト量
        /// </summary>
        public long MaximumUploadSize
        {
            // The 1024L factors make the product long, so large GB values do not overflow int: 5
            // GB gives 5 × 1024³ = 5,368,709,120 bytes.
            get { return MaximumUploadSizeGB * 1024L * 1024L * 1024L; }
        }

        public int MaximumDownloadHostCount
        {
            get { return m_MaximumDownloadHostCount; }
        }
        public int MaximumDownloadCount
        {
            get { return m_MaximumDownloadCount; }
        }
        public int MaximumDownloadSizeGB
        {
            get { return m_MaximumDownloadSizeGB; }
        }
        /// <summary>
        /// 下り方向の最大のバイト量
        /// </summary>
        public long MaximumDownloadSize
        {
            // Same conversion as the upload size.
            get { return MaximumDownloadSizeGB * 1024L * 1024L * 1024L; }
        }
        #endregion

        #region == 定数 ==
        /// <summary>
        /// 拡張パッケージ種別
        /// </summary>
        public enum ExtensionTypeCode
        {
            /// <summary>
            /// ミニマム
            /// </summary>
            Minimum = 100,
            /// <summary>
            /// スモール
            /// </summary>
            Small = 200,
            /// <summary>
            /// ミディアム
            /// </summary>
            Medium = 300,
            /// <summary>
            /// ラージ
            /// </summary>
            Large = 400
        }
        #endregion

        #region == コンストラクタ ==

        /// <summary>
        /// 標準コンストラクタ（CSV文字列から生成）
        /// </summary>
        internal INICentralValues_DTS_Extention_Price ( string inCSVString )
        {
            CSV wCSV = new CSV ( inCSVString, CSV.StringStyle.Plain );
            // Fewer than eight items is an error; items after the eighth are ignored.
            if ( wCSV.Items.Length < 8 ) throw new UserException ( "Invalid DTS_Extention_Price [ItemCount] : " + inCSVString );

            // Item 0 is parsed into ExtensionTypeCode with EnumMethod.TryParse_Number; the other
            // seven items go through doIntTryParse in column order.
            if ( !EnumMethod.TryParse_Number<ExtensionTypeCode> ( wCSV[0], out m_ExtensionType ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( ExtensionType )}] : " + inCSVString );
            if ( !doIntTryParse ( wCSV[1], out m_Price ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( Price )}] : " + inCSVString );
            if ( !doIntTryParse ( wCSV[2], out m_MaximumUploadHostCount ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( MaximumUploadHostCount )}] : " + inCSVString );
            if ( !doIntTryParse ( wCSV[3], out m_MaximumUploadCount ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( MaximumUploadCount )}] : " + inCSVString );
            if ( !doIntTryParse ( wCSV[4], out m_MaximumUploadSizeGB ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( MaximumUploadSizeGB )}] : " + inCSVString );

            if ( !doIntTryParse ( wCSV[5], out m_MaximumDownloadHostCount ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( MaximumDownloadHostCount )}] : " + inCSVString );
            if ( !doIntTryParse ( wCSV[6], out m_MaximumDownloadCount ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( MaximumDownloadCount )}] : " + inCSVString );
            if ( !doIntTryParse ( wCSV[7], out m_MaximumDownloadSizeGB ) ) throw new UserException ( $"Invalid DTS_Extention_Price [{nameof ( MaximumDownloadSizeGB )}] : " + inCSVString );
        }
        /// <summary>
        /// Accepts only integers of 1 or more. "0" parses but is rejected, "-5" is rejected the
        /// same way, and "abc" fails int.TryParse.
        /// </summary>
        private bool doIntTryParse ( string inString, out int outInt )
        {
            if ( !int.TryParse ( inString, out outInt ) ) return false;
            if ( outInt < 1) return false;

            return true;
        }
        #endregion
    }
}
