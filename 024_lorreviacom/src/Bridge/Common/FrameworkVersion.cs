/*
 * Reports which .NET Framework versions are installed by reading keys under HKEY_LOCAL_MACHINE.
 * Versions 1.1 through 3.5 go through doFramework, which turns the Install and SP values into an
 * InstallStatus, and each *_Installed property maps that status to a bool. The 4.x properties go
 * through doFramework4x, which maps the Version and Release values to Framework4xVersionType, and
 * keep the first result in static fields for the rest of the process, while the other properties
 * read the registry on every access. GetFramework4xVersionString turns the cached 4.x result into
 * display text.
 */
using System;
using Microsoft.Win32;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Dot Netのバージョンを判断する
	/// </summary>
	public class FrameworkVersion
	{
		/// <summary>
		/// The numeric values of SP0 to SP2 equal the service pack level; NotInstall sits apart at
		/// 999.
		/// </summary>
		public enum InstallStatus
		{
			SP0 = 0,
			SP1 = 1,
			SP2 = 2,
			NotInstall = 999
		}

		/// <summary>
		/// Dot Net Framework 4.x.x (past)
		/// </summary>
		public enum Framework4xVersionType
		{
			NoInstall	=	0,		//	Dot netが入っていない
			Unknown		=	1,		//	不明なバージョンが入っている
			F400		=	400,	//	4.0.x
			F450		=	450,	//	4.5.x
			F451		=	451,	//	4.5.1
			F452		=	452,	//	4.5.2
			F460		=	460,	//	4.6.x
			F461		=	461,	//	4.6.1
			F462		=	462,	//	4.6.2
			F470		=	470,	//	4.7.x
			F471		=	471,	//	4.7.1
			F472		=	472,	//	4.7.2
			F480		=	480,	//	4.8
			F480Later	=	9999	//	4.8以降
		}

		/// <summary>
		/// Null until the first read of Framework4xVersion; after that the stored result is
		/// returned, so a framework installed while the process runs is not seen until it restarts.
		/// </summary>
		private static Framework4xVersionType? s_Framework4xVersion = null;
		private static Framework4xVersionType? s_Framework4xVersion_LanguagePack_Japanese = null;

		private static InstallStatus doFramework(string inPath)
		{
			// OpenSubKey returns null for a missing key and GetValue with a default of "" gives ""
			// for a missing value, so an absent key or value reads as NotInstall instead of
			// throwing.
			using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(inPath))
			{
				if (rk == null) return InstallStatus.NotInstall;
				// Only an Install value whose text is "1" counts; an SP value other than "1" or
				// "2", a missing one included, is reported as SP0.
				if (rk.GetValue("Install" , "").ToString() != "1") return InstallStatus.NotInstall;
				string s = rk.GetValue("SP" , "").ToString();
				if (s == "1") return InstallStatus.SP1;
				if (s == "2") return InstallStatus.SP2;
				return InstallStatus.SP0;
			}
		}

		/// <summary>
		/// Dot Net Framework 1.1
		/// </summary>
		public static InstallStatus Framework11 => doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v1.1.4322");

		/// <summary>
		/// Dot Net Framework 1.1 Language Pack
		/// </summary>
		public static InstallStatus Framework11_LanguagePack_Japanese => doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v1.1.4322\1041");

		/// <summary>
		/// Each access reads the registry again through Framework11.
		/// </summary>
		public static bool Framework11_Installed { get { if (Framework11 == InstallStatus.NotInstall) return false; return true;}}

		/// <summary>
		/// Dot Net Framework 2.0
		/// </summary>
		public static InstallStatus Framework20 => doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727");

		/// <summary>
		/// Dot Net Framework 2.0 Language Pack
		/// </summary>
		public static InstallStatus Framework20_LanguagePack_Japanese => doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727\1041");
		
		public static bool Framework20_Installed { get { if (Framework20 == InstallStatus.NotInstall) return false; return true;}}

		/// <summary>
		/// Dot Net Framework 3.0
		/// </summary>
		public static InstallStatus Framework30 => doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0");

		/// <summary>
		/// Dot Net Framework 3.0 Language Pack
		/// </summary>
		public static InstallStatus Framework30_LanguagePack_Japanese
		{
			get
			{
				// The language pack is looked for under the 1041 subkey first and, if not found
				// there, under setup\1041, whose result is returned as is.
				InstallStatus s = doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\1041");
				if (s != InstallStatus.NotInstall) return s;
				s = doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\setup\1041");
				return s;
			}
		}

		public static bool Framework30_Installed { get { if (Framework30 == InstallStatus.NotInstall) return false; return true;}}

		/// <summary>
		/// Dot Net Framework 3.5
		/// </summary>
		public static InstallStatus Framework35 => doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");

		/// <summary>
		/// Dot Net Framework 3.5 Language Pack
		/// </summary>
		public static InstallStatus Framework35_LanguagePack_Japanese => doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5\1041");
		
		public static bool Framework35_Installed { get { if (Framework35 == InstallStatus.NotInstall) return false; return true;}}

		/// <summary>
		/// Dot Net Framework 4.0 Client Profile
		/// </summary>
		public static InstallStatus Framework40_ClientProfile
		{
			get
			{
				using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client"))
				{
					if (rk == null) return InstallStatus.NotInstall;
					if (rk.GetValue("Install" , "").ToString() != "1") return InstallStatus.NotInstall;
					string version = rk.GetValue("Version" , "").ToString();
					// The client profile counts only when its Version starts with "4.0."; any
					// other version under the Client key reports NotInstall.
					if (!version.StartsWith("4.0.")) return InstallStatus.NotInstall;
					return InstallStatus.SP0;
				}
			}
		}

		/// <summary>
		/// Dot Net Framework 4.0 Client Profile Language Pack
		/// </summary>
		public static InstallStatus Framework40_ClientProfile_LanguagePack_Japanese
		{
			get
			{
				using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client\1041"))
				{
					if (rk == null) return InstallStatus.NotInstall;
					if (rk.GetValue("Install" , "").ToString() != "1") return InstallStatus.NotInstall;
					string version = rk.GetValue("Version" , "").ToString();
					if (!version.StartsWith("4.0.")) return InstallStatus.NotInstall;
					return InstallStatus.SP0;
				}
			}
		}

		public static bool Framework40_ClientProfile_Installed
		{
			get
			{
				if (Framework40_ClientProfile == InstallStatus.NotInstall) return false;
				return true;
			}
		}

		/// <summary>
		/// Dot Net Framework 4.x
		/// </summary>
		public static Framework4xVersionType Framework4xVersion
		{
			get
			{
				// HasValue is false only before the first call, so doFramework4x runs once and its
				// result is stored; NoInstall and Unknown are cached the same way.
				if (!s_Framework4xVersion.HasValue) s_Framework4xVersion = doFramework4x(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
				return s_Framework4xVersion.Value;
			}
		}

		/// <summary>
		/// Dot Net Framework 4.x Language Pack
		/// </summary>
		public static Framework4xVersionType Framework4xVersion_LanguagePack_Japanese
		{
			get
			{
				if (!s_Framework4xVersion_LanguagePack_Japanese.HasValue) s_Framework4xVersion_LanguagePack_Japanese = doFramework4x(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\1041");
				return s_Framework4xVersion_LanguagePack_Japanese.Value;
			}
		}

		private static Framework4xVersionType doFramework4x(string inPath)
		{
			using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(inPath))
			{
				if (rk == null) return Framework4xVersionType.NoInstall;
				if (rk.GetValue("Install" , "").ToString() != "1") return Framework4xVersionType.NoInstall;
				string version = rk.GetValue("Version" , "").ToString();
				// A Version starting with "4.0." returns F400 without reading Release; otherwise
				// Release must be a non-empty integer or the result is Unknown.
				if (version.StartsWith("4.0.")) return Framework4xVersionType.F400;
				string release = rk.GetValue("Release" , "").ToString();
				if (String.IsNullOrEmpty(release)) return Framework4xVersionType.Unknown;
				if (!Int32.TryParse(release , out int releaseCD)) return Framework4xVersionType.Unknown;
				// Thresholds are tested from highest to lowest and the first that holds wins: a
				// Release of 461808 gives F472, 461807 falls to F471, anything above 528049 is
				// F480Later, and anything below 378389 is Unknown.
				if (releaseCD >	528049) return Framework4xVersionType.F480Later;
				if (releaseCD >=528040) return Framework4xVersionType.F480;		//	https://docs.microsoft.com/ja-jp/dotnet/framework/migration-guide/how-to-determine-which-versions-are-installed
				if (releaseCD >=461808) return Framework4xVersionType.F472;
				if (releaseCD >=461308) return Framework4xVersionType.F471;
				if (releaseCD >=460798) return Framework4xVersionType.F470;
				if (releaseCD >=394802) return Framework4xVersionType.F462;
				if (releaseCD >=394254) return Framework4xVersionType.F461;
				if (releaseCD >=393295) return Framework4xVersionType.F460;
				if (releaseCD >=379893) return Framework4xVersionType.F452;
				if (releaseCD >=378675) return Framework4xVersionType.F451;
				if (releaseCD >=378389) return Framework4xVersionType.F450;
				return Framework4xVersionType.Unknown;
			}
		}

		/// <summary>
		/// Dot Net Frameworkの4x系バージョン文字列を返す
		/// </summary>
		/// <returns></returns>
		public static string GetFramework4xVersionString()
		{
			// Each comparison reads the cached Framework4xVersion, so the registry is read at most
			// once here; every enum value except Unknown has its own text, and Unknown falls
			// through to the last return.
			if (Framework4xVersion == Framework4xVersionType.F480Later) return "4.8 or later";
			if (Framework4xVersion == Framework4xVersionType.F480) return "4.8";
			if (Framework4xVersion == Framework4xVersionType.F472) return "4.7.2";
			if (Framework4xVersion == Framework4xVersionType.F471) return "4.7.1";
			if (Framework4xVersion == Framework4xVersionType.F470) return "4.7";
			if (Framework4xVersion == Framework4xVersionType.F462) return "4.6.2";
			if (Framework4xVersion == Framework4xVersionType.F461) return "4.6.1";
			if (Framework4xVersion == Framework4xVersionType.F460) return "4.6";
			if (Framework4xVersion == Framework4xVersionType.F452) return "4.5.2";
			if (Framework4xVersion == Framework4xVersionType.F451) return "4.5.1";
			if (Framework4xVersion == Framework4xVersionType.F450) return "4.5";
			if (Framework4xVersion == Framework4xVersionType.F400) return "4.0";
			if (Framework4xVersion == Framework4xVersionType.NoInstall) return "NoInstall";
			return "Unknown";
		}
	}
}
