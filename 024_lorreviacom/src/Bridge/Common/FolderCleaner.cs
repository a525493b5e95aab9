/*
 * Deletes files older than a border time from a folder, optionally walking subfolders first and
 * then removing subfolders left empty. Cleanup computes the border from UtcNow plus BorderSpan,
 * resets the counters and cancel flag, and starts a depth-first walk in GarbageCollect.
 * GarbageCollect calls GarbageCollect_SubFolder before handling its own files, so a child emptied
 * by the walk can be removed in its parent's loop. Cancellation, by Cancel or the registered
 * delegate, is checked before each file and each subfolder, and a false result is passed up
 * through the whole recursion.
 */
using System;
using System.Threading;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ごみ掃除屋さんに仕事をしてもらうクラス
	/// 古いファイルと空になった下位フォルダを削除する。
	/// プロパティは任意に設定する
	/// </summary>
	public class FolderCleaner
	{
		//
		//	member field
		//
		private FolderCleanerCancelCheckDelegate m_FolderCleanerCancelCheck;

		private string m_FileMask;
		private string m_RegularExpression;
		private bool m_RegularExpressionIgnoreCase;
		private bool m_WatchSubFolder;
		private bool m_RemoveSubFolder;
		/// <summary>
		/// BorderSpan is added to the current UTC time, so it is normally negative; the default of
		/// -240 hours makes only items older than ten days eligible.
		/// </summary>
		private TimeSpan m_BorderSpan;
		/// <summary>
		/// Set by each Cleanup call; a file needs both its last-write and creation times before
		/// this instant to be deleted.
		/// </summary>
		private DateTime m_BorderTime;
		private int m_DeleteFolderCount;
		private int m_DeleteFileCount;
		private bool m_CancelRequested;

		/// <summary>
		/// Fileの処理中に実行したいデリゲートを登録する
		/// </summary>
		/// <param name="inFolderCleanerCancelCheck"></param>
		public void SetFileControlCancelCheck(FolderCleanerCancelCheckDelegate inFolderCleanerCancelCheck) { m_FolderCleanerCancelCheck = inFolderCleanerCancelCheck;}

		/// <summary>
		/// 対象ファイルのパターン
		/// </summary>
		public string FileMask { get { return m_FileMask;} set { m_FileMask = value;}}
		/// <summary>
		/// regular expression
		/// </summary>
		public string RegularExpression { get { return m_RegularExpression;} set { m_RegularExpression = value;}}
		/// <summary>
		/// regular expressionで大文字小文字の区別を無視する場合にはtrue
		/// </summary>
		public bool RegularExpressionIgnoreCase { get { return m_RegularExpressionIgnoreCase;} set { m_RegularExpressionIgnoreCase = value;}}
		/// <summary>
		/// 下位フォルダも対象とする場合にはtrue
		/// </summary>
		public bool WatchSubFolder { get { return m_WatchSubFolder;} set { m_WatchSubFolder = value;}}
		/// <summary>
		/// 空になった下位フォルダも削除する場合にはtrue
		/// </summary>
		public bool RemoveSubFolder { get { return m_RemoveSubFolder;} set { m_RemoveSubFolder = value;}}
		/// <summary>
		/// 基準時刻との間隔
		/// </summary>
		public TimeSpan BorderSpan { get { return m_BorderSpan;} set { m_BorderSpan = value;}}
		/// <summary>
		/// 基準時刻
		/// </summary>
		public DateTime BorderTime { get { return m_BorderTime;}}
		/// <summary>
		/// 削除したフォルダ数
		/// </summary>
		public int DeleteFolderCount { get { return m_DeleteFolderCount;}}
		/// <summary>
		/// 削除したファイル数
		/// </summary>
		public int DeleteFileCount { get { return m_DeleteFileCount;}}
		/// <summary>
		/// 中断が要求された場合にtrueとなる
		/// </summary>
		public bool CancelRequested { get { return m_CancelRequested;}}

		/// <summary>
		/// cleaner作成
		/// 作成時にプロパティを設定しない場合には以下の初期値が設定される
		/// FileMask	=	"*.*"
		/// RegularExpression	=	String.Empty
		/// RegularExpressionIgnoreCase	=	false
		/// WatchSubFolder	=	true
		/// RemoveSubFolder	=	true
		/// BorderSpan	=	new TimeSpan(-240 , 0 , 0)	;UtcNow+BorderSpan
		/// </summary>
		public FolderCleaner()
		{
			//
			//	Instance変数初期化
			//
			m_FileMask	 = "*.*";
			m_RegularExpression	 = String.Empty;
			m_RegularExpressionIgnoreCase	 = false;
			m_WatchSubFolder	 = true;
			m_RemoveSubFolder	 = true;
			m_BorderSpan	= new TimeSpan(-240 , 0 , 0);	//指定しない場合にはNowより240Hour戻った時間を算出する。

			m_DeleteFolderCount	 = 0;
			m_DeleteFileCount	 = 0;
			m_CancelRequested	 = false;
		}

		/// <summary>
		/// Cleanup処理を開始する
		/// </summary>
		/// <param name="inBorderSpan">この時間より古いファイルだけが対象になる</param>
		/// <param name="inFolderPath">処理対象フォルダ</param>
		public void Cleanup(TimeSpan inBorderSpan, string inFolderPath)
		{
			// The span given here replaces BorderSpan, so later calls to the one-argument overload
			// use it too.
			m_BorderSpan = inBorderSpan;
			Cleanup(inFolderPath);
		}

		/// <summary>
		/// Cleanup処理を開始する
		/// </summary>
		/// <param name="inFolderPath">処理対象フォルダ</param>
		public void Cleanup(string inFolderPath)
		{
			try
			{
				m_BorderTime = DateTime.UtcNow.Add(m_BorderSpan);
			}
			catch(ArgumentOutOfRangeException)
			{
				// If a large negative span takes the result below DateTime.MinValue, the border is
				// clamped to MinValue, which leaves nothing old enough to delete; an out-of-range
				// positive span is rethrown.
				if (m_BorderSpan.TotalMilliseconds > 0) throw;
				m_BorderTime = DateTime.MinValue;
			}
			catch
			{
				throw;
			}
			// Counters and the cancel flag are reset on every run, so a Cancel made before Cleanup
			// starts has no effect.
			m_DeleteFolderCount = 0;
			m_DeleteFileCount = 0;
			m_CancelRequested = false;

			DirectoryInfo di = new DirectoryInfo(inFolderPath);
			// A missing folder ends the run quietly with both counts at zero.
			if (!di.Exists) return;
			GarbageCollect(di);
		}

		/// <summary>
		/// Cleanupの実行を中断する
		/// </summary>
		public void Cancel() {m_CancelRequested	 = true;}

		//
		//	member method
		//
		private bool doCancelCheck()
		{
			// The flag set by Cancel is checked first, so the delegate is no longer called once
			// cancellation has been requested.
			if (m_CancelRequested) return true;
			if (m_FolderCleanerCancelCheck == null) return false;
			return m_FolderCleanerCancelCheck();
		}
        
		/// <summary>
		/// ごみ集め
		/// </summary>
		/// <param name="inDirectoryInfo"></param>
		/// <returns></returns>
		private bool GarbageCollect(DirectoryInfo inDirectoryInfo)
		{
			if (m_WatchSubFolder)
			{
				//	下位フォルダのCleanupを実行する
				if(!GarbageCollect_SubFolder(inDirectoryInfo)) return false;
			}

			// Files come from FileControl filtered by FileMask, in the order it returns them.
			FileInfo[] Files = FileControl.GetSortingFiles(inDirectoryInfo , m_FileMask);
			foreach(FileInfo inFileInfo in Files)
			{
				if(doCancelCheck()) return false;
				// The loop stops at the first file whose last-write time is at or after the
				// border, so files after it in the returned order are not examined; a file old by
				// write time but created at or after the border is only skipped.
				if (inFileInfo.LastWriteTimeUtc >= m_BorderTime) break;
				if (inFileInfo.CreationTimeUtc >= m_BorderTime) continue;
				// An empty RegularExpression means no name filter; otherwise the file name must
				// match, ignoring case when RegularExpressionIgnoreCase is true.
				if (m_RegularExpression.Length > 0)
				{
					if (!CheckMethod.RegularExpression(inFileInfo.Name , m_RegularExpression , m_RegularExpressionIgnoreCase)) continue;
				}
				inFileInfo.Delete();
				Interlocked.Add(ref m_DeleteFileCount , 1);
			}
			return true;
		}

		/// <summary>
		/// 下位フォルダのごみ集め
		/// </summary>
		/// <param name="inDirectoryInfo"></param>
		/// <returns></returns>
		private bool GarbageCollect_SubFolder(DirectoryInfo inDirectoryInfo)
		{
			DirectoryInfo[] SubFolders = inDirectoryInfo.GetDirectories();
			foreach(DirectoryInfo inDirectoryInfos in SubFolders)
			{
				if(doCancelCheck()) return false;
				if (!GarbageCollect(inDirectoryInfos)) return false;
				// Subfolders are cleaned even when RemoveSubFolder is false; only removal is
				// guarded. A subfolder is deleted only if it was created before the border and now
				// holds no subfolders and no files at all, including files FileMask did not
				// select.
				if (!m_RemoveSubFolder) continue;
				if (inDirectoryInfos.CreationTimeUtc >= m_BorderTime) continue;
				if (inDirectoryInfos.GetDirectories().Length > 0) continue;
				if (inDirectoryInfos.GetFiles().Length > 0) continue;
				inDirectoryInfos.Delete();
				Interlocked.Add(ref m_DeleteFolderCount , 1);
			}
			return true;
		}
	}
}
