using System;
using System.Linq;

using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 正規表現によるチェックに、時間制限を持たせます。
    /// </summary>
    public class RegularExpressionWithTimeout
    {
        /// <summary>
        /// 正規表現チェック結果
        /// </summary>
        /// <remarks>
        /// 例外データアクセスには
        /// <see cref="OccurredException"/>プロパティを参考にしてください。
        /// </remarks>
        public enum RegularExpressionResult : int
        {
            /// <summary>
            /// 一致
            /// </summary>
            Match = 100,
            /// <summary>
            /// 不一致
            /// </summary>
            Unmatch = 200,
            /// <summary>
            /// タイムアウト
            /// </summary>
            Timeout = 300,
            /// <summary>
            /// 正規表現チェック中に例外が発生した。
            /// </summary>
            /// <remarks>
            /// 例外データアクセスには
            /// <see cref="OccurredException"/>
            /// プロパティを参考にしてください。
            /// </remarks>
            Exception = 900,
        } // RegularExpressionResult

        /// <summary>
        /// 正規表現チェックタイムアウト時の監視に使用する、シグナル。
        /// </summary>
        private ManualResetEvent m_ManualResetEvent;

        /// <summary>
        /// 正規表現チェック結果
        /// </summary>
        private RegularExpressionResult m_RegularExpressionResult;

        /// <summary>
        /// チェック対象データ。
        /// </summary>
        public string Data
        {
            get;
            private set;
        }

        /// <summary>
        /// 正規表現文字列。
        /// </summary>
        public string Regular
        {
            get;
            private set;
        }

        /// <summary>
        /// 発生した例外。
        /// </summary>
        /// <remarks>
        /// <see cref="RegularExpressionResult.Exception"/>以外の正規表現チェック結果では、
        /// この情報はNULLになるはずです。
        /// </remarks>
        public Exception OccurredException
        {
            get;
            private set;
        }

        /// <summary>
        /// 正規表現チェック・大文字・小文字判定を区別するかどうか。
        /// </summary>
        public bool IgnoreCase
        {
            get;
            private set;
        }
        /// <summary>
        /// 正規表現チェック・テキスト整形の有無。
        /// </summary>
        public bool SlimText
        {
            get;
            private set;
        }

        /// <summary>
        /// 正規表現文字列に対して、指定された文字列が一致したかどうかを返す。
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <param name="inRegular">正規表現文字列</param>
        /// <remarks>
        /// 「大文字小文字」及び「テキストの整形」は実施されません。
        /// </remarks>
        public RegularExpressionWithTimeout(string inData, string inRegular)
            : this(inData, inRegular, false, false)
        {
        }

        /// <summary>
        /// 正規表現文字列に対して、指定された文字列が一致したかどうかを返す。
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <param name="inRegular">正規表現文字列</param>
        /// <param name="inIgnoreCase">true は判定において、大文字と小文字を区別しません。</param>
        /// <remarks>
        /// 「テキストの整形」は実施されません。
        /// </remarks>
        public RegularExpressionWithTimeout(string inData, string inRegular, bool inIgnoreCase)
            : this(inData, inRegular, inIgnoreCase, false)
        {
        }

        /// <summary>
        /// 正規表現文字列に対して、指定された文字列が一致したかどうかを返す。
        /// </summary>
        /// <param name="inData">チェック対象の文字列</param>
        /// <param name="inRegular">正規表現文字列</param>
        /// <param name="inIgnoreCase">trueは判定において、大文字と小文字を区別しません。</param>
        /// <param name="inSlimText">チェック対象テキストを整形する場合true。</param>
        public RegularExpressionWithTimeout(string inData, string inRegular, bool inIgnoreCase, bool inSlimText)
        {
            Data = inData;
            Regular = inRegular;
            IgnoreCase = inIgnoreCase;
            SlimText = inSlimText;

            //--- タイムアウト監視用マニュアルリセットイベントオブジェクトを作成 ---//
            m_ManualResetEvent = new ManualResetEvent(false);

            OccurredException = null;
        }

        /// <summary>
        /// チェック処理を実行する。
        /// </summary>
        /// <param name="inTimeoutMilliseconds">タイムアウト値（ミリ秒）</param>
        /// <returns>現在のインスタンスで指定した正規表現文字列と、
        /// コンストラクタで指定された文字列が一致したかどうかを返す。
        /// 
        /// このチェック処理は
        /// 「大文字・小文字判定」
        /// 「チェック対象テキストの整形」
        /// を考慮します。
        /// </returns>
        public RegularExpressionResult Check(int inTimeoutMilliseconds)
        {
            // Cleared on every call, so an exception from an earlier run does not stay visible
            // after a later result.
            OccurredException = null;
            //--- 新しいスレッドで正規表現チェック処理を行う ---//
            m_ManualResetEvent.Reset();
            // A new thread is started on every call, while the instance keeps one event and one
            // result field, so calls on one instance must not overlap.
            Thread vThread = new Thread(new ThreadStart(doRegularException));
            vThread.Start();

            //--- タイムアウトまでにマニュアルリセットイベントに 信号が返ってこなかったかどうか ---//
            //--- 時間内に信号が来なかった ---//
            if (!m_ManualResetEvent.WaitOne(inTimeoutMilliseconds))
            {
                //--- 子スレッドを中断して、自分（メインスレッド）
                //    は離脱する。 ---//
                vThread.Abort();
                // The thread is aborted but not joined, so it may still write OccurredException or
                // set the event after this returns.
                return RegularExpressionResult.Timeout;
            }

            //--- タイムアウト前に処理が終わった ---//
            //--- 子スレッドが確実に終了する様にして返す ---//
            vThread.Join();

            //--- 正規表現チェック結果 ---//
            return m_RegularExpressionResult;
        }

        /// <summary>
        /// 正規表現文字列に対して、指定された文字列が一致したかどうかを判定し、
        /// マニュアルリセットイベントを送信する。
        /// </summary>
        private void doRegularException()
        {
            // Every exception is caught so that the event is always set and the waiting caller can
            // tell Exception apart from Timeout.
            try
            {
                //--- 正規表現チェック結果を反映 ---//
                if (CheckMethod.RegularExpression(Data, Regular, IgnoreCase, SlimText))
                    m_RegularExpressionResult = RegularExpressionResult.Match;
                else
                    m_RegularExpressionResult = RegularExpressionResult.Unmatch;
            }
            catch (Exception vException)
            {
                // Written before Set so the caller sees the exception once WaitOne returns.
                OccurredException = vException;
                m_RegularExpressionResult = RegularExpressionResult.Exception;
            }

            //--- メインのタイムアウト待ちスレッドに処理終了の信号を送信する ---//
            m_ManualResetEvent.Set();
        }

    }
}
