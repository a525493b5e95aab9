/*
 * Reads the Windows product name, service pack, version and build from the registry CurrentVersion
 * key and formats them for display. The constructor sets every value once. If the key cannot be
 * opened, it falls back to Environment.OSVersion, which supplies no product name. GetVersionType
 * records which source set CurrentVersion, and Version_Build uses it to choose a separator.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace lorrevia.com.Bridge.Common
{
	public class WindowsOSVersion
	{
		#region Public プロパティ
		public GetVersionTypeCode GetVersionType { get; private set; }

		string m_ProductName = null;
		public string ProductName
		{
			get
			{
				// Returns a fixed placeholder when no name was read, which includes the
				// Environment.OSVersion fallback.
				if (string.IsNullOrEmpty(m_ProductName))
					return "Windows ???";

				return m_ProductName;
			}
		}

		public string CSDVersion { get; private set; }
		public string CSDVersion_Short
		{
			get
			{
				// The prefix match ignores case, so "Service Pack 1" becomes "SP1"; any other text
				// is returned unchanged.
				if (CSDVersion.ToLower().StartsWith("service pack "))
					return "SP" + CSDVersion.Substring("service pack ".Length);

				return CSDVersion;
			}
		}
		public string CurrentVersion { get; private set; }
		public string CurrentBuild { get; private set; }

		public string ProductName_CSDVersdion
		{
			get
			{
				if (this.CSDVersion.Length == 0)
					return this.ProductName;

				return this.ProductName + " " + this.CSDVersion;
			}
		}
		public string ProductName_CSDVersdion_Short
		{
			get
			{
				if (this.CSDVersion_Short.Length == 0)
					return this.ProductName;

				return this.ProductName + " " + this.CSDVersion_Short;
			}
		}
		public string Version_Build
		{
			get
			{
				if (CurrentVersion.Length == 0)
				{
					if (CurrentBuild.Length == 0)
						return string.Empty;

					return CurrentBuild;
				}

				if (CurrentBuild.Length == 0)
					return CurrentVersion;

				// Example: ReleaseID "1234" with build "5678.9" gives "1234-5678.9", while a
				// CurrentVersion value of "6.3" with the same build gives "6.3.5678.9".
				if (GetVersionType == WindowsOSVersion.GetVersionTypeCode.Reg_2016)
					return CurrentVersion + "-" + CurrentBuild;

				return CurrentVersion + "." + CurrentBuild;
			}
		}
		string m_StandardDisplayString = null;
		public string StandardDisplayString
		{
			get
			{
				// The string is built once and cached, because every value it uses is fixed by the
				// constructor.
				if (m_StandardDisplayString == null)
				{
					Dictionary<string, string> tmpDictionary = new Dictionary<string, string>();

					tmpDictionary.Add("%pss%", ProductName_CSDVersdion_Short);
					tmpDictionary.Add("%vb%", Version_Build);

					m_StandardDisplayString = ConvertMethod.StringReplace("%pss% (%vb%)", tmpDictionary, true);
				}

				return m_StandardDisplayString;
			}
		}
		#endregion

		#region Constructor
		public WindowsOSVersion()
		{
			RegistryKey tmpRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false);

			if (tmpRegKey == null)
			{
				GetVersionType = WindowsOSVersion.GetVersionTypeCode.doNet;
				doGetOldVersion();
				return;
			}

			m_ProductName = doGetReg(tmpRegKey, "ProductName");
			CSDVersion = doGetReg(tmpRegKey, "CSDVersion");
			// If ReleaseID is present, it becomes CurrentVersion and the type is Reg_2016.
			// Otherwise the CurrentVersion value is used and the type is Reg_2012R2.
			CurrentVersion = doGetReg(tmpRegKey, "ReleaseID");

			if (string.IsNullOrEmpty(CurrentVersion))
			{
				GetVersionType = WindowsOSVersion.GetVersionTypeCode.Reg_2012R2;
				CurrentVersion = doGetReg(tmpRegKey, "CurrentVersion");
			}
			else
				GetVersionType = WindowsOSVersion.GetVersionTypeCode.Reg_2016;

			CurrentBuild = doGetReg(tmpRegKey, "CurrentBuild");

			// When UBR is present, it is appended to the build number after a dot.
			int? tmpBuildRevision = doGetRegInt(tmpRegKey, "UBR");

			if (tmpBuildRevision.HasValue)
				CurrentBuild = CurrentBuild + "." + tmpBuildRevision.Value.ToString();

			tmpRegKey.Close();
		}
		#endregion
		#region Private メソッド
		private void doGetOldVersion()
		{
			OperatingSystem tmpOS = System.Environment.OSVersion;

			m_ProductName = null;
			CSDVersion = tmpOS.ServicePack;
			CurrentVersion = tmpOS.Version.Major.ToString() + "." + tmpOS.Version.Minor.ToString();
			CurrentBuild = tmpOS.Version.Build.ToString();
		}
		/// <summary>
		/// A missing value comes back as an empty string rather than null, which the Length checks
		/// in the properties rely on.
		/// </summary>
		static string doGetReg(RegistryKey inRegKey, string inKey)
		{
			object tmpRegValue = inRegKey.GetValue(inKey);

			if (tmpRegValue == null)
				return string.Empty;

			string tmpString = (string)tmpRegValue;

			if (string.IsNullOrEmpty(tmpString))
				return string.Empty;

			return tmpString;
		}
		static int? doGetRegInt(RegistryKey inRegKey, string inKey)
		{
			object tmpRegValue = inRegKey.GetValue(inKey);

			if (tmpRegValue == null)
				return null;

			return (int)tmpRegValue;
		}
		#endregion

		public enum GetVersionTypeCode
		{
			doNet = 100,
			Reg_2012R2 = 200,
			Reg_2016 = 300
		}
	}
}
