/*
 * Holds the settings of the Azure start INI file. The base class loads the file into INIFile, and
 * doLoad then copies each key into a field, using the default given there when the value is
 * missing, so each Reload or successful Refresh replaces the loaded values. Callers read the
 * settings through properties, change the writable ones, and call Save, which puts those back into
 * INIFile before the base class stores the file. TextFiles entries are parsed by INIAzureTextFile
 * and deduplicated while loading, and the version properties tell older files from the current
 * format.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;

namespace lorrevia.com.UCS.Azure
{
	public class INIAzureStart : INIExportFileBase
	{
        #region データメンバー宣言
        #region IgnoreErrorデータメンバー宣言
        /// <summary>
        /// Each c_ constant is the INI key for the field declared beside it; doLoad and Save use
        /// the same constant, so changing one string changes the key on both the read and the write
        /// path.
        /// </summary>
        private const String c_IgnoreError	= "IgnoreError";
		private bool m_IgnoreError;
        #endregion
        #region SkipServerEnvironmentsデータメンバー宣言
		private const String c_SkipServerEnvironments		= "SkipServerEnvironments";
		private bool m_SkipServerEnvironments;
        #endregion
        #region SkipUCSModuleInstallデータメンバー宣言
		private const String c_SkipUCSModuleInstall		= "SkipUCSModuleInstall";
		private bool m_SkipUCSModuleInstall;
        #endregion
        #region SkipUCSEnvironmentsデータメンバー宣言
		private const String c_SkipUCSEnvironments		= "SkipUCSEnvironments";
		private bool m_SkipUCSEnvironments;
        #endregion
        #region SkipLBBModuleInstallデータメンバー宣言
		private const String c_SkipLBBModuleInstall		= "SkipLBBModuleInstall";
		private bool m_SkipLBBModuleInstall;
        #endregion
        #region SkipLBBEnvironmentsデータメンバー宣言
		private const String c_SkipLBBEnvironments		= "SkipLBBEnvironments";
		private bool m_SkipLBBEnvironments;
        #endregion
        #region SkipServiceStartデータメンバー宣言
        private const String c_SkipServiceStart 		= "SkipServiceStart";
		private bool m_SkipServiceStart;
        #endregion
        #region RootFolderPathデータメンバー宣言
		private const String c_RootFolderPath			= "RootFolderPath";
		private String m_RootFolderPath;
        #endregion
        #region ServiceRuntimeDLLVersionsデータメンバー宣言
		private const String c_ServiceRuntimeDLLVersions		= "ServiceRuntimeDLLVersions";
		private String[] m_ServiceRuntimeDLLVersions;
        #endregion
        #region InstallerNameデータメンバー宣言
		private const String c_InstallerName			= "InstallerName";
		private String m_InstallerName;
        #endregion
        #region InstallerArgumentデータメンバー宣言
		private const String c_InstallerArgument		= "InstallerArgument";
		private String m_InstallerArgument;
        #endregion
        #region UCSSetupFileNameデータメンバー宣言
		private const String c_UCSSetupFileName		= "UCSSetupFileName";
		private String m_UCSSetupFileName;
        #endregion
        #region UseMSIVersionCheckデータメンバー宣言
		private const String c_UseMSIVersionCheck		= "UseMSIVersionCheck";
		private Boolean m_UseMSIVersionCheck;
        #endregion
        #region LBBSetupFileNameデータメンバー宣言
		private const String c_LBBSetupFileName		= "LBBSetupFileName";
		private String m_LBBSetupFileName;
        #endregion
        #region UCSRootFolderPathデータメンバー宣言
		private const String c_UCSRootFolderPath		= "UCSRootFolderPath";
		private String m_UCSRootFolderPath;
        #endregion
        #region WebGateFQDNデータメンバー宣言
        /// <summary>
        /// WebGateFQDN and WebGatePort have keys but no m_ fields; their values live in the
        /// auto-properties of the same names.
        /// </summary>
        private const String c_WebGateFQDN				= "WebGateFQDN";
        #endregion
        #region WebGatePortデータメンバー宣言
        private const String c_WebGatePort				= "WebGatePort";
        #endregion
        #region UCSDownloadFileNameデータメンバー宣言
		private const String c_UCSDownloadFileName		= "UCSDownloadFileName";
		private String m_UCSDownloadFileName;
        #endregion
        #region NodeInformationCodeデータメンバー宣言
		private const String c_NodeInformationCode		= "NodeInformationCode";
		private String m_NodeInformationCode;
        #endregion
        #region NodeInstanceNamePatternデータメンバー宣言
		private const String c_NodeInstanceNamePattern		= "NodeInstanceNamePattern";
		private String m_NodeInstanceNamePattern;
        #endregion
        #region WatchEventRaisingsデータメンバー宣言
		private const String c_WatchEventRaisings		= "WatchEventRaisings";
		private String[] m_WatchEventRaisings;
        #endregion
        #region EventLogFiltersデータメンバー宣言
		private const String c_EventLogFilters		= "EventLogFilters";
		private String[] m_EventLogFilters;
        #endregion
        #region TextFilesデータメンバー宣言
		private const String c_TextFiles		= "TextFiles";
		/// <summary>
		/// Filled only by doLoad, from the TextFiles entries with duplicates removed; it has no
		/// setter, and Save does not write it.
		/// </summary>
		private INIAzureTextFile[] m_TextFiles;
        #endregion
        #region ServiceNamesデータメンバー宣言
		private const String c_ServiceNames		= "ServiceNames";
		private String[] m_ServiceNames;
        #endregion
        #region ProcessNamesデータメンバー宣言
		private const String c_ProcessNames		= "ProcessNames";
		private String[] m_ProcessNames;
        #endregion
        #region SQLServerWatchデータメンバー宣言
		private const String c_SQLServerWatch		= "SQLServerWatch";
		private String m_SQLServerWatch;
        #endregion
        #endregion

        #region ふらっと変更ファイルか
        /// <summary>
        /// True for files whose version number is below 10300. For example, FileVersion "010200"
        /// parses to 10200 and gives true, while the current "010300" parses to 10300 and gives
        /// false.
        /// </summary>
        public bool IsType1
        {
            get
            {
                if( this.FileVersionTypeNumver < 10300 ){
                    return true;
                }
                else{
                    return false;
                }
            }
        }
        #endregion

        #region ファイルバージョンの数値(コンパチブルを含む)
        /// <summary>
        /// Parses FileVersion as a decimal integer on every read, so leading zeros drop out
        /// ("010300" becomes 10300); an empty or non-numeric version makes int.Parse throw
        /// FormatException.
        /// </summary>
        public int FileVersionTypeNumver
        {
            get{
                return int.Parse(this.FileVersion);
            }
        }
        #endregion

        #region INIAzureStart基本情報
        #region ファイル名
        public  override String DefaultFileName
        {
			get{ return "UCSAzureStart.ini"; }
        }
        #endregion

        #region FileID
        protected override String FileIDValue
        {
            get{ return "UCSAZURESTART"; }
        }
        #endregion

        #region DefaultFileVersion
        /// <summary>
        /// This default (010200) is below the current version 010300, the value IsType1 compares
        /// against.
        /// </summary>
        protected override String DefaultFileVersion
        {
            get{ return "010200"; }
        }
        #endregion

        #region CurrentFileVersion
        protected override String CurrentFileVersion
        {
            get{ return "010300"; }
        }
        #endregion

        #region DefaultUCSVersion
        protected override String DefaultUCSVersion
        {
            get{ return "010200"; }
        }
        #endregion
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Leaves every setting at its type default (false, null or 0) until Reload or Refresh
        /// fills them.
        /// </summary>
        public INIAzureStart()
		{
		}
		//------------------------------------------------------------
		//	コンストラクター
		//------------------------------------------------------------
		public INIAzureStart( String inFilePath )
		{
			// The path is assigned before Reload, so the instance is already loaded from that file
			// when this constructor returns.
			FilePath = inFilePath;
            Reload();
        }
        #endregion

        #region Reload
        /// <summary>
        /// INIファイル再読込
        /// </summary>
        /// <remarks>ファイルのダウンロードを行う</remarks>
        public override void Reload()
        {
            // The base load must come first: doLoad only copies out of INIFile, so reversing the
            // two calls would copy the previous file's values.
            base.Reload();
            doLoad();
        }
        #endregion

        #region Refresh
        /// <summary>
        /// INIファイル再読込
        /// </summary>
        /// <remarks>ファイルのダウンロードを行わない</remarks>
        public override Boolean Refresh()
        {
            // doLoad runs only when the base reports a successful refresh; on false, the fields
            // keep the values from the last load.
            if (base.Refresh())
            {
                doLoad();
                return true;
            }

            return false;
        }
        #endregion

        #region Load
        /// <summary>
        /// The argument to each GetXSingleValue call is the fallback for that key. For example, a
        /// missing WebGatePort gives 443 and a missing RootFolderPath gives C:\AppBridge. List
        /// settings come from Params as string arrays.
        /// </summary>
        private void doLoad()
		{
			// IgnoreError and UseMSIVersionCheck fall back to true, while every Skip flag falls
			// back to false.
			m_IgnoreError							= INIFile[c_IgnoreError].GetBoolSingleValue(true);
            m_SkipServerEnvironments				= INIFile[c_SkipServerEnvironments].GetBoolSingleValue(false);
			m_SkipUCSModuleInstall					= INIFile[c_SkipUCSModuleInstall].GetBoolSingleValue(false);
			m_SkipUCSEnvironments					= INIFile[c_SkipUCSEnvironments].GetBoolSingleValue(false);
			m_SkipLBBModuleInstall					= INIFile[c_SkipLBBModuleInstall].GetBoolSingleValue(false);
			m_SkipLBBEnvironments					= INIFile[c_SkipLBBEnvironments].GetBoolSingleValue(false);
			m_SkipServiceStart						= INIFile[c_SkipServiceStart].GetBoolSingleValue(false);
			m_RootFolderPath						= INIFile[c_RootFolderPath].GetStringSingleValue( @"C:\AppBridge" );
			m_ServiceRuntimeDLLVersions				= INIFile[c_ServiceRuntimeDLLVersions].Params;
			m_InstallerName							= INIFile[c_InstallerName].GetStringSingleValue( "msiexec" );
			// The fallback argument template keeps %setupfilename% as literal text; nothing in
			// this class replaces it.
			m_InstallerArgument						= INIFile[c_InstallerArgument].GetStringSingleValue( "/i %setupfilename% /qn" );
			// The fallback UCS setup name comes from INIResource.SetupName, not from a literal.
			m_UCSSetupFileName						= INIFile[c_UCSSetupFileName].GetStringSingleValue( INIResource.SetupName );
			m_LBBSetupFileName						= INIFile[c_LBBSetupFileName].GetStringSingleValue( "SetupLBBNCSRV.msi" );
			m_UseMSIVersionCheck					= INIFile[c_UseMSIVersionCheck].GetBoolSingleValue( true );
			m_UCSRootFolderPath						= INIFile[c_UCSRootFolderPath].GetStringSingleValue( @"C:\AppBridgeMonitor" );
			WebGateFQDN                             = INIFile[c_WebGateFQDN].GetStringSingleValue(String.Empty);
			WebGatePort                             = INIFile[c_WebGatePort].GetIntSingleValue(443);
			m_UCSDownloadFileName					= INIFile[c_UCSDownloadFileName].GetStringSingleValue( "UCSDownload.ini" );
			m_NodeInformationCode					= INIFile[c_NodeInformationCode].GetStringSingleValue( "10000000" );
			m_NodeInstanceNamePattern				= INIFile[c_NodeInstanceNamePattern].GetStringSingleValue( "%ComputerName%[%UCSBootTime_UTC%]" );
			m_WatchEventRaisings					= INIFile[c_WatchEventRaisings].Params;
			m_EventLogFilters						= INIFile[c_EventLogFilters].Params;
            // Entries are parsed in file order; a malformed entry makes INIAzureTextFile throw
            // UserException. That ends doLoad with the fields above already updated, but
            // m_TextFiles and the fields after it keep their old values.
            List<INIAzureTextFile> lINIAzureTextFileList = new List<INIAzureTextFile>();
			foreach( String lCSVString in INIFile[c_TextFiles].Params )
			{
				AddAzureTextFile( lINIAzureTextFileList, lCSVString );
			}
			m_TextFiles								= lINIAzureTextFileList.ToArray();
			m_ServiceNames							= INIFile[c_ServiceNames].Params;
			m_ProcessNames							= INIFile[c_ProcessNames].Params;
			m_SQLServerWatch						= INIFile[c_SQLServerWatch].GetStringSingleValue( String.Empty );

		}
		//------------------------------------------------------------
		//	AzureInstallFileリストに追加
		//------------------------------------------------------------
		private void AddAzureTextFile( List<INIAzureTextFile> inINIAzureTextFileList, String inCSVString )
		{
			// Adds the entry unless one with the same rebuilt CSVString is already listed, so the
			// first occurrence wins and order is kept. Because the rebuilt string fills in
			// defaults, "C:\Logs" and "C:\Logs,RegularExpression" count as duplicates.
			INIAzureTextFile lQueue = new INIAzureTextFile( inCSVString );
			foreach( INIAzureTextFile lINIAzureTextFile in inINIAzureTextFileList )
			{
				//	同一のCSVは省く
				if( lINIAzureTextFile.CSVString == lQueue.CSVString )
				{
					return;
				}
			}
			inINIAzureTextFileList.Add( lQueue );
		}
		#endregion

		#region Save
		/// <summary>
		/// Writes back only the settings that have setters, under the same keys doLoad reads.
		/// NodeInformationCode, NodeInstanceNamePattern, the watch and filter lists, TextFiles,
		/// ServiceNames, ProcessNames and SQLServerWatch are not set here; base.Save then stores
		/// the file.
		/// </summary>
		public override void Save()
		{
			//	INIファイルに値を設定
			INIFile[c_IgnoreError].SetBoolSingleValue(m_IgnoreError);
            INIFile[c_SkipServerEnvironments].SetBoolSingleValue(m_SkipServerEnvironments);
			INIFile[c_SkipUCSModuleInstall].SetBoolSingleValue(m_SkipUCSModuleInstall);
			INIFile[c_SkipUCSEnvironments].SetBoolSingleValue(m_SkipUCSEnvironments);
			INIFile[c_SkipLBBModuleInstall].SetBoolSingleValue(m_SkipLBBModuleInstall);
			INIFile[c_SkipLBBEnvironments].SetBoolSingleValue(m_SkipLBBEnvironments);
			INIFile[c_SkipServiceStart].SetBoolSingleValue(m_SkipServiceStart);
			INIFile[c_RootFolderPath].SetStringSingleValue(m_RootFolderPath);
			INIFile[c_ServiceRuntimeDLLVersions].Params				= m_ServiceRuntimeDLLVersions;
			INIFile[c_InstallerName].SetStringSingleValue(m_InstallerName);
			INIFile[c_InstallerArgument].SetStringSingleValue(m_InstallerArgument);
			INIFile[c_UCSSetupFileName].SetStringSingleValue(m_UCSSetupFileName);
			INIFile[c_LBBSetupFileName].SetStringSingleValue(m_LBBSetupFileName);
			INIFile[c_UseMSIVersionCheck].SetBoolSingleValue(m_UseMSIVersionCheck);
			INIFile[c_UCSRootFolderPath].SetStringSingleValue(m_UCSRootFolderPath);
			INIFile[c_WebGateFQDN].SetStringSingleValue(WebGateFQDN);
			INIFile[c_WebGatePort].SetIntSingleValue(WebGatePort);
			INIFile[c_UCSDownloadFileName].SetStringSingleValue(m_UCSDownloadFileName);

			//	ファイルへの保存
            base.Save();
		}
        #endregion

        #region データ取り出しプロパティー
        /// <summary>
        /// IgnoreErrorの取り出し
        /// </summary>
        public Boolean IgnoreError
        {
            get { return m_IgnoreError; }
            set { m_IgnoreError = value; }
        }
        /// <summary>
        /// SkipServerEnvironmentsの取り出し
        /// </summary>
        public Boolean SkipServerEnvironments
        {
            get { return m_SkipServerEnvironments; }
            set { m_SkipServerEnvironments = value; }
        }
        /// <summary>
        /// SkipUCSModuleInstallの取り出し
        /// </summary>
        public Boolean SkipUCSModuleInstall
        {
            get { return m_SkipUCSModuleInstall; }
            set { m_SkipUCSModuleInstall = value; }
        }
        /// <summary>
        /// SkipUCSEnvironmentsの取り出し
        /// </summary>
        public Boolean SkipUCSEnvironments
        {
            get { return m_SkipUCSEnvironments; }
            set { m_SkipUCSEnvironments = value; }
        }
        /// <summary>
        /// SkipLBBModuleInstallの取り出し
        /// </summary>
        public Boolean SkipLBBModuleInstall
        {
            get { return m_SkipLBBModuleInstall; }
            set { m_SkipLBBModuleInstall = value; }
        }
        /// <summary>
        /// SkipLBBEnvironmentsの取り出し
        /// </summary>
        public Boolean SkipLBBEnvironments
        {
            get { return m_SkipLBBEnvironments; }
            set { m_SkipLBBEnvironments = value; }
        }
        /// <summary>
        /// SkipServiceStartの取り出し
        /// </summary>
        public Boolean SkipServiceStart
        {
            get { return m_SkipServiceStart; }
            set { m_SkipServiceStart = value; }
        }
        /// <summary>
        /// RootFolderPathの取り出し
        /// </summary>
        public String RootFolderPath
        {
            get { return m_RootFolderPath; }
            set { m_RootFolderPath = value; }
        }
        /// <summary>
        /// ServiceRuntimeDLLVersionsの取り出し
        /// </summary>
        public String[] ServiceRuntimeDLLVersions
        {
            get { return m_ServiceRuntimeDLLVersions; }
            set { m_ServiceRuntimeDLLVersions = value; }
        }
        /// <summary>
        /// InstallerNameの取り出し
        /// </summary>
        public String InstallerName
        {
            get { return m_InstallerName; }
            set { m_InstallerName = value; }
        }
        /// <summary>
        /// InstallerArgumentの取り出し
        /// </summary>
        public String InstallerArgument
        {
            get { return m_InstallerArgument; }
            set { m_InstallerArgument = value; }
        }
        /// <summary>
        /// UCSSetupFileNameの取り出し
        /// </summary>
        public String UCSSetupFileName
        {
            get { return m_UCSSetupFileName; }
            set { m_UCSSetupFileName = value; }
        }
        /// <summary>
        /// UseMSIVersionCheckの取り出し
        /// </summary>
        public Boolean UseMSIVersionCheck
        {
            get { return m_UseMSIVersionCheck; }
            set { m_UseMSIVersionCheck = value; }
        }
        /// <summary>
        /// LBBSetupFileNameの取り出し
        /// </summary>
        public String LBBSetupFileName
        {
            get { return m_LBBSetupFileName; }
            set { m_LBBSetupFileName = value; }
        }
        /// <summary>
        /// UCSRootFolderPathの取り出し
        /// </summary>
        public String UCSRootFolderPath
        {
            get { return m_UCSRootFolderPath; }
            set { m_UCSRootFolderPath = value; }
        }
        /// <summary>
        /// WebGateFQDNの取り出し
        /// </summary>
        public String WebGateFQDN{
        	// Has no m_ field; doLoad sets it and Save reads it just like the field-backed
        	// settings.
        	get;
        	set;
        }
        /// <summary>
        /// WebGatePortの取り出し
        /// </summary>
        public Int32 WebGatePort{
        	get;
        	set;
        }
        /// <summary>
        /// UCSDownloadFileNameの取り出し
        /// </summary>
        public String UCSDownloadFileName
        {
            get { return m_UCSDownloadFileName; }
            set { m_UCSDownloadFileName = value; }
        }
        /// <summary>
        /// NodeInformationCodeの取り出し
        /// </summary>
        public String NodeInformationCode
        {
            // Read-only and set only by doLoad, so it changes only when the file is loaded again.
            get { return m_NodeInformationCode; }
        }
        /// <summary>
        /// NodeInstanceNamePatternの取り出し
        /// </summary>
        public String NodeInstanceNamePattern
        {
            get { return m_NodeInstanceNamePattern; }
        }
        /// <summary>
        /// WatchEventRaisingsの取り出し
        /// </summary>
        public String[] WatchEventRaisings
        {
            get { return m_WatchEventRaisings; }
        }
        /// <summary>
        /// EventLogFiltersの取り出し
        /// </summary>
        public String[] EventLogFilters
        {
            get { return m_EventLogFilters; }
        }
        /// <summary>
        /// TextFilesの取り出し
        /// </summary>
        public INIAzureTextFile[] TextFiles
        {
            get { return m_TextFiles; }
        }
        /// <summary>
        /// ServiceNamesの取り出し
        /// </summary>
        public String[] ServiceNames
        {
            get { return m_ServiceNames; }
        }
        /// <summary>
        /// ProcessNamesの取り出し
        /// </summary>
        public String[] ProcessNames
        {
            get { return m_ProcessNames; }
        }
        /// <summary>
        /// SQLServerWatchの取り出し
        /// </summary>
        public String SQLServerWatch
        {
            get { return m_SQLServerWatch; }
        }
        #endregion
    }
}
