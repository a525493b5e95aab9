/*
 * Represents one TextFiles entry, a comma-separated record of up to ten fields describing a text
 * log to watch. Setting CSVString first resets all fields through ClearRecord, then fills them in
 * order until the record runs out, so a short record keeps defaults for the rest. Reading
 * CSVString always rebuilds all ten fields, and Compare and the duplicate check in the start
 * settings both compare that rebuilt string, so records that differ only in omitted defaults are
 * equal.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace lorrevia.com.UCS.Azure
{
	public class INIAzureTextFile
	{
        #region データメンバー宣言
		private String m_FolderPath;
		private INITextLogWatch_File.FileNameCheckTypeCode m_FileNameCheckType;
		private String m_FileNamePattern;
		private String m_FileNameByWindowsMask;
		private String m_FileDescription;
		private INITextLogWatch_File.TextEncodeTypeCode m_TextEncodeType;
		private LineDelimiterTypeCode m_LineDelimiterType;
		private int m_RetryCount;
		private int m_RetryIntervalMilliseconds;
		private int m_ErrorIntervalMinutes;
        #endregion

        #region Compare
        /// <summary>
        /// Arrays are equal only with the same length and the same CSVString at every index, so the
        /// same entries in another order count as different; both arrays must be non-null.
        /// </summary>
        public static	Boolean		Compare( INIAzureTextFile[] inData1, INIAzureTextFile[] inData2 )
		{
			if( inData1.Length != inData2.Length )
			{
				return false;
			}

			for( int i=0; i < inData1.Length; i++ )
			{
				if( inData1[i].CSVString != inData2[i].CSVString )
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region コンストラクター
        //------------------------------------------------------------
        //	コンストラクター
        //------------------------------------------------------------
        public INIAzureTextFile( String inCSVString )
		{
			this.CSVString	= inCSVString;
		}
		#endregion
		#region CSVString
		public String CSVString
		{
			get
			{
				// Always emits ten fields, with enums written by their names and numbers in
				// decimal, so an entry read as "utf8" comes back as "UTF8".
				CSV lCSV = new CSV(10);
				lCSV[0] = m_FolderPath;
				lCSV[1] = m_FileNameCheckType.ToString();
				lCSV[2] = m_FileNamePattern;
				lCSV[3] = m_FileNameByWindowsMask;
				lCSV[4] = m_FileDescription;
				lCSV[5] = m_TextEncodeType.ToString();
				lCSV[6] = m_LineDelimiterType.ToString();
				lCSV[7] = m_RetryCount.ToString();
				lCSV[8] = m_RetryIntervalMilliseconds.ToString();
				lCSV[9] = m_ErrorIntervalMinutes.ToString();

				return lCSV.Plain;
			}
			set
			{
				// Runs first so that no value from a previous record survives into a shorter new
				// one.
				ClearRecord();

				// For example, "D:\Logs,WindowsFileMask,,*.log" sets the folder, the check type
				// and the Windows mask, leaves the pattern empty, and keeps Shift_JIS, CRLF, 10
				// retries, 500 ms and 10 minutes from ClearRecord.
				CSV lCSV = new CSV( value );

				//	1.フォルダパス					文字列
				if( lCSV.Items.Length < 1 )
				{
					return;
				}
				m_FolderPath = lCSV[0];

				//	2.ファイル名判定方法			正規表現／WindowsFile
				if( lCSV.Items.Length < 2 )
				{
					return;
				}
				m_FileNameCheckType	= GetFileNameCheckType( lCSV[1] );

				//	3.ファイル名パターン			文字列
				if( lCSV.Items.Length < 3 )
				{
					return;
				}
				m_FileNamePattern = lCSV[2];

				//	4.ファイル名パターン(Windows)	文字列
				if( lCSV.Items.Length < 4 )
				{
					return;
				}
				m_FileNameByWindowsMask = lCSV[3];

				//	5.ファイル説明文				文字列
				if( lCSV.Items.Length < 5 )
				{
					return;
				}
				m_FileDescription = lCSV[4];

				//	6.テキストエンコードタイプ		Shift_JIS/UTF8
				if( lCSV.Items.Length < 6 )
				{
					return;
				}
				m_TextEncodeType = GetTextEncodeType( lCSV[5] );

				//	7.改行タイプ					CRLF/CR/LF
				if( lCSV.Items.Length < 7 )
				{
					return;
				}
				m_LineDelimiterType	= GetLineDelimiterType( lCSV[6] );

				//	8.リトライ回数					数値
				if( lCSV.Items.Length < 8 )
				{
					return;
				}
				// An empty field keeps the default; any non-empty text that is not an integer
				// throws UserException, with the earlier fields already set. Negative numbers are
				// accepted.
				if( lCSV[7].Length > 0 && !int.TryParse( lCSV[7], out m_RetryCount ) )
				{
					throw new UserException( "Error INIFile TextFiles RetryCount:" + lCSV[7] );
				}

				//	9.リトライ間隔(ミリ秒)			数値
				if( lCSV.Items.Length < 9 )
				{
					return;
				}
				if( lCSV[8].Length > 0 && !int.TryParse( lCSV[8], out m_RetryIntervalMilliseconds ) )
				{
					throw new UserException( "Error INIFile TextFiles RetryIntervalMilliseconds:" + lCSV[8] );
				}

				//	10.エラーサスペンド時間(分)		数値
				if( lCSV.Items.Length < 10 )
				{
					return;
				}
				if( lCSV[9].Length > 0 && !int.TryParse( lCSV[9], out m_ErrorIntervalMinutes ) )
				{
					throw new UserException( "Error INIFile TextFiles ErrorIntervalMinutes:" + lCSV[9] );
				}
			}
		}
		#endregion

        #region 各データメンバーの初期化
        private void	ClearRecord()
		{
			m_FolderPath							= String.Empty;
			m_FileNameCheckType						= INITextLogWatch_File.FileNameCheckTypeCode.RegularExpression;
			m_FileNamePattern						= String.Empty;
			m_FileNameByWindowsMask					= String.Empty;
			m_FileDescription						= String.Empty;
			m_TextEncodeType						= INITextLogWatch_File.TextEncodeTypeCode.Shift_JIS;
			m_LineDelimiterType						= LineDelimiterTypeCode.CRLF;
			m_RetryCount							= 10;
			m_RetryIntervalMilliseconds				= 500;
			m_ErrorIntervalMinutes					= 10;
		}
        #endregion

        #region ファイル判断タイプの取得
        /// <summary>
        /// Trims the text, treats empty as RegularExpression and matches case-insensitively through
        /// ToLower; any other text throws UserException quoting the untrimmed input. The encode and
        /// delimiter readers below work the same way.
        /// </summary>
        private INITextLogWatch_File.FileNameCheckTypeCode	GetFileNameCheckType( String inData )
		{
			String lData =  inData.Trim();
			
			if( lData.Length == 0 )
			{
				return INITextLogWatch_File.FileNameCheckTypeCode.RegularExpression;
			}

			lData = lData.ToLower();

			if( lData == "regularexpression" )
			{
				return INITextLogWatch_File.FileNameCheckTypeCode.RegularExpression;
			}
			if( lData == "windowsfilemask" )
			{
				return INITextLogWatch_File.FileNameCheckTypeCode.WindowsFileMask;
			}

			throw new UserException( "Error INIFile TextFiles FileNameCheckType:" + inData );
		}
        #endregion
        #region エンコードタイプの取得
        private INITextLogWatch_File.TextEncodeTypeCode	GetTextEncodeType( String inData )
		{
			String lData =  inData.Trim();
			
			if( lData.Length == 0 )
			{
				return INITextLogWatch_File.TextEncodeTypeCode.Shift_JIS;
			}

			lData = lData.ToLower();

			if( lData == "shift_jis" )
			{
				return INITextLogWatch_File.TextEncodeTypeCode.Shift_JIS;
			}
			if( lData == "utf8" )
			{
				return INITextLogWatch_File.TextEncodeTypeCode.UTF8;
			}

			throw new UserException( "Error INIFile TextFiles TextEncodeType:" + inData );
		}
		#endregion

        #region 改行コードタイプの取得
        /// <summary>
        /// For example, " LF " gives LF and "Crlf" gives CRLF, while a value such as "\n" throws.
        /// </summary>
        private LineDelimiterTypeCode GetLineDelimiterType( String inData )
		{
			String lData =  inData.Trim();
			
			if( lData.Length == 0 )
			{
				return LineDelimiterTypeCode.CRLF;
			}

			lData = lData.ToLower();

			if( lData == "crlf" )
			{
				return LineDelimiterTypeCode.CRLF;
			}
			if( lData == "cr" )
			{
				return LineDelimiterTypeCode.CR;
			}
			if( lData == "lf" )
			{
				return LineDelimiterTypeCode.LF;
			}

			throw new UserException( "Error INIFile TextFiles LineDelimiterType:" + inData );
		}
		#endregion

        #region データ取り出しプロパティー
		/// <summary>
		/// FolderPathの取り出し
		/// </summary>
		public String FolderPath
		{
			get		{ return m_FolderPath; }
			set		{ m_FolderPath = value; }
		}
		/// <summary>
		/// FileNameCheckTypeの取り出し
		/// </summary>
		public INITextLogWatch_File.FileNameCheckTypeCode FileNameCheckType
		{
			get		{ return m_FileNameCheckType; }
			set		{ m_FileNameCheckType = value; }
		}
		/// <summary>
		/// FileNamePatternの取り出し
		/// </summary>
		public String FileNamePattern
		{
			get		{ return m_FileNamePattern; }
			set		{ m_FileNamePattern = value; }
		}
		/// <summary>
		/// FileNameByWindowsMaskの取り出し
		/// </summary>
		public String FileNameByWindowsMask
		{
			get		{ return m_FileNameByWindowsMask; }
			set		{ m_FileNameByWindowsMask = value; }
		}
		/// <summary>
		/// FileDescriptionの取り出し
		/// </summary>
		public String FileDescription
		{
			get		{ return m_FileDescription; }
			set		{ m_FileDescription = value; }
		}
		/// <summary>
		/// TextEncodeTypeの取り出し
		/// </summary>
		public INITextLogWatch_File.TextEncodeTypeCode TextEncodeType
		{
			get		{ return m_TextEncodeType; }
			set		{ m_TextEncodeType = value; }
		}
		/// <summary>
		/// LineDelimiterTypeの取り出し
		/// </summary>
		public LineDelimiterTypeCode LineDelimiterType
		{
			get		{ return m_LineDelimiterType; }
			set		{ m_LineDelimiterType = value; }
		}
		/// <summary>
		/// RetryCountの取り出し
		/// </summary>
		public int RetryCount
		{
			get		{ return m_RetryCount; }
			set		{ m_RetryCount = value; }
		}
		/// <summary>
		/// RetryIntervalMillisecondsの取り出し
		/// </summary>
		public int RetryIntervalMilliseconds
		{
			get		{ return m_RetryIntervalMilliseconds; }
			set		{ m_RetryIntervalMilliseconds = value; }
		}
		/// <summary>
		/// ErrorIntervalMinutesの取り出し
		/// </summary>
		public int ErrorIntervalMinutes
		{
			get		{ return m_ErrorIntervalMinutes; }
			set		{ m_ErrorIntervalMinutes = value; }
		}
        #endregion
    }
}
