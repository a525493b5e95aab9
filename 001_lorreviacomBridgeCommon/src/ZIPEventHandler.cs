/*
 * Event argument types and handler delegates raised while archiving or extracting. The argument
 * classes build on each other: ZIPStartEventArgs holds only a Cancel flag, ZIPBeforeEntryEventArgs
 * adds the entry name, its position and the total count, and ZIPEntryEventArgs adds bytes done and
 * bytes expected. Because of this chain, a handler can cancel at each of those stages by setting
 * Cancel, while ZIPCompleteEventArgs derives straight from EventArgs and has none. The UnZIP
 * delegates take the same argument types as the ZIP ones.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	#region ZIP

	/// <summary>
	/// Cancel starts false; in ORGArchive a handler that sets it true makes the save return false
	/// at that point.
	/// </summary>
	public class ZIPStartEventArgs : EventArgs
	{
		// 処理をキャンセルする場合はTrue、キャンセルしない場合はFalseを指定
		private Boolean m_Cancel;

		/// <summary>
		/// 作業をキャンセルするかどうか
		/// </summary>
		public Boolean Cancel
		{
			set
			{
				m_Cancel = value;
			}
			get
			{
				return m_Cancel;
			}
		}

		/// <summary>
		/// ZIPStartEventArgs の新しいインスタンスを初期化する。
		/// </summary>
		public ZIPStartEventArgs()
		{
			m_Cancel = false;
		}
	}

	/// <summary>
	/// ファイルを圧縮/(展開)する前に発生する。
	/// </summary>
	public class ZIPBeforeEntryEventArgs : ZIPStartEventArgs
	{

		/// <summary>
		/// Set only by the constructor; in ORGArchive the location is the member's EntryName, the
		/// number counts from 1 and the total is the member count.
		/// </summary>
		private string m_EntryZIPLocation;
		private Int32 m_EntriesNumber;
		private Int32 m_EntriesTotal;

		public string EntryZIPLocation
		{
			get { return m_EntryZIPLocation; }
		}
		public Int32 EntriesNumber
		{
			get { return m_EntriesNumber; }
		}
		public Int32 EntriesTotal
		{
			get { return m_EntriesTotal; }
		}

		public ZIPBeforeEntryEventArgs(
			string inEntryZIPLocation, Int32 inEntriesNumber,
			Int32 inEntriesTotal)
		{
			m_EntryZIPLocation = inEntryZIPLocation;
			m_EntriesNumber = inEntriesNumber;
			m_EntriesTotal = inEntriesTotal;
		}
	}

	/// <summary>
	/// ファイルを圧縮/(展開)している間に発生する。
	/// </summary>
	public class ZIPEntryEventArgs : ZIPBeforeEntryEventArgs
	{

		/// <summary>
		/// BytesTransferred is the running progress and TotalBytesToTransfer the member's
		/// FileLength, so their ratio gives the fraction done; ORGArchive ends a two-pass member at
		/// exactly FileLength of FileLength.
		/// </summary>
		private Int64 m_BytesTransferred;
		private Int64 m_TotalBytesToTransfer;

		public Int64 BytesTransferred
		{
			get { return m_BytesTransferred; }
		}
		public Int64 TotalBytesToTransfer
		{
			get { return m_TotalBytesToTransfer; }
		}

		public ZIPEntryEventArgs(
			string inEntryZIPLocation, Int32 inEntriesNumber,
			Int32 inEntriesTotal, Int64 inBytesTransferred,
			Int64 inTotalBytesToTransfer)
			: base(inEntryZIPLocation, inEntriesNumber, inEntriesTotal)
		{

			m_BytesTransferred = inBytesTransferred;
			m_TotalBytesToTransfer = inTotalBytesToTransfer;
		}
	}

	/// <summary>
	/// ファイルを圧縮/(展開)した後に発生する。
	/// </summary>
	public class ZIPCompleteEventArgs : EventArgs
	{

		/// <summary>
		/// Holds only the number of entries processed, and is raised once after the last entry.
		/// </summary>
		private Int32 m_EntriesTotal;

		public Int32 EntriesTotal
		{
			get { return m_EntriesTotal; }
		}

		public ZIPCompleteEventArgs(Int32 inEntriesTotal)
		{

			m_EntriesTotal = inEntriesTotal;
		}
	}

	/// <summary>
	/// 圧縮/(展開)処理が起動したときに発生するイベントを処理するメソッドを表します。
	/// </summary>
	/// <param name="sender">イベントの呼び出し元のオブジェクト</param>
	/// <param name="e">圧縮/(展開)開始時のイベントに関する情報</param>
	public delegate void ZIPStartEventHandler(object sender, ZIPStartEventArgs e);

	/// <summary>
	/// ファイルを圧縮/(展開)する直前に発生する。
	/// </summary>
	/// <param name="sender">イベントの呼び出し元のオブジェクト</param>
	/// <param name="e">ファイルを圧縮/(展開)する前のイベントに関する情報</param>
	public delegate void ZIPBeforeEntryEventHandler(object sender, ZIPBeforeEntryEventArgs e);

	/// <summary>
	/// ファイル圧縮処理中の抽出先にZIPデータを指定するたびに発生する。
	/// </summary>
	/// <param name="sender">イベントの呼び出し元のオブジェクト</param>
	/// <param name="e">ファイルを圧縮/(展開)中のイベントに関する情報</param>
	public delegate void ZIPEntryEventHandler(object sender, ZIPEntryEventArgs e);

	/// <summary>
	/// ファイル圧縮/(展開)処理中の抽出先にZIPデータを指定終了時に発生する。
	/// </summary>
	/// <param name="sender">イベントの呼び出し元のオブジェクト</param>
	/// <param name="e">ファイル圧縮/(展開)完了時のイベントに関する情報</param>
	public delegate void ZIPCompleteEventHandler(object sender, ZIPCompleteEventArgs e);




	/// <summary>
	/// Extraction counterparts of the delegates above, sharing the same argument classes.
	/// </summary>
	public delegate void UnZIPStartEventHandler(object sender, ZIPStartEventArgs e);

	public delegate void UnZIPBeforeEntryEventHandler(object sender, ZIPBeforeEntryEventArgs e);

	public delegate void UnZIPEntryEventHandler(object sender, ZIPEntryEventArgs e);

	public delegate void UnZIPCompleteEventHandler(object sender, ZIPCompleteEventArgs e);


	#endregion

}
