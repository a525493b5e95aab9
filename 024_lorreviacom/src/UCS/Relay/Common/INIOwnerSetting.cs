/*
 * Holds one owner's relay settings. They are loaded from "UCSRelaySRV_Setting_<OwnerCD>.ini" in
 * the relay owner folder, or from a template file for a new owner, and written back with per-field
 * updated flags so Save writes only the changed keys. The static GetINIOwnerSettings lists the
 * setting files matching the mask in the file-name order FileControl returns. It builds one object
 * per file and takes the owner code from the file name. The accept and not-relay return code
 * strings are parsed lazily into one sorted, duplicate-checked array that is cached until either
 * string changes. Each setting opens its owner's INIOwnerInstance on demand, and Remove deletes
 * both files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Relay.Common
{
    public class INIOwnerSetting
    {
        /// <summary>
        /// With no matching files the result is an empty array. A file whose middle part fails the
        /// owner code check throws from the FileInfo constructor, which ends the whole listing.
        /// </summary>
        static public INIOwnerSetting[] GetINIOwnerSettings()
        {
            var relay = INIRelaySRV.GetInstance();

            var list = new System.Collections.Generic.List<INIOwnerSetting>();
            foreach (var FI in FileControl.GetSortingFilesByFileName(relay.OwnerFolderPath, FileNameMask))
                list.Add(new INIOwnerSetting(FI));

            return list.ToArray();
        }
        /// <summary>
        /// Gives "UCSRelaySRV_Setting_*.ini", the pattern GetINIOwnerSettings passes to
        /// FileControl.
        /// </summary>
        static public string FileNameMask { get { return c_FileNamePrefix + "*" + c_FileNameExtension; } }

        private const string c_FileNamePrefix = "UCSRelaySRV_Setting_";
        private const string c_FileNameExtension = ".ini";
        private INIFile m_INIFile = null;
        public INIFile INIFile { get { return m_INIFile; } }
        
        private string m_OwnerCD = null;
        public string OwnerCD
        {
            get { return m_OwnerCD; }
            // Check_All's out argument writes m_OwnerCD directly, so the stored code is what
            // Check_All hands back, not the raw value. Any result other than OK throws
            // UserException.
            private set
            {
                // チェックとともに CD を　m_OwnerCD に格納
                if (Code_OwnerCD.Check_All(value, out m_OwnerCD) != Code_OwnerCD.CheckResultCode.OK)
                    throw new UserException("Invalid OwnerCD:" + value);
            }
        }

        private const string c_Enable = "Enable";
        private bool m_Enable = false;
        public bool Enable
        {
            get { return m_Enable; }
            set
            {
                // Same change-only flag rule as every other persisted setting: assigning the value
                // already held does not mark the key for Save.
                if (m_Enable != value)
                {
                    m_Enable = value;
                    m_UpdatedEnable = true;
                }
            }
        }
        private bool m_UpdatedEnable = false;


        public enum SelectTypeCode
        {
            ConfirmError = 100,
            UnconfirmError = 200,
            ExceptedError = 300,
            UnexceptedError = 400,
            AllError = 900,
            AllMessage = 9999,
        }
        private const string c_SelectType = "SelectType";
        private SelectTypeCode m_SelectType = default(SelectTypeCode);
        public SelectTypeCode SelectType
        {
            get { return m_SelectType; }
            set
            {
                if (m_SelectType != value)
                {
                    m_SelectType = value;
                    m_UpdatedSelectType = true;
                }
            }
        }
        private bool m_UpdatedSelectType = false;

        private const string c_Custom = "Custom";
        private bool m_Custom = false;
        public bool Custom
        {
            get { return m_Custom; }
            set
            {
                if (m_Custom != value)
                {
                    m_Custom = value;
                    m_UpdatedCustom = true;
                }
            }
        }
        private bool m_UpdatedCustom = false;

        public enum RelayTypeCode
        {
            /// <summary>
            /// 全Message
            /// </summary>
            AllMessage = 100,
            /// <summary>
            /// 最初のメッセージのみ、他は未通知
            /// </summary>
            FirstMessage = 200,
            /// <summary>
            /// 最初のみ通知、及びシーケンス遅れ時のバッチを作る（以前未通知分を通知する）
            /// </summary>
            Batch = 300,
        }
        private const string c_RelayType = "RelayType";
        private RelayTypeCode m_RelayType = default(RelayTypeCode);
        public RelayTypeCode RelayType
        {
            get { return m_RelayType; }
            set
            {
                if (m_RelayType != value)
                {
                    m_RelayType = value;
                    m_UpdatedRelayType = true;
                }
            }
        }
        private bool m_UpdatedRelayType = false;

        private const string c_CommandPath = "CommandPath";
        private string m_CommandPath = null;
        public string CommandPath
        {
            get { return m_CommandPath; }
            set
            {
                if (m_CommandPath != value)
                {
                    m_CommandPath = value;
                    m_UpdatedCommandPath = true;
                }
            }
        }
        private bool m_UpdatedCommandPath = false;

        private const string c_CommandArguments = "CommandArguments";
        private string m_CommandArguments = null;
        public string CommandArguments
        {
            get { return m_CommandArguments; }
            set
            {
                if (m_CommandArguments != value)
                {
                    m_CommandArguments = value;
                    m_UpdatedCommandArguments = true;
                }
            }
        }
        private bool m_UpdatedCommandArguments = false;

        private const string c_WorkingDirectoryPath = "WorkingDirectoryPath";
        private string m_WorkingDirectoryPath = null;
        public string WorkingDirectoryPath
        {
            get { return m_WorkingDirectoryPath; }
            set
            {
                if (m_WorkingDirectoryPath != value)
                {
                    m_WorkingDirectoryPath = value;
                    m_UpdatedWorkingDirectoryPath = true;
                }
            }
        }
        private bool m_UpdatedWorkingDirectoryPath = false;
        /// <summary>
        /// WorkingDirectory を設定していないなら、
        /// CommandPath に指定したモジュールの位置を返す。
        /// CommandPath すら設定してないなら	%CommonApplicationData%(C:\ProgramData)
        /// </summary>
        public string GetWorkingDirectoryPath()
        {
            // A configured directory that no longer exists is not an error: the method falls
            // through to the command's folder and then to the common data folder.
            if (WorkingDirectoryPath.Length > 0)
            {
                var di = new DirectoryInfo(WorkingDirectoryPath);
                if (di.Exists) return di.FullName;
            }

            if (CommandPath.Length > 0)
            {
                var fi = new FileInfo(CommandPath);
                // For an existing CommandPath "C:\Tools\run.bat" this returns "C:\Tools". A
                // relative path is resolved against the process's current directory by FileInfo.
                if (fi.Exists) return fi.Directory.FullName;
            }

            return System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        private const string c_AcceptReturnCodeString = "AcceptReturnCodeString";
        private string m_AcceptReturnCodeString = null;
        public string AcceptReturnCodeString
        {
            get { return m_AcceptReturnCodeString; }
            set
            {
                if (m_AcceptReturnCodeString != value)
                {
                    m_AcceptReturnCodeString = value;
                    // Dropping the cached array makes the next AcceptReturnCodes read parse both
                    // strings again with the new value.
                    m_AcceptReturnCodes = null;
                    m_UpdatedAcceptReturnCodeString = true;
                }
            }
        }
        private bool m_UpdatedAcceptReturnCodeString = false;

        private const string c_NotRelayReturnCodeString = "NotRelayReturnCodeString";
        private string m_NotRelayReturnCodeString = null;
        public string NotRelayReturnCodeString
        {
            get { return m_NotRelayReturnCodeString; }
            set
            {
                if (m_NotRelayReturnCodeString != value)
                {
                    m_NotRelayReturnCodeString = value;
                    // The not-relay string feeds the same cached array, so changing it must also
                    // drop the cache.
                    m_AcceptReturnCodes = null;
                    m_UpdatedNotRelayReturnCodeString = true;
                }
            }
        }
        private bool m_UpdatedNotRelayReturnCodeString = false;

        /// <summary>
        /// Only the accept list must have at least one entry; the not-relay list may be empty. Both
        /// are merged, sorted ascending by code and checked for duplicates. Example: accept "0,1"
        /// and not-relay "1" sort to 0, 1, 1, and the adjacent pair of 1s throws
        /// ReturnCodeException.
        /// </summary>
        static public INIOwnerSetting_ReturnCode[] GetReturnCodes(string inAcceptCSVString, string inNotRelayCSVString)
        {
            var list = new List<INIOwnerSetting_ReturnCode>();

            var Accepts = INIOwnerSetting_ReturnCode.GetReturnCodes(inAcceptCSVString, false);
            list.AddRange(Accepts);
            // This count is taken before the not-relay entries are added, so it tests the accept
            // string alone.
            if (list.Count == 0) throw new ReturnCodeException("AcceptReturnCodes No Values", false);

            var NotRelays = INIOwnerSetting_ReturnCode.GetReturnCodes(inNotRelayCSVString, true);
            list.AddRange(NotRelays);

            // Sorting places equal codes next to each other, so one pass over neighbouring pairs
            // finds any duplicate. A duplicate is caught whether the code repeats within one list
            // or appears in both.
            list.Sort(INIOwnerSetting_ReturnCode.Compare);

            // 同じ ReturnCode の混在チェック
            if (list.Count > 1)
            {
                // The exception takes its NotRelay flag from whichever entry of the equal pair
                // sorted first.
                for (int i = 0; i < list.Count - 1; i++)
                {
                    if (list[i].ReturnCode == list[i + 1].ReturnCode)
                        throw new ReturnCodeException("ReturnCode Duplicated:" + list[i].ReturnCode.ToString(), list[i].NotRelay);
                }
            }

            return list.ToArray();
        }

        private INIOwnerSetting_ReturnCode[] m_AcceptReturnCodes = null;
        /// <summary>
        /// Despite its name the array holds the not-relay entries too, each tagged by NotRelay. A
        /// parse error surfaces on the read that triggers parsing, and because the cache stays
        /// null, every later read throws again until a string is changed.
        /// </summary>
        public INIOwnerSetting_ReturnCode[] AcceptReturnCodes
        {
            get
            {
                if (m_AcceptReturnCodes == null)
                    m_AcceptReturnCodes = GetReturnCodes(AcceptReturnCodeString, NotRelayReturnCodeString);

                return m_AcceptReturnCodes;
            }
        }

        private const string c_CheckStandardErrorOutput = "CheckStandardErrorOutput";
        private bool m_CheckStandardErrorOutput = false;
        public bool CheckStandardErrorOutput
        {
            get { return m_CheckStandardErrorOutput; }
            set
            {
                if (m_CheckStandardErrorOutput != value)
                {
                    m_CheckStandardErrorOutput = value;
                    m_AcceptReturnCodes = null;
                    m_UpdatedCheckStandardErrorOutput = true;
                }
            }
        }
        private bool m_UpdatedCheckStandardErrorOutput = false;

        private const string c_UseCommandExclusive = "UseCommandExclusive";
        private bool m_UseCommandExclusive = false;
        public bool UseCommandExclusive
        {
            get { return m_UseCommandExclusive; }
            set
            {
                if (m_UseCommandExclusive != value)
                {
                    m_UseCommandExclusive = value;
                    m_UpdatedUseCommandExclusive = true;
                }
            }
        }
        private bool m_UpdatedUseCommandExclusive = false;

        private const string c_CommandExclusiveString = "CommandExclusiveString";
        private string m_CommandExclusiveString = null;
        public string CommandExclusiveString
        {
            get { return m_CommandExclusiveString; }
            set
            {
                if (m_CommandExclusiveString != value)
                {
                    m_CommandExclusiveString = value;
                    m_UpdatedCommandExclusiveString = true;
                }
            }
        }
        private bool m_UpdatedCommandExclusiveString = false;


        private INIOwnerInstance m_INIOwnerInstance = null;
        /// <summary>
        /// The instance file is opened on first access with this setting's OwnerCD and reused after
        /// that.
        /// </summary>
        public INIOwnerInstance INIOwnerInstance
        {
            get
            {
                if (m_INIOwnerInstance == null)
                    m_INIOwnerInstance = new INIOwnerInstance(OwnerCD);

                return m_INIOwnerInstance;
            }
        }

        /// <summary>
        /// Both encodings are only read from the file: they have no setters or flags, and Save does
        /// not write them.
        /// </summary>
        public Encoding RedirectEncoding_StandardOutput { get; private set; }
        public Encoding RedirectEncoding_StandardError { get; private set; }
        private const string c_RedirectEncoding_StandardOutput = "RedirectEncoding_StandardOutput";
        private const string c_RedirectEncoding_StandardError = "RedirectEncoding_StandardError";

        public enum RelayFileEncoding
        {
            UTF8 = 100,
            Default = 900,
        }
        private const string c_RelayFileEncode = "RelayFileEncode";
        private RelayFileEncoding m_RelayFileEncode = default(RelayFileEncoding);
        public RelayFileEncoding RelayFileEncode
        {
            get { return m_RelayFileEncode; }
            set
            {
                if (m_RelayFileEncode != value)
                {
                    m_RelayFileEncode = value;
                    m_UpdatedRelayFileEncode = true;
                }
            }
        }
        private bool m_UpdatedRelayFileEncode = false;



        /// <summary>
        /// The template "UCSRelaySRV_Setting_NewOwner.default" does not match FileNameMask, so
        /// GetINIOwnerSettings never lists it. OwnerCD stays null, and Save writes back to the
        /// template file itself.
        /// </summary>
        public INIOwnerSetting()
        {
            var INIFN = "UCSRelaySRV_Setting_NewOwner.default";
            var relay = INIRelaySRV.GetInstance();
            m_INIFile = new INIFile(relay.OwnerFolderPath, INIFN, false, false);
            doLoad();
        }
        public INIOwnerSetting(string inOwnerCD)
        {
            // The owner code is validated before any file is opened, so an invalid code throws
            // without touching the folder. The file name is then built from the stored, checked
            // code.
            OwnerCD = inOwnerCD;

            var INIFN = c_FileNamePrefix + OwnerCD + c_FileNameExtension;
            var relay = INIRelaySRV.GetInstance();
            m_INIFile = new INIFile(relay.OwnerFolderPath, INIFN, false, false);
            doLoad();
        }
        public INIOwnerSetting(FileInfo inFileInfo)
        {
            // The owner code is the name with prefix and extension removed.
            // "UCSRelaySRV_Setting_ABC.ini" is 27 characters long, the prefix 20 and ".ini" 4, so
            // Substring(20, 3) gives "ABC". The file is opened in its own directory rather than
            // the relay's owner folder.
            OwnerCD = inFileInfo.Name.Substring(c_FileNamePrefix.Length, inFileInfo.Name.Length - c_FileNamePrefix.Length - c_FileNameExtension.Length);
            m_INIFile = new INIFile(inFileInfo.Directory.FullName, inFileInfo.Name, false, false);
            doLoad();
        }


        private void doLoad()
        {
            // Defaults for missing keys: Enable true, SelectType UnexceptedError (400), Custom
            // false, RelayType FirstMessage (200), AcceptReturnCodeString "0", RelayFileEncode
            // UTF8, and empty strings or false for the rest.
            m_Enable = m_INIFile[c_Enable].GetBoolSingleValue(true);
            // Casting an int to an enum keeps values the enum does not name, so an unknown number
            // in the file survives the load unchanged.
            m_SelectType = (SelectTypeCode)m_INIFile[c_SelectType].GetIntSingleValue((int)SelectTypeCode.UnexceptedError);
            m_Custom = m_INIFile[c_Custom].GetBoolSingleValue(false);
            m_RelayType = (RelayTypeCode)m_INIFile[c_RelayType].GetIntSingleValue((int)RelayTypeCode.FirstMessage);
            m_CommandPath = m_INIFile[c_CommandPath].GetStringSingleValue(string.Empty);
            m_CommandArguments = m_INIFile[c_CommandArguments].GetStringSingleValue(string.Empty);
            m_WorkingDirectoryPath = m_INIFile[c_WorkingDirectoryPath].GetStringSingleValue(string.Empty);
            // With the "0" default, an owner with no setting parses to a single accept entry, code
            // 0.
            m_AcceptReturnCodeString = m_INIFile[c_AcceptReturnCodeString].GetStringSingleValue("0");
            m_NotRelayReturnCodeString = m_INIFile[c_NotRelayReturnCodeString].GetStringSingleValue(string.Empty);
            m_CheckStandardErrorOutput = m_INIFile[c_CheckStandardErrorOutput].GetBoolSingleValue(false);
            m_UseCommandExclusive = m_INIFile[c_UseCommandExclusive].GetBoolSingleValue(false);
            m_CommandExclusiveString = m_INIFile[c_CommandExclusiveString].GetStringSingleValue(string.Empty);
            // The value is a code page number, defaulting to Encoding.Default's.
            // Encoding.GetEncoding throws for a code page it does not support, which makes the
            // constructor fail.
            RedirectEncoding_StandardOutput = System.Text.Encoding.GetEncoding(m_INIFile[c_RedirectEncoding_StandardOutput].GetIntSingleValue(System.Text.Encoding.Default.CodePage));
            RedirectEncoding_StandardError = System.Text.Encoding.GetEncoding(m_INIFile[c_RedirectEncoding_StandardError].GetIntSingleValue(System.Text.Encoding.Default.CodePage));
            m_RelayFileEncode = (RelayFileEncoding)m_INIFile[c_RelayFileEncode].GetIntSingleValue((int)RelayFileEncoding.UTF8);
            // The flags are cleared after loading so the loaded values count as unchanged.
            doClearUpdate();
        }
        private void doClearUpdate()
        {
            m_UpdatedEnable = false;
            m_UpdatedSelectType = false;
            m_UpdatedCustom = false;
            m_UpdatedRelayType = false;
            m_UpdatedCommandPath = false;
            m_UpdatedCommandArguments = false;
            m_UpdatedWorkingDirectoryPath = false;
            m_UpdatedAcceptReturnCodeString = false;
            m_UpdatedNotRelayReturnCodeString = false;
            m_UpdatedCheckStandardErrorOutput = false;
            m_UpdatedUseCommandExclusive = false;
            m_UpdatedCommandExclusiveString = false;
            m_UpdatedRelayFileEncode = false;
        }


        /// <summary>
        /// Writes only the keys whose flags are set. OwnerCD and the two redirect encodings are
        /// never written here.
        /// </summary>
        public void Save()
        {
            if (m_UpdatedEnable) m_INIFile[c_Enable].SetBoolSingleValue(m_Enable);
            if (m_UpdatedSelectType) m_INIFile[c_SelectType].SetIntSingleValue((int)m_SelectType);
            if (m_UpdatedCustom) m_INIFile[c_Custom].SetBoolSingleValue(m_Custom);
            if (m_UpdatedRelayType) m_INIFile[c_RelayType].SetIntSingleValue((int)m_RelayType);
            if (m_UpdatedCommandPath) m_INIFile[c_CommandPath].SetStringSingleValue(m_CommandPath);
            if (m_UpdatedCommandArguments) m_INIFile[c_CommandArguments].SetStringSingleValue(m_CommandArguments);
            if (m_UpdatedWorkingDirectoryPath) m_INIFile[c_WorkingDirectoryPath].SetStringSingleValue(m_WorkingDirectoryPath);
            if (m_UpdatedAcceptReturnCodeString) m_INIFile[c_AcceptReturnCodeString].SetStringSingleValue(m_AcceptReturnCodeString);
            if (m_UpdatedNotRelayReturnCodeString) m_INIFile[c_NotRelayReturnCodeString].SetStringSingleValue(m_NotRelayReturnCodeString);
            if (m_UpdatedCheckStandardErrorOutput) m_INIFile[c_CheckStandardErrorOutput].SetBoolSingleValue(m_CheckStandardErrorOutput);
            if (m_UpdatedUseCommandExclusive) m_INIFile[c_UseCommandExclusive].SetBoolSingleValue(m_UseCommandExclusive);
            if (m_UpdatedCommandExclusiveString) m_INIFile[c_CommandExclusiveString].SetStringSingleValue(m_CommandExclusiveString);
            if (m_UpdatedRelayFileEncode) m_INIFile[c_RelayFileEncode].SetIntSingleValue((int)m_RelayFileEncode);

            // The flags are cleared only after the file save returns, so a failed save leaves them
            // set for the next attempt.
            m_INIFile.Save(UCSEnvironments.SystemCD);
            doClearUpdate();
        }

        public void Remove()
        {
            // Reading INIOwnerInstance here creates and loads the instance object if it was not
            // opened yet. The instance file is deleted before the setting file, and each only if
            // it exists; the in-memory values are left as they were.
            if (this.INIOwnerInstance.INIFile.INIAttribute.Exists) File.Delete(this.INIOwnerInstance.INIFile.INIFilePath);
            if (INIFile.INIAttribute.Exists) File.Delete(INIFile.INIFilePath);
        }
    }
}
