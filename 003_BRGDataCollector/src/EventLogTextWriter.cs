/*
 * Opens the output file in append mode as UTF-8, sharing it for reading only, and writes one
 * header record as soon as it is constructed. Each WriteEventLog call then appends one encoded
 * record built from the given data. Records go through the single TextWriter field, which
 * doRelease disposes when the DisposeBase release runs. Because the header is written in the
 * constructor, a header goes at the end of an existing file every time a new instance opens it.
 */
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.Common;
using System.IO;
using TextWriter = lorrevia.com.Bridge.Common.TextWriter;

namespace BRGDataCollector
{
	/// <summary>
	/// スレッドセーフにBridgeログを書き込む。
	/// </summary>
	public class EventLogTextWriter : DisposeBase
	{
		#region 定数(private)

		//----------------------------
		// ファイル名の拡張子
		//----------------------------
		/// <summary>
		/// App Bridgeのイベントログファイルの拡張子
		/// </summary>
		private const string c_BridgeLogExtension = ".BRGEventlog";

		#endregion

		//==============================================
		// プロパティ
		//==============================================

		#region ファイル名の拡張子(BridgeLogExtension)

		/// <summary>
		/// ファイル名の拡張子を返す。
		/// </summary>
		/// <value></value>
		public static string BridgeLogExtension
		{
			// Static, so the extension can be read without opening a file.
			get
			{
				return c_BridgeLogExtension;
			}
		}

		#endregion

		#region m_TextWriter -- TextWriter

		/// <summary>
		/// TextWriterクラス
		/// </summary>
		private TextWriter m_TextWriter = null;

		#endregion

		//==============================================
		// コンストラクタ・デストラクタ
		//==============================================

		#region コンストラクタ(EventLogTextWriter)

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inOutputPath">出力ファイル名</param>
		public EventLogTextWriter(string inOutputPath)
		{
			//----------------------------
			// 解放メソッド登録
			//----------------------------
			AddRelease(doRelease);

			//----------------------------
			// TextWriter
			//----------------------------
			m_TextWriter = new TextWriter(inOutputPath, FileShare.Read, FileMode.Append, Encoding.UTF8);

			//----------------------------
			// ヘッダレコード書き込み
			//----------------------------
			m_TextWriter.Write((new BRGLogHeader(BRGLogHeader.LogTypeCode.EventLog, "BRGCommon", "BRGDataCollector", UTCDateTime.NowDateTime)).EncodeString);
		}

		#endregion

		//==============================================
		// メソッド
		//==============================================

		#region 解放メソッド(doRelease)

		/// <summary>
		/// 解放メソッド
		/// </summary>
		private void doRelease()
		{
			//----------------------------
			// TextWriter
			//----------------------------
			if (m_TextWriter != null)
			{
				// The field is still null if the TextWriter constructor threw, because doRelease
				// is registered before the writer is created.
				m_TextWriter.Dispose();
			}
		}

		#endregion

		#region ログレコードを出力(WriteEventLog)

		/// <summary>
		/// イベントログを出力する。
		/// </summary>
		/// <param name="inEventLogData"></param>
		public void WriteEventLog(EventLogData inEventLogData)
		{
			//----------------------------
			// ログレコードを書き込む
			//----------------------------
			m_TextWriter.Write((new BRGLogRecord(inEventLogData)).EncodeString);
		}

		#endregion

	}
}
