/*
 * Holds the state that watch tasks share: the service and task settings, a LogWriterForWTC built
 * from them, and a stop flag. Subclasses implement Watch for one pass and may override Initialize
 * and Finally. StopRequest only sets the flag; the loops in the derived classes and in ThreadPool
 * poll StateOfStopDemand to end early.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
	/// <summary>
	/// WTC?Watchクラスの基本抽象クラスです。
	/// </summary>
	public abstract class WTCBase
	{
		/// <summary>
		/// 事象監視タスクの内部識別子を取得します。
		/// </summary>
		public virtual string TaskCD
		{
			// Derived tasks must override TaskCD and TaskName, because reading either on this base
			// throws NotSupportedException.
			get { throw new NotSupportedException(); }
		}

		/// <summary>
		/// 事象監視タスクの表示名を取得します。
		/// </summary>
		public virtual string TaskName
		{
			get { throw new NotSupportedException(); }
		}

		private string m_SystemCD;
		/// <summary>
		/// UCSシステムの内部識別子を取得します。
		/// </summary>
		public string SystemCD
		{
			get { return m_SystemCD; }
		}

		/// <summary>
		/// UCSオーナの内部識別子を取得します。
		/// </summary>
		public string OwnerCD
		{
			get { return this.m_LogWriterForWTC.OwnerCD; }
		}

		private LogWriterForWTC m_LogWriterForWTC;
		public LogWriterForWTC LogWriterForWTC
		{
			get { return m_LogWriterForWTC; }
		}

		private INIWatchSRV m_INIWatchSRV;
		public INIWatchSRV INIWatchSRV
		{
			get { return m_INIWatchSRV; }
		}

		private INIWatchTask m_INIWatchTask;
		public INIWatchTask INIWatchTask
		{
			get { return m_INIWatchTask; }
		}

		private bool m_StateOfStopDemand;
		public bool StateOfStopDemand
		{
			get { return m_StateOfStopDemand; }
		}

		private UCSResource m_UCSResource;

		public WTCBase(INIWatchSRV inINIWarchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inResourceName, string inOwnerCD)
		{
			this.m_INIWatchSRV = inINIWarchSRV;
			this.m_INIWatchTask = inINIWatchTask;

			this.m_StateOfStopDemand = false;

			// SystemCD is taken from the task's TaskCD rather than from a separate setting, and it
			// cannot change after construction.
			this.m_SystemCD = this.m_INIWatchTask.TaskCD;
			this.m_LogWriterForWTC = new LogWriterForWTC(inNTServiceBase, inResourceName, this.m_INIWatchTask.TaskName, inOwnerCD);

			// Messages 3000 and 3010 are looked up through this resource, which is separate from
			// the resource that derived classes create for their own messages.
			this.m_UCSResource = new UCSResource("WTCBase");
		}

		/// <summary>
		/// Watchの初期化処理です。
		/// </summary>
		public virtual void Initialize()
		{
		}

		/// <summary>
		/// 停止要求を出します。
		/// </summary>
		public void StopRequest()
		{
			// The field is set to false only in the constructor and to true only here, so once a
			// stop is requested it stays requested for this object.
			m_StateOfStopDemand = true;
		}

		/// <summary>
		/// Watchの破棄処理です。
		/// </summary>
		public virtual void Finally()
		{
		}

		/// <summary>
		/// メッセージ番号「3000」のメッセージを出力します。
		/// </summary>
		/// <param name="inInstanceName"></param>
		/// <param name="inFunction"></param>
		public void WriteMessage3000(string inInstanceName, string inFunction)
		{
			// Writes warning 3000 with the instance name and function name as its two arguments,
			// in that order.
			this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 3000, new string[] { inInstanceName, inFunction });
		}

		/// <summary>
		/// メッセージ番号「3010」のメッセージを出力します。
		/// </summary>
		/// <param name="inInstanceName"></param>
		/// <param name="inFunction"></param>
		public void WriteMessage3010(string inInstanceName, string inFunction)
		{
			// Same shape as message 3000, but it uses message number 3010.
			this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 3010, new string[] { inInstanceName, inFunction });
		}

		/// <summary>
		/// 1Watch回分の処理を行います。
		/// </summary>
		/// <returns></returns>
		public abstract int Watch();
	}
}
