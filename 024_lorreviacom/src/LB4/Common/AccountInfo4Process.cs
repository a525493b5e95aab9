/*
 * Carries the account that starts a sub-task, adding to AccountInfo an ID, the calling task code,
 * and whether to load the user profile and the user environment. Logon creates a LogonUser from
 * these values and must run before LogonUser or LogonErrorMessage is read. The release hook
 * registered in each constructor disposes that LogonUser. EncodeString turns the object into a
 * seven-slot array in Base64Extension style passed through the base Encode, and the string
 * constructor rebuilds the object from it.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// サブタスク起動用ユーザー情報
    /// </summary>
    public class AccountInfo4Process : AccountInfo
    {
        private LogonUser m_LogonUser;
        private string m_ID;
        private bool m_LoadProfile;
        private bool m_LoadEnvironment;
        private string m_TaskCD;

        /// <summary>
        /// LogonUser
        /// </summary>
        public LogonUser LogonUser
        {
            get { return m_LogonUser; }
        }

        /// <summary>
        /// Logon
        /// </summary>
        public bool Logon()
        {
            // Each call builds a new LogonUser from the current properties, so changes to the
            // credentials or the load flags take effect on the next Logon.
            m_LogonUser = new LogonUser(UserName, Password, Domain, LoadProfile, LoadEnvironment);
            return m_LogonUser.Logon();
        }

        /// <summary>
        /// LogonErrorMessage
        /// </summary>
        public string LogonErrorMessage
        {
            // Valid only after Logon has run, because m_LogonUser is null until then.
            get { return m_LogonUser.Win32Exception.Message; }
        }

        /// <summary>
        /// ユーザープロファイルを読み込むか？
        /// </summary>
        public bool LoadProfile
        {
            get { return m_LoadProfile; }
            set
            {
                if (m_LoadProfile == value)
                    return;
                m_LoadProfile = value;
            }
        }

        /// <summary>
        /// ユーザー環境変数を読み込むか？
        /// </summary>
        public bool LoadEnvironment
        {
            get { return m_LoadEnvironment; }
            set
            {
                if (m_LoadEnvironment == value)
                    return;
                m_LoadEnvironment = value;
            }
        }

        /// <summary>
        /// 呼び出し元のTaskCD
        /// </summary>
        public string TaskCD
        {
            get { return m_TaskCD; }
            set
            {
                // The value is stored trimmed and upper-cased, so " task1 " becomes "TASK1". A
                // null value throws at Trim.
                string l_TaskCD = value.Trim().ToUpper();
                if (m_TaskCD == l_TaskCD)
                    return;
                m_TaskCD = l_TaskCD;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccountInfo4Process()
            : base(null)
        {
            // Registering doRelease ties disposal of the LogonUser to the base class's release.
            AddRelease(doRelease);
            // Every new object gets a fresh GUID as its ID. Profile and environment loading both
            // default to on.
            m_ID = GUID.GetGUID();
            m_TaskCD = string.Empty;
            m_LoadProfile = true;
            m_LoadEnvironment = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccountInfo4Process(string inEncodeString)
            : base(null)
        {
            AddRelease(doRelease);
            // This constructor leaves every field, including the ID, to be filled by the
            // EncodeString setter.
            EncodeString = inEncodeString;
        }

        /// <summary>
        /// リリース
        /// </summary>
        private void doRelease()
        {
            if (m_LogonUser != null)
                m_LogonUser.Dispose();
        }

        /// <summary>
        /// Properties
        /// </summary>
        public override string EncodeString
        {
            get
            {
                BSTRX l_Arr = new BSTRX(7);
                l_Arr[0] = m_ID;
                l_Arr[1] = TaskCD;
                l_Arr[2] = LoadProfile.ToString();
                l_Arr[3] = UserName;
                l_Arr[4] = Password;
                l_Arr[5] = Domain;
                l_Arr[6] = LoadEnvironment.ToString();
                // The slots are written in a fixed order that the setter reads back by index.
                return Encode(l_Arr.Base64Extension);
            }
            protected set
            {
                // Decode reverses the base Encode used in the getter, and the Base64Extension
                // style then splits the result back into slots.
                BSTRX l_Arr = new BSTRX(Decode(value), BSTRX.StringStyle.Base64Extension);
                m_ID = l_Arr[0];
                m_TaskCD = l_Arr[1];
                m_LoadProfile = bool.Parse(l_Arr[2]);
                // The base fields are assigned directly, bypassing any property setters.
                m_UserName = l_Arr[3];
                m_Password = l_Arr[4];
                m_Domain = l_Arr[5];
                // A string with only six slots is accepted and sets LoadEnvironment to false,
                // whereas the default constructor sets it to true.
                if (l_Arr.Items.Length < 7)
                {
                    m_LoadEnvironment = false;
                }
                else
                {
                    m_LoadEnvironment = bool.Parse(l_Arr[6]);
                }
            }
        }
    }
}
