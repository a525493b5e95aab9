/*
 * Watches a changing set of named instances. Each Watch call first reconciles the kept list
 * against what Object_GetInstances returns, then calls Object_WriteInstance for each kept
 * instance. Per-instance flags make a failure log once and its recovery log once, instead of every
 * cycle. A failing instance lookup is handled the same way with a class-level flag. Exceptions are
 * rethrown unless the service configuration says to ignore watch exceptions.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch.Resource;
using lorrevia.com.Bridge.Common.Helper;

// 【アセンブリ】UCSAzureWatchLib
// 【概要】WTC関連のクラス群を提供します。
namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// インスタンス管理型ウォッチングサービスの状態管理クラスの基底クラス
    /// </summary>
    public abstract class WTCBase_Object : WTCBase
    {
        // ------------------------------------
        //  プロパティ
        // ------------------------------------

        private UCSResource m_UCSResource;

        /// <summary>
        /// True while the last instance lookup failed. It suppresses repeated 2020 warnings and
        /// causes one 2021 message on the next successful lookup.
        /// </summary>
        private bool m_Before2020Message;

        /// <summary>
        /// Kept across Watch calls so each instance's earlier-error flags carry over from cycle to
        /// cycle. A newly returned object whose name is already known is discarded in favour of the
        /// kept one.
        /// </summary>
        private List<InstanceObject> m_InstanceObjectList;

        // ------------------------------------
        //  抽象プロシージャ
        // ------------------------------------

        // 鑑視インスタンス情報返却プロシージャ
        protected abstract InstanceObject[] Object_GetInstances();

        // モニタデータ出力プロシージャ
        protected abstract bool Object_WriteInstance(InstanceObject inInstanceObject, out string outErrorMessage);

        // -------------------------------------------
        //  プロシージャ
        // -------------------------------------------

        // 起動処理
        public WTCBase_Object(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inTaskCD, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, inTaskCD, inOwnerCD)
        {
            m_UCSResource = new UCSResource("WTCBase_Object");
            m_Before2020Message = false;
            m_InstanceObjectList = new List<InstanceObject>();
        }

        // 監視処理実行プロシージャ
        public override int Watch()
        {
            // If the lookup throws and the exception is ignored, the list from the previous cycle
            // is written again.
            this.doRefreshInstanceObject();
            foreach (InstanceObject tmpInstanceObject in m_InstanceObjectList)
            {
                // 停止要求が検出された時は終了する。
                if (this.StateOfStopDemand == true)
                {
                    // A stop demand returns 0, the same value as a complete pass.
                    return 0;
                }
                try
                {
                    string tErrorMessage;
                    // A false result with a message is an ordinary failure, handled separately
                    // from an exception.
                    if (this.Object_WriteInstance(tmpInstanceObject, out tErrorMessage) == true)
                    {
                        // 正常処理された場合の前エラー検出フラグ
                        if (tmpInstanceObject.BeforeExceptionMessage == true || tmpInstanceObject.BeforeErrorMessage == true)
                        {
                            // メッセージ送信  
                            this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, Message.MessageID2010, new string[1] { tmpInstanceObject.InstanceName });
                            // 前エラー検出フラグの解除
                            tmpInstanceObject.ClearBeforeMessage();
                        }
                    }
                    else
                    {
                        // エラー時の前エラー検出フラグ
                        if (tmpInstanceObject.BeforeErrorMessage == false)
                        {
                            // Only the first failure in a run is logged, and the error flag stays
                            // set until a success clears it. For example, fail, fail, succeed logs
                            // 2210 once and then 2010 once.
                            this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, Message.MessageID2210, new string[2] { tmpInstanceObject.InstanceName, tErrorMessage });
                            // 前エラー検出フラグの設定
                            tmpInstanceObject.SetBeforeErrorMessage();
                        }
                    }
                }
                catch (Exception Exception)
                {
                    // INIから軽微なエラーは無視する指定が行われていない時は再スローする
                    if (this.INIWatchSRV.IgnoreWatchException == false)
                    {
                        // When exceptions are not ignored, the exception leaves Watch and ends
                        // this cycle before the remaining instances are written.
                        throw Exception;
                    }
                    // 例外捕捉ログ出力（ログが大量に出力しなように前の状態が正常の時だけ出力する）
                    if (tmpInstanceObject.BeforeExceptionMessage == false)
                    {
                        // The exception flag is separate from the error flag, so an instance that
                        // first returns false and later throws logs both 2210 and 2200.
                        this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, Message.MessageID2200, new string[2] { tmpInstanceObject.InstanceName, UserException.GetExceptionMessage(Exception) });
                        // 前回例外検出処理
                        tmpInstanceObject.SetBeforeExceptionMessage();
                    }
                }
            }
            // 正常終了時は０を返却する
            return 0;
        }

        // インスタンス更新プロシージャ
        private void doRefreshInstanceObject()
        {
            // インスタンスリストを作成する
            InstanceObject[] tInstanceObjectArrays;
            try
            {
                tInstanceObjectArrays = this.Object_GetInstances();
                // 回復検出
                if (m_Before2020Message == true)
                {
                    this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, Message.MessageID2021);
                    m_Before2020Message = false;
                }
            }
            catch (Exception Exception)
            {
                // INIから軽微なエラーは無視する指定が行われていない時は再スローする
                if (this.INIWatchSRV.IgnoreWatchException == false)
                {
                    throw Exception;
                }
                // 例外捕捉ログ出力（ログが大量に出力しなように前の状態が正常の時だけ出力する）
                if (m_Before2020Message == false)
                {
                    this.LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, Message.MessageID2020, new string[1] { UserException.GetExceptionMessage(Exception) });
                    m_Before2020Message = true;
                }
                // Returning here leaves the existing list and its flags unchanged.
                return;
            }
            // インスタンスリストのチェックフラグ初期化
            foreach (InstanceObject tmpInstanceObject in m_InstanceObjectList)
            {
                // Mark step: every kept instance is unmarked, and doContainsKey marks those still
                // reported. Instances left unmarked are removed below.
                tmpInstanceObject.Checked = false;
            }
            // 新規インスタンスの登録
            foreach (InstanceObject tmpInstanceObject in tInstanceObjectArrays)
            {
                // 停止要求が検出された時は終了する。
                if (this.StateOfStopDemand == true)
                {
                    // Stopping here also skips the removal pass, so instances that were not marked
                    // stay in the list until the next refresh.
                    return;
                }
                // インスタンスマップの登録
                if (this.doContainsKey(tmpInstanceObject.InstanceName) == false)
                {
                    this.LogWriterForWTC.WriteLogInformationMessage(m_UCSResource, Message.MessageID2000, new string[1] { tmpInstanceObject.InstanceName });
                    tmpInstanceObject.Checked = true;
                    // A name repeated within the returned array is added only once, because
                    // doContainsKey finds the copy that was just added.
                    m_InstanceObjectList.Add(tmpInstanceObject);
                }
            }
            // 不在インスタンスの削除
            foreach (InstanceObject tmpInstanceObject in m_InstanceObjectList.ToArray())
            {
                // 停止要求が検出された時は終了する。
                if (this.StateOfStopDemand == true)
                {
                    return;
                }
                // The loop walks a copy made by ToArray, because removing from the list while
                // enumerating the list itself would throw.
                if (tmpInstanceObject.Checked == false)
                {
                    this.LogWriterForWTC.WriteLogInformationMessage(m_UCSResource, Message.MessageID2900, new string[1] { tmpInstanceObject.InstanceName });
                    m_InstanceObjectList.Remove(tmpInstanceObject);
                }
            }
        }

        // インスタンスマップ登録とチェックフラグの設定
        private bool doContainsKey(string inInstanceName)
        {
            // Linear search by name. It sets Checked as a side effect, which the mark step relies
            // on.
            foreach (InstanceObject tmpInstanceObject in m_InstanceObjectList)
            {
                if (tmpInstanceObject.InstanceName == inInstanceName)
                {
                    // チェックフラグ設定
                    tmpInstanceObject.Checked = true;
                    return true;
                }
            }
            return false;
        }
    }
}
