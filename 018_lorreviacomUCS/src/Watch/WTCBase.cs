/*
 * Holds the state every watch thread shares: the service and task configuration it was built with,
 * a per-watch log writer and resource, and a stop flag. Derived classes implement Watch and may
 * override Initialize, Finally, TaskCD and TaskName. StopRequest only sets the flag. Loops such as
 * ThreadPool's workers and the derived Watch methods read StateOfStopDemand and return on their
 * own.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch.Resource;

// 【アセンブリ】UCSAzureWatchLib
// 【概要】WTC関連のクラス群を提供します。
namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// 監視スレッドの基底クラス
    /// </summary>
    public abstract class WTCBase
    {
        // ------------------------------------
        //  プロパティ
        // ------------------------------------

        /// <summary>
        /// タスクCD
        /// </summary>
        public virtual string TaskCD
        {
            // Throws NotSupportedException unless a derived class overrides it, as the CPU and
            // disk watches do.
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// タスクネーム
        /// </summary>
        public virtual string TaskName
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Copied from the task configuration's TaskCD in the constructor, not from the overridable
        /// TaskCD property.
        /// </summary>
        private string m_SystemCD;
        /// <summary>
        /// ＵＣＳシステムＣＤ
        /// </summary>
        public string SystemCD
        {
            get
            {
                return m_SystemCD;
            }
        }

        /// <summary>
        /// オーナーＣＤ
        /// </summary>
        public string OwnerCD
        {
            // Delegates to the log writer, which received the owner code in the constructor.
            get
            {
                return m_LogWriterForWTC.OwnerCD;
            }
        }

        private LogWriterForWTC m_LogWriterForWTC;
        /// <summary>
        /// LogWriterインスタンス
        /// スレッドウォッチャーごとインスタンスは異なる。
        /// </summary>
        public LogWriterForWTC LogWriterForWTC
        {
            get
            {
                return m_LogWriterForWTC;
            }
        }

        private UCSResource m_UCSResource;

        private INIWatchSRV m_INIWatchSRV;
        /// <summary>
        /// INIウォッチサービスインスタンス。
        /// </summary>
        public INIWatchSRV INIWatchSRV
        {
            get
            {
                return m_INIWatchSRV;
            }
        }

        private INIWatchTask m_INIWatchTask;
        /// <summary>
        /// INIウォッチ監視インスタンス。
        /// スレッドウォッチャーごとインスタンスは異なる。
        /// </summary>
        public INIWatchTask INIWatchTask
        {
            get
            {
                return m_INIWatchTask;
            }
        }

        /// <summary>
        /// Starts false and is only ever set to true, by StopRequest. Nothing in this class resets
        /// it.
        /// </summary>
        private bool m_StateOfStopDemand;
        /// <summary>
        /// 停止要求伝達フィールド
        /// </summary>
        public bool StateOfStopDemand
        {
            get
            {
                return m_StateOfStopDemand;
            }
        }

        // ------------------------------------
        //  抽象プロシージャ
        // ------------------------------------

        /// <summary>
        /// 監視処理。１ループ毎にCallされる。
        /// 例外捕捉設定をされていない場合、例外時Windowsサービスは終了する。
        /// </summary>
        public abstract int Watch();

        // ------------------------------------
        //  プロシージャ
        // ------------------------------------

        // 起動
        public WTCBase(INIWatchSRV inINIWarchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inResourceName, string inOwnerCD)
        {
            // プロパティ設定
            m_INIWatchSRV = inINIWarchSRV;
            m_INIWatchTask = inINIWatchTask;
            m_StateOfStopDemand = false;
            // ＵＣＳシステムＣＤ
            m_SystemCD = m_INIWatchTask.TaskCD;
            // The resource name argument goes to the log writer together with the configured task
            // name and the owner code.
            m_LogWriterForWTC = new LogWriterForWTC(inNTServiceBase, inResourceName, m_INIWatchTask.TaskName, inOwnerCD);
            // This resource is keyed to this base class, so WriteMessage3000 and WriteMessage3010
            // look up their text here and not in a derived class's resource.
            m_UCSResource = new UCSResource("WTCBase");
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// 停止要求
        /// </summary>
        public void StopRequest()
        {
            m_StateOfStopDemand = true;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public virtual void Finally()
        {
        }

        // ProperyObject反映メッセージ
        public void WriteMessage3000(string inInstanceName, string inFunction)
        {
            // Logs a warning with two arguments in this order: the instance name, then the
            // function.
            m_LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, Message.MessageID3000, new string[2] { inInstanceName, inFunction });
        }

        // ProperyObject反映メッセージ
        public void WriteMessage3010(string inInstanceName, string inFunction)
        {
            m_LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, Message.MessageID3010, new string[2] { inInstanceName, inFunction });
        }
    }

}
