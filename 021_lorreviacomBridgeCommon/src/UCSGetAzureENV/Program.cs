/*
 * Console program that reports Azure role environment values. Main calls doGetAzureENV, which
 * builds a UCSRoleEnvironment and, when the environment is available, prints the deployment ID,
 * role instance ID and role name, each after its ConsoleKeyword prefix. UCSRoleEnvironment loads
 * the ServiceRuntime assembly by trying each configured version in turn, then reads
 * RoleEnvironment through reflection and dynamic. The result is given by the exit code. Exceptions
 * go to standard error, else to the event log, else are dropped.
 */
using System;
using System.Reflection;
using System.IO;
using System.Text;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace UCSGetAzureENV {
	class Program {
		static void Main(string[] args) {
			try {
				// A false result means RoleEnvironment reported itself unavailable. Nothing is
				// printed and the exit code is ERROR.
				if(!doGetAzureENV()) {
					System.Environment.ExitCode = (int)EXITCODE.ERROR;
					return;
				}

				System.Environment.ExitCode = (int)EXITCODE.OK;
				return;

			} catch (Exception exx) {
				// 標準エラー出力
				try {
					// Failures from loading the assembly or reading its properties arrive here. If
					// writing to standard error itself throws, the event log path below runs
					// instead.
					System.Console.Error.WriteLine("Exception Occurred." + System.Environment.NewLine + System.Environment.NewLine + UserException.GetExceptionMessage(exx));
					System.Environment.ExitCode = (int)EXITCODE.EXCEPTION_CONSOLE;
					return;
				} catch (Exception exx2) {
					// イベントログ出力
					try {
						using(EventLogWriter logwriter = new EventLogWriter("UCSGetAzureENV")) {
							// Both the original exception and the one raised while writing to the
							// console are logged, each with event ID 999.
							logwriter.WriteErrorMessage(999, "Exception Occurred." + System.Environment.NewLine + System.Environment.NewLine + UserException.GetExceptionMessage(exx));
							logwriter.WriteErrorMessage(999, "Write Exception Occurred." + System.Environment.NewLine + System.Environment.NewLine + UserException.GetExceptionMessage(exx2));
						}
						System.Environment.ExitCode = (int)EXITCODE.EXCEPTION_EVENTLOG;
						return;
					} catch (Exception) {
						// 無応答
						System.Environment.ExitCode = (int)EXITCODE.EXCEPTION_NORESPONSE;
						return;
					}
				}
			}
		}
		private static bool doGetAzureENV() {
			// 環境情報取得
			UCSRoleEnvironment objRoleEnvironment = new UCSRoleEnvironment();
			// 環境情報取得判定
			if (!objRoleEnvironment.IsAvailable) {
				// 環境情報取得判定エラー
				return false;
			}
			// 情報出力
			System.Console.WriteLine(INIInstanceConditionENV_Azure.ConsoleKeyword_DeploymentID + objRoleEnvironment.DeploymentID);
			System.Console.WriteLine(INIInstanceConditionENV_Azure.ConsoleKeyword_InstanceName + objRoleEnvironment.RoleInstanceID);
			System.Console.WriteLine(INIInstanceConditionENV_Azure.ConsoleKeyword_RoleName + objRoleEnvironment.RoleName);
			// 環境情報取得成功
			return true;
		}
	}

	/// <summary>
	/// Microsoft.WindowsAzure.ServiceRuntimeのアセンブリから指定した値を取得する。
	/// </summary>
	/// <remarks>
	/// RoleEnvironmentクラスが参照するREST APIがWindowsAzure 標準管理VMには存在しないので、専用クラスを作成し、別ドメインでロードする。
	/// </remarks>
	public class UCSRoleEnvironment {
		private Boolean m_IsAvailable;
		private String m_DeploymentID;
		private String m_RoleInstanceID;
		private String m_RoleName;

		/// <summary>環境情報取得判定を示す値</summary>
		public Boolean IsAvailable {
			get { return m_IsAvailable; }
		}
		/// <summary>デプロイメントIDを示す値</summary>
		public String DeploymentID {
			get { return m_DeploymentID; }
		}
		/// <summary>ロールインスタンスIDを示す値</summary>
		public String RoleInstanceID {
			get { return m_RoleInstanceID; }
		}
		/// <summary>ロール名を示す値</summary>
		public String RoleName {
			get { return m_RoleName; }
		}

		/// <summary>
		/// The static IsAvailable is read first. The other three fields are set only when it is
		/// true and otherwise stay null. CurrentRoleInstance is handled through dynamic, so Id and
		/// Role.Name are resolved at run time, and a missing member throws there.
		/// </summary>
		public UCSRoleEnvironment() {
			// 動的型付け（dynamic）を利用する。
			Type oRoleEnvironmentType = GetAssembly().GetType("Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironment");

			// 利用可能である（IsAvailable）場合、各情報を取得する。
			m_IsAvailable = (Boolean)oRoleEnvironmentType.GetProperty("IsAvailable").GetValue(null, null);
			if (m_IsAvailable) {
				m_DeploymentID = (String)oRoleEnvironmentType.GetProperty("DeploymentId").GetValue(null, null);
				dynamic oRoleInstance = oRoleEnvironmentType.GetProperty("CurrentRoleInstance").GetValue(null, null);
				m_RoleInstanceID = (String)oRoleInstance.Id;
				dynamic oRole = oRoleInstance.Role;
				m_RoleName = (String)oRole.Name;
			}
		}

		/// <summary>
		/// Microsoft.WindowsAzure.ServiceRuntime.dllのアセンブリを返す。
		/// </summary>
		/// <returns>Microsoft.WindowsAzure.ServiceRuntime.dllのアセンブリ</returns>
		private Assembly GetAssembly() {
			// Versions are tried in configured order and the first assembly that loads is used.
			// For example, with versions A and B, B is tried only when A is not found.
			foreach (String strVersion in INISystem.ServiceRuntimeDLLVersions) {
				Assembly oAssembly = doGetAssembly(strVersion);
				if (oAssembly != null) {
					return oAssembly;
				}
			}

			// The message lists every configured version joined by slashes, or "Nothing" when the
			// list is empty.
			throw new UserException("Microsoft.WindowsAzure.ServiceRuntime.dll Load Error! Check ServiceRunTimeDLLVersions Value! Check Version:" + doGetVersionString());
		}

		/// <summary>
		/// Microsoft.WindowsAzure.ServiceRuntime.dllのアセンブリを返す。
		/// </summary>
		/// <param name="inVersionString">バージョン指定</param>
		/// <returns>Microsoft.WindowsAzure.ServiceRuntime.dllのアセンブリ</returns>
		private Assembly doGetAssembly(String inVersionString) {
			Assembly oAssembly;
			try {
				oAssembly = Assembly.Load(String.Format("Microsoft.WindowsAzure.ServiceRuntime, Version={0}, Culture=neutral, PublicKeyToken=31bf3856ad364e35", inVersionString));
				return oAssembly;

			} catch (FileNotFoundException) {
				// A missing assembly for this version is not an error yet; null tells GetAssembly
				// to try the next version.
				return null;

			} catch (Exception) {
				// Any other load failure propagates at once and ends the search without trying
				// later versions.
				throw;
			}
		}

		/// <summary>
		/// Joins the configured versions with "/". For {"A","B","C"} it appends "A", then "/B" and
		/// "/C", giving "A/B/C"; a single entry gives just that entry.
		/// </summary>
		private string doGetVersionString() {
			StringBuilder sbValues = new StringBuilder();
			if (INISystem.ServiceRuntimeDLLVersions.Length == 0) {
				return "Nothing";
			}
			sbValues.Append(INISystem.ServiceRuntimeDLLVersions[0]);
			for (int ii = 1; ii < INISystem.ServiceRuntimeDLLVersions.Length; ii++) {
				sbValues.Append( "/" + INISystem.ServiceRuntimeDLLVersions[ii]);
			}
			return sbValues.ToString();
		}


	}
}
