/*
 * Draws a text progress bar on the console from a background thread while callers update the
 * counts, and can turn Ctrl+C into a cancellation. The constructor prints the title and the ruler,
 * records the start time and starts doProgress, which redraws every 500 ms. Disposing sets m_Close
 * and joins that thread, which then draws the last bar and the total time. After Ctrl+C, each
 * count access throws ConsoleProgressCancelAcceptException, so a worker loop stops at its next
 * update.
 */
using System;
using System.Threading;
using System.Text;
namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 処理進捗状態を表示する簡易プログレスバー表示オブジェクト
	/// </summary>
	public class ConsoleProgress : DisposeBase
	{
		public Exception OccurredException{get;private set;}
		/// <summary>処理開始時間</summary>
		public UTCDateTime StartTime{get;private set;}
		/// <summary>処理終了時間</summary>
		public UTCDateTime StopTime{get;private set;}
		/// <summary>処理経過時間</summary>
		public TimeSpan TimeSpan
		{
			get
			{
				// Both times must be set, and StopTime is set only by the drawing thread at close,
				// so this returns zero until the object is disposed.
				if (this.StartTime == null) return new TimeSpan();
				if (this.StopTime == null) return new TimeSpan();
				return this.StopTime.DateTime - this.StartTime.DateTime;
			}
		}
		/// <summary>現在の進捗率</summary>
		public double ProgressRate
		{
			get
			{
				// For example, 3 of 8 gives 300 / 8 = 37.5, while equal counts return exactly 100.
				if (this.m_CurrentCount == 0) return 0;
				if (this.m_BaseCount == this.m_CurrentCount) return 100;
				return (double)(this.m_CurrentCount * 100) / (double)this.m_BaseCount ;
			}
		}
		long m_BaseCount = 0;
		/// <summary>全体の件数</summary>
		public long BaseCount
		{
			get
			{
				this.CheckCancel();
				return this.m_BaseCount;
			}
			set 
			{
				this.m_BaseCount = value;
				this.CheckCancel();
			}
		}
		public void AddBaseCount(long inIncrementValue)
		{
			// Interlocked lets several worker threads add to the count without losing increments.
			Interlocked.Add(ref this.m_BaseCount, inIncrementValue);
			this.CheckCancel();
		}

		long m_CurrentCount = 0;
		/// <summary>現在の件数</summary>
		public long CurrentCount
		{
			get
			{
				this.CheckCancel();
				return this.m_CurrentCount;
			}
			set
			{
				this.m_CurrentCount = value;
				this.CheckCancel();
			}
		}
		public void AddCurrentCount(long inIncrementValue)
		{
			Interlocked.Add(ref this.m_CurrentCount, inIncrementValue);
			this.CheckCancel();
		}

		public string Title{get;private set;}
		public bool Quiet{get;set;}
		public bool AcceptCancel{get;private set;}

		ConsoleCancelEventHandler m_ConsoleCancelEventHandler = null;

		bool m_Close = false;
		int m_BeforeWriteChars = 0;
		int m_Point = -1;


		Thread m_Thread = null;
		public delegate void ConsoleProgressCancelAcceptMethod(ConsoleProgressCancelAcceptException inCancelAcceptException);
		public ConsoleProgressCancelAcceptMethod ConsoleProgressCancelAccept{get;set;}
		void CancelEvent(object sender, ConsoleCancelEventArgs e)
		{
			// Setting Cancel keeps the process running after Ctrl+C. The work is stopped instead
			// by CheckCancel on the next count access, and the optional callback receives the same
			// exception type.
			e.Cancel = true;
			this.AcceptCancel = true;
			if (this.ConsoleProgressCancelAccept != null) this.ConsoleProgressCancelAccept(new ConsoleProgressCancelAcceptException(this.Title));
		}
		public void CheckCancel()
		{
			if (this.AcceptCancel) throw new ConsoleProgressCancelAcceptException(this.Title);
		}
		public ConsoleProgress(string inTitle,long inBaseCount):this(false,inTitle,inBaseCount,false)
		{
		}
		public ConsoleProgress(string inTitle,long inBaseCount,bool inQuiet):this(false,inTitle,inBaseCount,inQuiet)
		{
		}

		public ConsoleProgress(bool inCancelControl,string inTitle,long inBaseCount):this(inCancelControl,inTitle,inBaseCount,false)
		{
		}
		public ConsoleProgress(bool inCancelControl,string inTitle,long inBaseCount,bool inQuiet)
		{
			this.AddRelease(new ReleaseMethod(this.doRelease));
			this.OccurredException = null;
			this.Title = inTitle;
			this.AcceptCancel = false;

			if (inCancelControl)
			{
				m_ConsoleCancelEventHandler = new ConsoleCancelEventHandler(this.CancelEvent);
				Console.CancelKeyPress += m_ConsoleCancelEventHandler;
			}
			m_BaseCount = inBaseCount;
			m_CurrentCount = 0L;
			this.Quiet = inQuiet;
			//終了するかどうかのフラグ
			m_Close = false;
			//プログレスバーの前回文字列位置
			m_BeforeWriteChars = 0;
			m_Point = -1;
			// In quiet mode without Ctrl+C handling, no thread starts, so StartTime stays unset
			// and TimeSpan stays zero. Quiet mode with handling still starts the thread, which
			// prints only the total-time line.
			if (this.Quiet && !inCancelControl) return;
			if (!this.Quiet)
			{
				if (!String.IsNullOrEmpty(this.Title))
				{
					Console.WriteLine();
					ConsoleCommon.WriteLine(this.Title,ConsoleColor.Cyan);
				}
				ConsoleCommon.WriteLine("|----1----2----3----4----5----6----7----8----9----*|",ConsoleColor.White);
			}
			//処理開始時間
			this.StartTime = UTCDateTime.NowDateTime;
			//プログレスバー表示スレッド
			m_Thread = new Thread(new ThreadStart(this.doProgress));
			m_Thread.Start();
		}
		/// <summary>リリース処理(スレッドの終了)</summary>
		void doRelease()
		{
			//スレッドの終了
			m_Close = true;
			//スレッドが終了するまで待つ
			if (m_Thread != null) m_Thread.Join();
			// The handler is removed only after the thread has finished, so a Ctrl+C during the
			// final drawing is still caught.
			if (m_ConsoleCancelEventHandler != null) Console.CancelKeyPress -= m_ConsoleCancelEventHandler;
		}
		/// <summary>プログレスバーの表示処理</summary>
		void doProgress()
		{
			try
			{
				//プログレス状態表示
				for (;;)
				{
					if (m_Close)
					{
						// One last redraw shows the final counts, and the newline then ends the
						// bar line before the total time is written.
						this.doWriteProgress();
						//100%完了表示
						Console.WriteLine();
						//処理終了時間
						this.StopTime = UTCDateTime.NowDateTime;
						ConsoleCommon.Write("Total Time " + this.TimeSpan.ToString(),ConsoleColor.Green);
						if (this.AcceptCancel) ConsoleCommon.Write(" Accept [Ctrl]+[C]",ConsoleColor.Red);
						Console.WriteLine();
						return;
					}
					this.doWriteProgress();
					Thread.Sleep(500);
				}
			}
			catch(Exception ex)
			{
				// Any exception raised while drawing ends the thread and is kept here for the
				// caller instead of being thrown.
				this.OccurredException = ex;
			}
		}
		/// <summary>プログレスバーの表示処理</summary>
		void doWriteProgress()
		{
			//プログレスバーを表示しない場合は何もしない
			if (this.Quiet) return;
			//対象件数がなければプログレスバーは動作しない
			if (m_BaseCount == 0)
			{
				// With nothing to count, only an empty frame is drawn, with no rate text.
				this.doWrite("|                                                  |               ",ConsoleColor.White);
				return;
			}
			//対象件数が全部できたら、最後100%で表示する
			if (m_BaseCount == m_CurrentCount)
			{
				this.doWrite("|**************************************************|",ConsoleColor.White);
				this.doWriteApend(" Complete Rate ",ConsoleColor.Cyan);
				this.doWriteApend("100 %    ",ConsoleColor.Yellow);
				return;
			}

			//現在の完成率(%)を計算する
			double wProgressRate = m_CurrentCount * 100;
			wProgressRate = wProgressRate / m_BaseCount;
			//プログレスが動いているかどうかのフラグ
			bool wProgressLocation = false;
			//プログレスバー表示＋が移動したかどうかのフラグ
			bool wBeforeLocation = false;
			//初回のみ
			bool wFirst = true;
			StringBuilder wProgressB = new StringBuilder();
			//50桁の長さを使って現在の完成率(%)に見合った値をセットして表示
			wProgressB.Append("|");
			for (int i=0;i<50;i++)
			{
				// Cell i is filled when (i+1)*2 is below the rate. At 30%, cells 0 to 13 are
				// filled and cell 14, the first unfilled one, shows the head '>'.
				if ((i+1) * 2 < wProgressRate)
				{
					// m_Point is a second '>' that moves through the filled part, one cell per
					// redraw.
					if (i == m_Point)
					{
						wProgressB.Append(">");
						wProgressLocation = true;
					}
					else
					{
						wProgressB.Append("=");
					}	
				}
				else
				{
					if (wFirst)
					{
						wProgressB.Append(">");
						wFirst = false;
						if (i <= m_Point) wBeforeLocation = true;
					}
					else
					{
						wProgressB.Append(" ");
					}
				}
			}
			wProgressB.Append("|");
			//表示位置のインデックスをセットする
			if (wProgressLocation)
			{
				m_Point++;
			}
			else
			{
				if (wBeforeLocation)
				{
					m_Point = -1;
				}
				else
				{
					if (m_Point == -1) m_Point = 0;
				}	
			}
			//表示する
			this.doWrite(wProgressB.ToString(),ConsoleColor.White);
			this.doWriteApend(" Complete Rate ",ConsoleColor.Cyan);
			this.doWriteApend(wProgressRate.ToString("0.00") + " %",ConsoleColor.Yellow);			
		}
		/// <summary>プログレスバーの表示</summary>
		void doWrite(string inString,ConsoleColor inConsoleColor)
		{
			StringBuilder wStringB  = new StringBuilder();
			// Backspacing over every character written by the previous doWrite and doWriteApend
			// calls returns the cursor to the start of the bar, so the line is redrawn in place.
			for (int i=0;i<m_BeforeWriteChars;i++) wStringB.Append("\b");
			Console.Write(wStringB.ToString());
			ConsoleCommon.Write(inString,inConsoleColor);
			m_BeforeWriteChars = inString.Length;
		}
		/// <summary>プログレスバーの表示</summary>
		void doWriteApend(string inString,ConsoleColor inConsoleColor)
		{
			ConsoleCommon.Write(inString,inConsoleColor);
			// Adding to the count, not replacing it, lets the next doWrite erase the bar and its
			// appended rate text together.
			m_BeforeWriteChars = m_BeforeWriteChars + inString.Length;
		}

	}
	/// <summary>
	/// Thrown by CheckCancel and passed to the cancel callback after Ctrl+C. It carries the
	/// progress title so a handler can tell which operation was stopped.
	/// </summary>
	public class ConsoleProgressCancelAcceptException : UserException
	{
		public string Title{get;private set;}
		internal ConsoleProgressCancelAcceptException(string inTitle):base("Accept [Ctrl]+[C]")
		{
			this.Title = inTitle;
		}
	}
}
