/*
 * Records one service's internal name, display name and state, mapping ServiceControllerStatus
 * onto ServiceStatusCode. It converts these to and from three BSTRX items after BaseItemCount.
 * Static helpers test a name against the agent service names in UCSEnvironments: four names,
 * compared case-insensitively, for Windows, and three names, compared exactly, for Linux.
 * IsUCSAgentService picks one helper by watcher type, and GetAlterStrings supplies the values as
 * message placeholders.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using ServiceController = WindowsServices.ServiceController; // Mono has no service manager: stand-in in stubs/WindowsServices

namespace lorrevia.com.UCS.Monitor {
  /// <summary>
  /// MNTServiceクラスはアプリケーション監視管理テーブルへ記録する情報を管理します。
  /// アプリケーション監視管理テーブルはエンドポイント上で実行されているサービス名（内部名）、
  /// サービス名（表示用、監視掲示板表示用）、サービス状態を保存するため使用します。
  /// このクラスは、共通情報部分を管理するMNTBaseの派生クラスとして定義されます。
  /// このクラスで定義する項目の値は、SetItemメソッド内でBSTRXの要素に反映されます。
  /// </summary>
  public class MNTService : MNTBase {
    /// <summary>
    /// The internal name is what the agent-service checks use; the display name only feeds output.
    /// </summary>
    private string m_ServiceName;
    private string m_ServiceDisplayName;
    private ServiceStatusCode m_ServiceStatus;

    /// <summary>
    /// 指定された値が、UCSサービスに割り当てられるサービス名であるかどうか判定します。
    /// </summary>
    /// <param name="inServiceName">サービス名</param>
    /// <returns>UCSサービスならばtrue、それ以外の場合はfalse。</returns>
    public static bool IsUCSAgentService_Windows(string inServiceName) {
      // Case-insensitive comparison; a null name matches only when the configured name is also
      // null.
      if (string.Compare(inServiceName, UCSEnvironments.LeadingServiceName, true) == 0) {
        return true;
      }
      if (string.Compare(inServiceName, UCSEnvironments.WatchServiceName, true) == 0) {
        return true;
      }
      if (string.Compare(inServiceName, UCSEnvironments.AgentServiceName, true) == 0) {
        return true;
      }
      if (string.Compare(inServiceName, UCSEnvironments.ConditionServiceName, true) == 0) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// 指定された値が、Linux環境において、UCSサービスに割り当てられるプロセス名であるかどうか判定します。
    /// </summary>
    /// <param name="inServiceName">プロセス名</param>
    /// <returns>UCSサービスならばtrue、それ以外の場合はfalse。</returns>
    public static bool IsUCSAgentService_Linux(string inServiceName) {
      // Linux names are compared with ==, so case must match exactly.
      if (inServiceName == UCSEnvironments.WatchServiceName_Linux) {
        return true;
      }
      if (inServiceName == UCSEnvironments.AgentServiceName_Linux) {
        return true;
      }
      if (inServiceName == UCSEnvironments.ConditionServiceName_Linux) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// サービス名を取得します。
    /// </summary>
    public string ServiceName {
      get {
        return m_ServiceName;
      }
    }

    /// <summary>
    /// UCSサービスであるかどうかの情報を取得します。
    /// </summary>
    public bool IsUCSAgentService {
      get {
        // Every watcher type other than UCSWindowsWatcher is checked against the Linux names.
        if (WatcherType == WatcherTypeCode.UCSWindowsWatcher) {
          return IsUCSAgentService_Windows(ServiceName);
        } else {
          return IsUCSAgentService_Linux(ServiceName);
        }
      }
    }

    /// <summary>
    /// サービスの表示名を取得します。
    /// </summary>
    public string ServiceDisplayName {
      get {
        return m_ServiceDisplayName;
      }
    }

    /// <summary>
    /// サービスの情報を取得します。
    /// </summary>
    public ServiceStatusCode ServiceStatus {
      get {
        return m_ServiceStatus;
      }
    }


    /// <summary>
    /// 新規のMNTServiceクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inServiceController">サービスコントローラのインスタンス</param>
    // The service-manager stand-in (alias above), not System.ServiceProcess: Mono has no service manager.
    public MNTService(WatcherTypeCode inWatcherType, ServiceController inServiceController)
      : this(inWatcherType, inServiceController.ServiceName, inServiceController.DisplayName, inServiceController.Status) {
    }

    /// <summary>
    /// 新規のMNTServiceクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inServiceName">サービス名</param>
    /// <param name="inServiceDisplayName">サービスの表示名</param>
    /// <param name="inServiceControllerStatus">サービスの情報</param>
    public MNTService(WatcherTypeCode inWatcherType, string inServiceName, string inServiceDisplayName, System.ServiceProcess.ServiceControllerStatus inServiceControllerStatus)
      : base(MonitorRecTypeCode.NTService, inWatcherType, NewestVersionBaseItemCount + 3, null, null, null, null) {
      // Names are stored as given and are cleaned later by CleanupData.
      m_ServiceName = inServiceName;
      m_ServiceDisplayName = inServiceDisplayName;
      // Each controller state maps to the code of the same name. PausePending, the one state
      // without a case, and any undefined value fall to default.
      switch (inServiceControllerStatus) {
        case System.ServiceProcess.ServiceControllerStatus.Running: {
            m_ServiceStatus = ServiceStatusCode.Running;
            break;
          }
        case System.ServiceProcess.ServiceControllerStatus.Stopped: {
            m_ServiceStatus = ServiceStatusCode.Stopped;
            break;
          }
        case System.ServiceProcess.ServiceControllerStatus.Paused: {
            m_ServiceStatus = ServiceStatusCode.Paused;
            break;
          }
        case System.ServiceProcess.ServiceControllerStatus.StartPending: {
            m_ServiceStatus = ServiceStatusCode.StartPending;
            break;
          }
        case System.ServiceProcess.ServiceControllerStatus.ContinuePending: {
            m_ServiceStatus = ServiceStatusCode.ContinuePending;
            break;
          }
        case System.ServiceProcess.ServiceControllerStatus.StopPending: {
            m_ServiceStatus = ServiceStatusCode.StopPending;
            break;
          }
        default: {
            m_ServiceStatus = ServiceStatusCode.PausePending;
            break;
          }
      }
    }

    /// <summary>
    /// 既存のMNTServiceクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inBSTRX">文字列変換クラスの変換文字列参照変換値</param>
    public MNTService(BSTRX inBSTRX)
      : base(inBSTRX) {
      // Reads the three items in the order SetItem writes them. The status is stored as a number,
      // so ServiceStatusCode's values must stay stable for saved records to read back. int.Parse
      // throws on non-numeric text, and an undefined number is cast without a check.
      m_ServiceName = BSTRX[BaseItemCount];
      m_ServiceDisplayName = BSTRX[BaseItemCount + 1];
      m_ServiceStatus = (ServiceStatusCode)int.Parse(BSTRX[BaseItemCount + 2]);
    }

    /// <summary>
    /// 監視情報の固有情報をBSTRXに変換して出力します。
    /// </summary>
    public override void SetItem() {
      // The status is written as its integer value, not its name.
      BSTRX[BaseItemCount] = m_ServiceName;
      BSTRX[BaseItemCount + 1] = m_ServiceDisplayName;
      BSTRX[BaseItemCount + 2] = ((int)m_ServiceStatus).ToString();
    }

    /// <summary>
    /// メッセージコードA（項目数が不足している時、一番最初に使用する）を取得します
    /// </summary>
    public override string MessageCD_A => "0030-010-A";

    /// <summary>
    /// メッセージコードB（複数行ある時の1行目）を取得します。
    /// </summary>
    public override string MessageCD_B => "0030-010-B";

    /// <summary>
    /// メッセージコードC（通常時）を取得します。
    /// </summary>
    public override string MessageCD_C => "0030-010-C";

    /// <summary>
    /// メッセージコードD（最後の行、折り返し時は繋げて1行）を取得します。
    /// </summary>
    public override string MessageCD_D => "0030-010-D";

    /// <summary>
    /// 変換文字列の配列を生成します。
    /// 通信ログ編集用のサブルーチンから取得する。
    /// </summary>
    /// <returns>変換文字列の配列</returns>
    public override AlterString[] GetAlterStrings() {
      // The status placeholder uses the enum name, e.g. Running, unlike the number stored in the
      // record.
      return new AlterString[] {
        new AlterString("%ServiceName%", ServiceName)
       , new AlterString("%ServiceDisplayName%", ServiceDisplayName)
       , new AlterString("%ServiceStatus%", ServiceStatus.ToString())};
    }

    /// <summary>
    /// 現在の大量データ中にあるだろう不適合データ識別子行をクリーンアップする用意をします。
    /// </summary>
    public override void CleanupData() {
      // Base cleanup first, then both names are cleaned with the single-line variant.
      base.CleanupData();
      m_ServiceName = ConvertMethod.CleanupString(m_ServiceName);
      m_ServiceDisplayName = ConvertMethod.CleanupString(m_ServiceDisplayName);
    }
  }
}
