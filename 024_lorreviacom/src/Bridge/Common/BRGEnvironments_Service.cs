/*
 * Catalog of the bridge's Windows services. Each of the nine services has a project folder name
 * and a service name, and the two arrays list them in the same order, so entry i of one pairs with
 * entry i of the other. GetBridgeService and GetBridgeRootService look each service name up
 * through NTService and return only the services found. GetServiceNameFromProjectName maps a
 * folder name to its service through a lazily built dictionary with lowercase keys. The Argument_
 * properties return fixed option strings.
 */
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// NTサービスの環境情報
    /// </summary>
    public class BRGEnvironments_Service
    {
        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string UCSAgentSRV_ProjectName { get { return "UCSAgentSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string UCSAgentSRV { get { return "UCS Agent Service"; } }
        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string UCSConditionSRV_ProjectName { get { return "UCSConditionSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string UCSConditionSRV { get { return "UCS Condition Service"; } }
        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string UCSLeadingSRV_ProjectName { get { return "UCSLeadingSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string UCSLeadingSRV { get { return "UCS Leading Service"; } }
        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string UCSRelaySRV_ProjectName { get { return "UCSRelaySRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string UCSRelaySRV { get { return "UCS Relay Service"; } }
        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string UCSWatchSRV_ProjectName { get { return "UCSWatchSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string UCSWatchSRV { get { return "UCS Watch Service"; } }
        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string DTSDownloadSRV_ProjectName { get { return "DTSDownloadSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string DTSDownloadSRV { get { return "DTS Download Service"; } }

        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string DTSUploadSRV_ProjectName { get { return "DTSUploadSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string DTSUploadSRV { get { return "DTS Upload Service"; } }

        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string LB4AgentSRV_ProjectName { get { return "LB4AgentSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string LB4AgentSRV { get { return "LB4 Agent Service"; } }

        /// <summary>
        /// プロジェクトのフォルダ名
        /// </summary>
        public static string FCM2EVSRV_ProjectName { get { return "FCM2EVSRV"; } }
        /// <summary>
        /// プロジェクトのサービス名
        /// </summary>
        public static string FCM2EVSRV { get { return "FCM2 Event Service"; } }

        /// <summary>
        /// プロジェクトフォルダ一覧
        /// </summary>
        private static string[] s_ProjectNames = null;
        /// <summary>
        /// プロジェクトフォルダ一覧を取得する
        /// </summary>
        public static string[] ProjectNames
        {
            get
            {
                // Built on first read and cached. The order matches ServiceNames entry for entry.
                // The same array instance is returned each time, so a caller that writes into it
                // changes what later callers see.
                if (s_ProjectNames == null) s_ProjectNames = new string[] {
                    UCSAgentSRV_ProjectName, UCSConditionSRV_ProjectName, UCSLeadingSRV_ProjectName, UCSRelaySRV_ProjectName, UCSWatchSRV_ProjectName, DTSDownloadSRV_ProjectName, DTSUploadSRV_ProjectName, LB4AgentSRV_ProjectName, FCM2EVSRV_ProjectName
                };
                return s_ProjectNames;
            }
        }

        /// <summary>
        /// プロジェクトサービス一覧
        /// </summary>
        private static string[] s_ServiceNames = null;
        /// <summary>
        /// プロジェクトサービス一覧を取得する
        /// </summary>
        public static string[] ServiceNames
        {
            get
            {
                // Same order as ProjectNames, so the two arrays can be paired by index; it is also
                // cached and shared between callers.
                if (s_ServiceNames == null) s_ServiceNames = new string[] {
                    UCSAgentSRV, UCSConditionSRV, UCSLeadingSRV, UCSRelaySRV, UCSWatchSRV, DTSDownloadSRV, DTSUploadSRV, LB4AgentSRV, FCM2EVSRV
                };
                return s_ServiceNames;
            }
        }

        /// <summary>
        /// プロジェクトサービスを取得する
        /// </summary>
        public static NTService[] GetBridgeService()
        {
            // Services are queried in ServiceNames order. A name for which NTService.GetNTService
            // returns null is left out, so the result can be shorter than nine entries or empty.
            List<NTService> WorkNTService = new List<NTService>();
            foreach (string ServiceName in ServiceNames)
            {
                NTService WorkService = NTService.GetNTService(ServiceName);
                if (WorkService != null) WorkNTService.Add(WorkService);
            }
            return WorkNTService.ToArray();
        }

        /// <summary>
        /// プロジェクトルートサービスを取得する
        /// </summary>
        public static NTService[] GetBridgeRootService()
        {
            // The leading service, when found, is placed first. Then every other found service
            // whose ServiceDependedOn list is empty is added in ServiceNames order. Services that
            // depend on another service are left out.
            List<NTService> WorkNTService = new List<NTService>();

            //製品リーディングサービスを登録する
            NTService WorkService = NTService.GetNTService(UCSLeadingSRV);
            if (WorkService != null) WorkNTService.Add(WorkService);

            //その他の依存しているサービスの無い場合には登録する
            foreach (string ServiceName in ServiceNames) if (string.Compare(ServiceName, UCSLeadingSRV, true) != 0)
                {
                    // The leading service is skipped in this loop by a case-insensitive name
                    // compare, so it never appears twice.
                    NTService WorkEachService = NTService.GetNTService(ServiceName);
                    if (WorkEachService != null && WorkEachService.ServiceDependedOn.Length == 0) WorkNTService.Add(WorkEachService);
                }
            return WorkNTService.ToArray();
        }

        /// <summary>
        /// プロジェクトフォルダ名とサービス名のテーブル
        /// </summary>
        private static Dictionary<string, string> s_ServiceDictionary = null;

        /// <summary>
        /// プロジェクトフォルダ名とサービス名のテーブルを取得する
        /// </summary>
        private static Dictionary<string, string> ServiceDictionary
        {
            get
            {
                // Built on first use and reused by every lookup afterwards.
                if (s_ServiceDictionary == null) s_ServiceDictionary = doGetServiceDictionary();
                return s_ServiceDictionary;
            }
        }

        /// <summary>
        /// プロジェクトフォルダ名とサービス名のテーブルを設定する
        /// </summary>
        /// <returns>プロジェクトフォルダ名とサービス名のテーブル</returns>
        private static Dictionary<string, string> doGetServiceDictionary()
        {
            // The keys are lowercased project names, so a lookup with a lowercased query ignores
            // case. The nine names are distinct, so the initializer adds each key once.
            return new Dictionary<string, string>()
            {
                { UCSAgentSRV_ProjectName.ToLower(), UCSAgentSRV },
                { UCSConditionSRV_ProjectName.ToLower(), UCSConditionSRV },
                { UCSLeadingSRV_ProjectName.ToLower(), UCSLeadingSRV },
                { UCSRelaySRV_ProjectName.ToLower(), UCSRelaySRV },
                { UCSWatchSRV_ProjectName.ToLower(), UCSWatchSRV },
                { DTSDownloadSRV_ProjectName.ToLower(), DTSDownloadSRV },
                { DTSUploadSRV_ProjectName.ToLower(), DTSUploadSRV },
                { LB4AgentSRV_ProjectName.ToLower(), LB4AgentSRV },
                { FCM2EVSRV_ProjectName.ToLower(), FCM2EVSRV }
            };
        }

        /// <summary>
        /// プロジェクト名を検索してサービス名を返す
        /// </summary>
        /// <param name="inProjectName">検索するプロジェクト名</param>
        /// <returns>見つかったサービス名 無い場合には null を返す</returns>
        public static string GetServiceNameFromProjectName(string inProjectName)
        {
            // Lowercasing makes the match case-insensitive, and a null argument throws here. Names
            // ending in 'srv4cu' lose their last three characters: 'UCSAgentSRV4CU' becomes
            // 'ucsagentsrv' and maps to 'UCS Agent Service'.
            string SearchProjectName = inProjectName.ToLower();
            //"srv4cu" で終わるプロジェクト名は末尾3文字を除いて検索する
            if (SearchProjectName.EndsWith("srv4cu")) SearchProjectName = SearchProjectName.Substring(0, SearchProjectName.Length - 3);
            // An unknown project name returns null rather than throwing.
            if (!ServiceDictionary.ContainsKey(SearchProjectName)) return null;
            return ServiceDictionary[SearchProjectName];
        }

        /// <summary>
        /// クイックスタートオプションのパス追加文字列
        /// </summary>
        public static string Argument_QuickStart { get { return "QuickStart"; } }

        /// <summary>
        /// サービス処理を飛ばすオプションのパス追加文字列
        /// </summary>
        public static string Argument_SkipServiceStart { get { return "SkipServiceStart"; } }

        /// <summary>
        /// LimitedMode(制限モード)オプションのパス追加文字列
        /// </summary>
        public static string Argument_LimitedMode { get { return "LimitedMode"; } }

        /// <summary>
        /// DisableResponseWatch(レスポンス監視無効)オプションのパス追加文字列
        /// </summary>
        public static string Argument_DisableResponseWatch { get { return "DisableResponseWatch"; } }

        /// <summary>
        /// DisableCentralUnitWorksオプションのパス追加文字列
        /// </summary>
        public static string Argument_DisableCentralUnitWorks { get { return "DisableCentralUnitWorks"; } }

        /// <summary>
        /// NodeIDOnlyオプションのパス追加文字列
        /// </summary>
        public static string Argument_NodeIDOnly { get { return "NodeIDOnly"; } }


    }

}
