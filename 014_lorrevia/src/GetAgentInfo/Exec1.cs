/*
 * Builds a JSON description of this Windows agent from the INIAgentENV and INIInstanceENV settings
 * and writes it to standard output. Run checks the owner ID, maps the sales node type to a cloud
 * type, and for multi-instance nodes requires a node instance ID. Each failed check throws
 * ErrorException with its code and resource message. Run catches that exception itself, logs it,
 * writes it as error JSON to standard error and sets the user-exception exit code. Any other
 * exception is logged and sets the general exception exit code instead. Standard output receives
 * nothing unless every check passes.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Json;

namespace GetAgentInfo
{
    /// <summary>
    /// Class Exec1
    /// </summary>
    public class Exec1 : ConsoleBase
    {
        /// <summary>
        /// No Owner ID.
        /// </summary>
        private const string c_C900 = "C900";

        /// <summary>
        /// No Node Instance ID for Multi mode.
        /// </summary>
        private const string c_C910 = "C910";

        /// <summary>
        /// Cloud Type Error.
        /// </summary>
        private const string c_C920 = "C920";

        #region 構築処理

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="inSystemCD">システムコード</param>
        /// <param name="inResource">リソース</param>
        /// <param name="inWriteEventLog">イベントログの記録有無</param>
        public Exec1(string inSystemCD, ResourceBase inResource, bool inWriteEventLog) :
            base(inSystemCD, inResource, inWriteEventLog)
        {
        }

        #endregion 構築処理

        #region 実行処理

        /// <summary>
        /// 実行
        /// </summary>
        public override void Run()
        {
            try
            {
                #region InitFile

                // Owner ID
                if (string.IsNullOrEmpty(INIAgentENV.OwnerID))
                {
                    // A null or empty owner ID stops the run before any JSON object is built, so a
                    // partial document is never printed.
                    throw new ErrorException(c_C900, MyResource.GetMessage(c_C900));
                }

                #endregion InitFile

                JsonAgentInfo tJsonAgentInfo = new JsonAgentInfo();

                tJsonAgentInfo.OwnerID = INIAgentENV.OwnerID;
                tJsonAgentInfo.OwnerCD = INIAgentENV.OwnerCD;
                tJsonAgentInfo.NodeID = INIAgentENV.NodeID;
                // The node type is fixed to Windows here; only the cloud type below depends on
                // settings.
                tJsonAgentInfo.NodeType = JsonAgentInfo.NodeTypeCode.Windows;

                // Each of the four recognised sales node types maps to exactly one cloud type, for
                // example WindowsOnAmazon gives AmazonEC2; any other value falls through to the
                // final else.
                if (INIAgentENV.AgentSalesNodeType == AgentSalesNodeTypeCode.Windows)
                {
                    tJsonAgentInfo.CloudType = JsonAgentInfo.CloudTypeCode.Default;
                }
                else if (INIAgentENV.AgentSalesNodeType == AgentSalesNodeTypeCode.WindowsOnAmazon)
                {
                    tJsonAgentInfo.CloudType = JsonAgentInfo.CloudTypeCode.AmazonEC2;
                }
                else if (INIAgentENV.AgentSalesNodeType == AgentSalesNodeTypeCode.WindowsOnAzureRole)
                {
                    tJsonAgentInfo.CloudType = JsonAgentInfo.CloudTypeCode.AzurePaaS;
                }
                else if (INIAgentENV.AgentSalesNodeType == AgentSalesNodeTypeCode.WindowsOnAzureVM)
                {
                    tJsonAgentInfo.CloudType = JsonAgentInfo.CloudTypeCode.AzureIaaS;
                }
                else
                {
                    // An unrecognised sales node type aborts with C920 rather than emitting JSON
                    // with an unset cloud type.
                    throw new ErrorException(c_C920, MyResource.GetMessage(c_C920));
                }

                // Multi ?
                if (INIAgentENV.IsMultiInstanceNode)
                {
                    // The instance ID is read only in multi mode, and a null or empty value aborts
                    // with C910.
                    if (string.IsNullOrEmpty(INIInstanceENV.NodeInstanceID))
                    {
                        throw new ErrorException(c_C910, MyResource.GetMessage(c_C910));
                    }

                    tJsonAgentInfo.InstanceType = JsonAgentInfo.InstanceTypeCode.Multi;
                    tJsonAgentInfo.InstanceID = INIInstanceENV.NodeInstanceID;
                }
                else
                {
                    tJsonAgentInfo.InstanceType = JsonAgentInfo.InstanceTypeCode.Single;
                    // Single-instance output carries an empty string, not null, as its instance
                    // ID.
                    tJsonAgentInfo.InstanceID = string.Empty;
                }

                // Reached only when all three checks have passed; GetJsonString serialises the
                // object filled in above.
                Console.WriteLine(JsonAgentInfo.GetJsonString(tJsonAgentInfo));
            }
            catch (ErrorException e)
            {
                // Error Message
                WriteErrorMessage(9999, new string[] { e.JsonErrorInfo.ErrorCD, e.JsonErrorInfo.ErrorDescription });
                // Not 0000
                Console.Error.WriteLine(JsonErrorInfo.GetJsonString(e.JsonErrorInfo));
                // 9999
                Environment.ExitCode = (int)ExitCode.UserException;
            }
            catch (Exception e)
            {
                // Exception
                WriteExceptionMessage(e);

                // ビジネス例外情報取得
                Console.Error.WriteLine(UserException.GetExceptionMessage(e));

                // This exit code separates unexpected failures from the ErrorException path, which
                // sets ExitCode.UserException instead.
                Environment.ExitCode = (int)ExitCode.Exception;
            }
        }

        #endregion 実行処理
    }
}
