/*
 * Holds the storage-extension settings of an account: a price plus upload and download limits for
 * host count, file count and size in GB. The extension type drives the rest. None zeroes every
 * limit, and Minimum, Small, Medium and Large copy their limits from the shared INICentralValues
 * settings. Custom keeps values that were set directly or decoded from text. EncodeString converts
 * the object to a CSV string and back, and writes only the type code unless the type is Custom, so
 * standard plans are re-read from the INI settings each time they are decoded or their type is
 * set.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// DTS拡張容量情報
	/// </summary>
	public class DTSExtensionInfo
	{

		// 拡張値保存
		#region "拡張値保存"

		/// <summary>
		/// 拡張区分
		/// </summary>
		private DTSExtensionInfo.ExtensionTypeCode m_ExtensionType;
		/// <summary>
		/// 拡張区分
		/// </summary>
		public DTSExtensionInfo.ExtensionTypeCode ExtensionType
		{
			get { return m_ExtensionType; }
			set
			{

				m_ExtensionType = value;
				// Setting the type reloads the limits at once: None zeroes them, standard plans
				// take the INI values, and Custom leaves the current values as they are. A Price
				// or limit assigned on a standard plan changes only this object, because
				// EncodeString writes just the type code.
				doLoadStandardPrice();

			}
		}

		/// <summary>
		/// 加算金額
		/// </summary>
		private int m_Price;
		/// <summary>
		/// 加算金額
		/// </summary>
		public int Price
		{
			get { return m_Price; }
			set { m_Price = value; }
		}

		/// <summary>
		/// 最大登録アップロードホスト数
		/// </summary>
		private int m_MaximumUploadHostCount;
		/// <summary>
		/// 最大登録アップロードホスト数
		/// </summary>
		public int MaximumUploadHostCount
		{
			get { return m_MaximumUploadHostCount; }
			set { m_MaximumUploadHostCount = value; }
		}

		/// <summary>
		/// 最大ストア/保存ファイル数（アップロード）
		/// </summary>
		private int m_MaximumUploadCount;
		/// <summary>
		/// 最大ストア/保存ファイル数（アップロード）
		/// </summary>
		public int MaximumUploadCount
		{
			get { return m_MaximumUploadCount; }
			set { m_MaximumUploadCount = value; }
		}

		/// <summary>
		/// 最大アップロード容量（GB単位）
		/// </summary>
		private int m_MaximumUploadSizeGB;
		/// <summary>
		/// 最大アップロード容量（GB単位）
		/// </summary>
		public int MaximumUploadSizeGB
		{
			get { return m_MaximumUploadSizeGB; }
			set { m_MaximumUploadSizeGB = value; }
		}
		/// <summary>
		/// 最大アップロード容量（バイト単位）
		/// </summary>
		public long MaximumUploadSize
		{
			// The multiplier is a long literal, so the int is widened before multiplying: 5 GB
			// gives 5 × 1,073,741,824 = 5,368,709,120 bytes without int overflow.
			get { return ( MaximumUploadSizeGB * ( 1024L * 1024L * 1024L ) ); }
		}

		/// <summary>
		/// 最大登録ダウンロードホスト数
		/// </summary>
		private int m_MaximumDownloadHostCount;
		/// <summary>
		/// 最大登録ダウンロードホスト数
		/// </summary>
		public int MaximumDownloadHostCount
		{
			get { return m_MaximumDownloadHostCount; }
			set { m_MaximumDownloadHostCount = value; }
		}

		/// <summary>
		/// 最大アップロードファイル数（ダウンロード）
		/// </summary>
		private int m_MaximumDownloadCount;
		/// <summary>
		/// 最大アップロードファイル数（ダウンロード）
		/// </summary>
		public int MaximumDownloadCount
		{
			get { return m_MaximumDownloadCount; }
			set { m_MaximumDownloadCount = value; }
		}

		/// <summary>
		/// 最大ダウンロード容量（GB単位）
		/// </summary>
		private int m_MaximumDownloadSizeGB;
		/// <summary>
		/// 最大ダウンロード容量（GB単位）
		/// </summary>
		public int MaximumDownloadSizeGB
		{
			get { return m_MaximumDownloadSizeGB; }
			set { m_MaximumDownloadSizeGB = value; }
		}
		/// <summary>
		/// 最大ダウンロード容量（バイト単位）
		/// </summary>
		public long MaximumDownloadSize
		{
			// Uses the same widening as the upload size; 0 GB, the value used for None, yields 0
			// bytes.
			get { return ( MaximumDownloadSizeGB * ( 1024L * 1024L * 1024L ) ); }
		}

		#endregion


		// 編集メソッド
		#region "編集メソッド"

		/// <summary>
		/// 初期化（初期化すると拡張容量無しになります）
		/// </summary>
		public DTSExtensionInfo()
		{

			// 初期化
			m_ExtensionType = ExtensionTypeCode.None;
			// Fields are written directly rather than through ExtensionType, so no INI lookup
			// happens; the result matches what None would load.
			m_Price = 0;
			m_MaximumUploadHostCount = 0;
			m_MaximumUploadCount = 0;
			m_MaximumUploadSizeGB = 0;
			m_MaximumDownloadHostCount = 0;
			m_MaximumDownloadCount = 0;
			m_MaximumDownloadSizeGB = 0;

		}

		/// <summary>
		/// 文字列化データを拡張値に編集
		/// </summary>
		/// <param name="inCSVString">拡張設定をエンコードしたCSV文字列</param>
		internal DTSExtensionInfo( string inCSVString )
		{
			// Decoding goes through the private EncodeString setter, which throws UserException
			// for malformed text; c_InitialCSVString holds the numeric value of None.
			EncodeString = inCSVString;
		}

		/// <summary>
		/// 拡張設定をエンコードした初期文字列
		/// </summary>
		internal const string c_InitialCSVString = "0";
		/// <summary>
		/// 拡張設定をエンコードした文字列
		/// </summary>
		internal string EncodeString
		{
			get
			{

				// Only Custom needs all eight fields, because for other types the limits can be
				// rebuilt from the type alone.
				if ( m_ExtensionType == ExtensionTypeCode.Custom )
				{

					// おまかせの拡張範囲
					CSV tCSV = new CSV( 8 );
					// The field order must match the order doSetCustom reads back: type, price,
					// upload hosts, upload files, upload GB, download hosts, download files,
					// download GB.
					tCSV[0] = ( ( int ) m_ExtensionType ).ToString();
					tCSV[1] = m_Price.ToString();
					tCSV[2] = m_MaximumUploadHostCount.ToString();
					tCSV[3] = m_MaximumUploadCount.ToString();
					tCSV[4] = m_MaximumUploadSizeGB.ToString();
					tCSV[5] = m_MaximumDownloadHostCount.ToString();
					tCSV[6] = m_MaximumDownloadCount.ToString();
					tCSV[7] = m_MaximumDownloadSizeGB.ToString();

					// 出力
					return tCSV.Plain;

				}
				else
				{

					// なし・標準の拡張範囲
					CSV tCSV = new CSV( 1 );
					// Holds only the numeric code, for example 200 for Small.
					tCSV[0] = ( ( int ) m_ExtensionType ).ToString();

					// 出力
					return tCSV.Plain;

				}

			}
			private set
			{

				// CSVに変換
				CSV tCSV = new CSV( value , CSV.StringStyle.Plain );
				// Input that yields no items is rejected before index 0 is read.
				if ( tCSV.Items.Length < 1 ) throw new UserException( "Invalid DTSExtensionInfo [ItemCount] : " + value );

				ExtensionTypeCode tExtensionType;
				// The first field must parse as an ExtensionTypeCode number; otherwise the whole
				// string is rejected and m_ExtensionType is left as it was.
				if ( !EnumMethod.TryParse_Number<ExtensionTypeCode>( tCSV[0] , out tExtensionType ) ) throw new UserException( "Invalid DTSExtensionInfo [ExtensionType] : " + value );
				// The type is stored before the custom fields are checked, so a Custom string that
				// fails in doSetCustom leaves the type already set to Custom; for other types, any
				// fields after the first are ignored.
				m_ExtensionType = tExtensionType;

				// 拡張区分
				if ( m_ExtensionType == ExtensionTypeCode.Custom )
				{

					// おまかせの場合はカスタム情報を取り込む
					doSetCustom( value , tCSV );

				}
				else
				{

					// プラン
					doLoadStandardPrice();

				}

			}
		}

		/// <summary>
		/// StardardPrice情報を取り込みます
		/// </summary>
		private void doLoadStandardPrice()
		{

			// おまかせ以外はカスタム設定を利用しない
			if ( m_ExtensionType != ExtensionTypeCode.Custom )
			{

				// 容量拡張なしの場合
				if ( m_ExtensionType == ExtensionTypeCode.None )
				{

					// 全部ゼロにして終わり
					m_Price = 0;
					// None returns before INICentralValues is touched, so an account without an
					// extension does not read the INI settings.
					m_MaximumUploadHostCount = 0;
					m_MaximumUploadCount = 0;
					m_MaximumUploadSizeGB = 0;
					m_MaximumDownloadHostCount = 0;
					m_MaximumDownloadCount = 0;
					m_MaximumDownloadSizeGB = 0;
					return;

				}

				// INI設定から読み出す
				INICentralValues tINI = INICentralValues.INIInstance;

				// ロード元の指定
				INICentralValues_DTS_Extention_Price tINI_DTS_Extention_Price;
				// Any type other than Minimum, Small or Medium that reaches this point takes the
				// Large settings.
				if ( m_ExtensionType == ExtensionTypeCode.Minimum ) tINI_DTS_Extention_Price = tINI.DTS_Extension_Price_Minimum;
				else if ( m_ExtensionType == ExtensionTypeCode.Small ) tINI_DTS_Extention_Price = tINI.DTS_Extension_Price_Small;
				else if ( m_ExtensionType == ExtensionTypeCode.Medium ) tINI_DTS_Extention_Price = tINI.DTS_Extension_Price_Medium;
				else tINI_DTS_Extention_Price = tINI.DTS_Extension_Price_Large;

				// 格納
				m_Price = tINI_DTS_Extention_Price.Price;
				// Every limit is copied from the chosen INI entry and replaces whatever values
				// were set on this object.
				m_MaximumUploadHostCount = tINI_DTS_Extention_Price.MaximumUploadHostCount;
				m_MaximumUploadCount = tINI_DTS_Extention_Price.MaximumUploadCount;
				m_MaximumUploadSizeGB = tINI_DTS_Extention_Price.MaximumUploadSizeGB;
				m_MaximumDownloadHostCount = tINI_DTS_Extention_Price.MaximumDownloadHostCount;
				m_MaximumDownloadCount = tINI_DTS_Extention_Price.MaximumDownloadCount;
				m_MaximumDownloadSizeGB = tINI_DTS_Extention_Price.MaximumDownloadSizeGB;

			}

		}

		/// <summary>
		/// おまかせ設定のデコード
		/// </summary>
		private void doSetCustom( string inCSVString , CSV inCSV )
		{

			// Custom needs at least eight fields; any trailing fields beyond them are not read.
			if ( inCSV.Items.Length < 8 ) throw new UserException( "Invalid DTSExtensionInfo [ItemCount] : " + inCSVString );

			// Each field is parsed straight into its member through the out parameter, in order,
			// so when one fails, the members before it already hold their new values.
			if ( !doIntTryParse( inCSV[1] , out m_Price ) ) throw new UserException( "Invalid DTSExtensionInfo [Price] : " + inCSVString );
			if ( !doIntTryParse( inCSV[2] , out m_MaximumUploadHostCount ) ) throw new UserException( "Invalid DTSExtensionInfo [MaximumUploadHostCount] : " + inCSVString );
			if ( !doIntTryParse( inCSV[3] , out m_MaximumUploadCount ) ) throw new UserException( "Invalid DTSExtensionInfo [MaximumUploadCount] : " + inCSVString );
			if ( !doIntTryParse( inCSV[4] , out m_MaximumUploadSizeGB ) ) throw new UserException( "Invalid DTSExtensionInfo [MaximumUploadSizeGB] : " + inCSVString );
			if ( !doIntTryParse( inCSV[5] , out m_MaximumDownloadHostCount ) ) throw new UserException( "Invalid DTSExtensionInfo [MaximumDownloadHostCount] : " + inCSVString );
			if ( !doIntTryParse( inCSV[6] , out m_MaximumDownloadCount ) ) throw new UserException( "Invalid DTSExtensionInfo [MaximumDownloadCount] : " + inCSVString );
			if ( !doIntTryParse( inCSV[7] , out m_MaximumDownloadSizeGB ) ) throw new UserException( "Invalid DTSExtensionInfo [MaximumDownloadSizeGB] : " + inCSVString );

		}

		/// <summary>
		/// int変換試行
		/// </summary>
		private bool doIntTryParse( string inString , out int outInt )
		{

			// 変換できなければNG
			outInt = 0;
			// TryParse leaves 0 on failure; a parsed negative such as -1 is refused too, while 0
			// is accepted.
			if ( !int.TryParse( inString , out outInt ) ) return false;

			// NG
			if ( outInt < 0 ) return false;

			// OK
			return true;

		}

		#endregion


		/// <summary>
		/// 拡張区分
		/// </summary>
		public enum ExtensionTypeCode
		{

			/// <summary>
			/// なし（標準の容量）
			/// </summary>
			None = 0 ,
			/// <summary>
			/// 拡張容量の最小
			/// </summary>
			Minimum = 100 ,
			/// <summary>
			/// 拡張容量の小
			/// </summary>
			Small = 200 ,
			/// <summary>
			/// 拡張容量の中
			/// </summary>
			Medium = 300 ,
			/// <summary>
			/// 拡張容量の大
			/// </summary>
			Large = 400 ,
			/// <summary>
			/// おまかせ
			/// </summary>
			Custom = 9999
		}


	}

}
