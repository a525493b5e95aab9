/*
 * Holds one set of sign-in credentials (user name, password and domain) that round-trips through a
 * single encrypted string. The constructor decodes that string through the EncodeString setter.
 * Reading EncodeString packs the three fields into a three-slot BSTRX, takes its Base64Extension
 * form and encrypts it with CryptoP2. Property setters raise Updated only when the new value
 * differs, so a caller can tell whether the encoded string needs saving again.
 */
using lorrevia.com.Bridge.Common;

using System.Text;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// LB4のアカウント情報クラス
    /// </summary>
    public class AccountInfo : DisposeBase
    {
        /// <summary>
        /// The constructor and the EncodeString setter write these three fields directly rather
        /// than through the property setters, so loading an account does not raise Updated.
        /// </summary>
        protected string m_UserName;
        protected string m_Password;
        protected string m_Domain;

        /// <summary>
        /// Set by any property setter that actually changes a value; nothing in this class clears
        /// it after construction.
        /// </summary>
        public bool Updated { get; set; }

        public string UserName
        {
            get
            {
                return m_UserName;
            }

            set
            {
                // Assigning an equal value, such as the same user name again, returns before
                // Updated is touched.
                if (m_UserName == value) return;
                m_UserName = value;
                Updated = true;
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }

            set
            {
                if (m_Password == value) return;
                m_Password = value;
                Updated = true;
            }
        }

        public string Domain
        {
            get
            {
                return m_Domain;
            }

            set
            {
                if (m_Domain == value) return;
                m_Domain = value;
                Updated = true;
            }
        }

        public string EditedAccount
        {
            get
            {
                if (string.IsNullOrEmpty(Domain))
                {
                    if (string.IsNullOrEmpty(UserName)) return string.Empty;
                    return UserName;
                }

                var aStringBuilder = new StringBuilder();
                aStringBuilder.Append(Domain);
                aStringBuilder.Append(@"\");
                aStringBuilder.Append(UserName);

                return aStringBuilder.ToString();
            }
        }

        /// <summary>
        /// ドメインが未設定の時、ComputerNameを設定する。
        /// </summary>
        private string m_EditedAccount4Log = null;
        public string EditedAccount4Log
        {
            get
            {
                if (m_EditedAccount4Log == null)
                {
                    var aStringBuilder = new StringBuilder();

                    if (string.IsNullOrEmpty(Domain)) aStringBuilder.Append(BRGEnvironments.ComputerName);
                    else aStringBuilder.Append(Domain);

                    aStringBuilder.Append(@"\");
                    aStringBuilder.Append(UserName);

                    m_EditedAccount4Log = aStringBuilder.ToString();
                }

                return m_EditedAccount4Log;
            }
        }

        public AccountInfo(string inEncodeString)
        {
            AddRelease(doRelease);

            // A null or empty argument yields three empty strings instead of attempting to decode.
            if (string.IsNullOrEmpty(inEncodeString))
            {
                m_UserName = string.Empty;
                m_Password = string.Empty;
                m_Domain = string.Empty;
            }
            else EncodeString = inEncodeString;

            // Reset last so a freshly built account starts out unchanged.
            Updated = false;
        }

        private void doRelease()
        {
        }

        private const string c_Password = "<ENCRYPTION_PASSWORD>";
        private const string c_IV = "<ENCRYPTION_IV>";

        /// <summary>
        /// Encode and Decode each build a CryptoP2 from the same two constants, so a string decodes
        /// here only if it was encoded with those same values.
        /// </summary>
        protected string Encode(string inString)
        {
            var aCryptoP2 = new CryptoP2(c_Password, c_IV, false);
            return aCryptoP2.Encode(inString);
        }

        protected string Decode(string inEncodeString)
        {
            var aCryptoP2 = new CryptoP2(c_Password, c_IV, false);
            return aCryptoP2.Decode(inEncodeString);
        }

        /// <summary>
        /// 複合化した情報をエンコード化した文字列
        /// </summary>
        public virtual string EncodeString
        {
            get
            {
                // The slot order is 0 user, 1 password, 2 domain. The setter below must read the
                // slots in the same order, or the fields come back swapped.
                var aBSTRX = new BSTRX(3);

                aBSTRX[0] = m_UserName;
                aBSTRX[1] = m_Password;
                aBSTRX[2] = m_Domain;

                return Encode(aBSTRX.Base64Extension);
            }

            protected set
            {
                // Reverses the getter: decrypt, parse the result as Base64Extension, then read the
                // slots back in order.
                var aBSTRX = new BSTRX(Decode(value), BSTRX.StringStyle.Base64Extension);

                m_UserName = aBSTRX[0];
                m_Password = aBSTRX[1];
                m_Domain = aBSTRX[2];
            }
        }
    }
}
