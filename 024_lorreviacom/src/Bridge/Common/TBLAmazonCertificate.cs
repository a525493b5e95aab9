/*
 * Extends the B01T row class with three values packed into its Information column: a certificate
 * name, a credential password and a secret access key, the key stored encoded with CryptoP2.
 * GetValue packs them before the base class builds SQL or an encoded object, and SetValue unpacks
 * them after a row or encoded object is loaded, so these properties stay in step with Information.
 * The static Get methods run a select through the inherited GetTBL, using Creator as the row
 * factory, and cast the rows it returns. Single-row lookups filter on B01000 and return null
 * unless exactly one row comes back.
 */
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public class TBLAmazonCertificate : TBLAmazonCertificate_Base
    {
        public TBLAmazonCertificate()
        {
        }
        public TBLAmazonCertificate(DBReaderBase inReader)
            : base(inReader)
        {
        }
        public TBLAmazonCertificate(string inEncodedObject)
            : base(inEncodedObject)
        {
        }
        /// <summary>
        /// Called from the base ClearRecord, so a cleared or new object has all three packed values
        /// empty.
        /// </summary>
        protected override void ClearValue()
        {
            // 証明書ニックネーム
            this.AmazonCertificateName = string.Empty;
            // クレデンシャルパスワード
            this.CredentialPassword = string.Empty;
            // シークレットアクセスキー
            this.SecretAccessKey = string.Empty;
        }
        /// <summary>
        /// Packs three items in a fixed order: name, password, encoded key. SetValue reads them
        /// back by the same indices.
        /// </summary>
        protected override void GetValue()
        {
            BSTRX l_BSTRX = new BSTRX(3);
            // 証明書ニックネーム
            l_BSTRX[0] = this.AmazonCertificateName;
            // クレデンシャルパスワード
            l_BSTRX[1] = this.CredentialPassword;
            // シークレットアクセスキー
            l_BSTRX[2] = this.SecretAccessKeyEncoder.Encode(this.SecretAccessKey);
            this.Information = l_BSTRX.Base64Extension;
        }
        protected override void SetValue()
        {
            // An empty Information, as left by ClearRecord, resets all three values instead of
            // being parsed.
            if (this.Information.Length == 0)
            {
                ClearValue();
                return;
            }
            BSTRX l_BSTRX = new BSTRX(this.Information, BSTRX.StringStyle.Base64Extension);
            // 証明書ニックネーム
            this.AmazonCertificateName = l_BSTRX[0];
            // When only the name item is present, the password and key are set to empty further
            // down.
            if (l_BSTRX.Items.Length > 1)
            {
                // クレデンシャルパスワード
                this.CredentialPassword = l_BSTRX[1];
                // シークレットアクセスキー
                this.SecretAccessKey = this.SecretAccessKeyEncoder.Decode(l_BSTRX[2]);
                return;
            }
            // クレデンシャルパスワード
            this.CredentialPassword = string.Empty;
            // シークレットアクセスキー
            this.SecretAccessKey = string.Empty;
        }

        public string AmazonCertificateName
        {
            get;
            set;
        }
        public string CredentialPassword
        {
            get;
            set;
        }
        public string SecretAccessKey
        {
            get;
            set;
        }
        /// <summary>
        /// A new CryptoP2 is built on every use from the certificate ID, the credential password
        /// and a fixed suffix, so encoding and decoding only agree while both values are the same.
        /// </summary>
        private CryptoP2 SecretAccessKeyEncoder
        {
            get
            {
                return new CryptoP2(this.AmazonCertificateID + this.CredentialPassword + "SECRET_ACCESS_KEY_SALT_PLACEHOLDER");
            }
        }
        public static TBLAmazonCertificate[] GetTBLAmazonCertificates(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLAmazonCertificates(GetTBL(inSelect, inConnection, Creator));
        }
        public static TBLAmazonCertificate[] GetTBLAmazonCertificates(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAmazonCertificates(GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }
        public static TBLAmazonCertificate GetTBLAmazonCertificate(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Fills the inherited c_UniqueSelect template with the table B01T, the key column
            // B01000 and the key quoted by SetDBString.
            return doGetTBLAmazonCertificate(GetTBL(string.Format(c_UniqueSelect, "B01T", "B01000", SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLAmazonCertificate GetTBLAmazonCertificate(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAmazonCertificate(GetTBL(string.Format(c_UniqueSelect, "B01T", "B01000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }
        public static TBLAmazonCertificate GetTBLAmazonCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // A locking read is refused outside a transaction with a UserException, before any SQL
            // is sent.
            if (!inConnection.InTransaction) throw new UserException("Transaction Error");
            return doGetTBLAmazonCertificate(GetTBL(string.Format(c_UniqueSelectLock, "B01T", "B01000", SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLAmazonCertificate GetTBLAmazonCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction) throw new UserException("Transaction Error");
            return doGetTBLAmazonCertificate(GetTBL(string.Format(c_UniqueSelectLock, "B01T", "B01000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }
        /// <summary>
        /// inRowNumber and inOffset are handed unchanged to the paged GetTBL overload.
        /// </summary>
        public static TBLAmazonCertificate[] GetTBLAmazonCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            return doGetTBLAmazonCertificates(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }
        public static TBLAmazonCertificate[] GetTBLAmazonCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAmazonCertificates(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }
        private static TBLAmazonCertificate[] doGetTBLAmazonCertificates(DBTableBase[] inTableBases)
        {
            List<TBLAmazonCertificate> l_List = new List<TBLAmazonCertificate>();
            // Each row is cast to TBLAmazonCertificate, which holds for rows built by Creator. An
            // empty result gives an empty array.
            foreach (TBLAmazonCertificate l_TBL in inTableBases) l_List.Add(l_TBL);
            return l_List.ToArray();
        }
        private static TBLAmazonCertificate doGetTBLAmazonCertificate(DBTableBase[] inTableBases)
        {
            // Zero rows or several rows with the same key both give null, so callers cannot tell a
            // missing row from a duplicate.
            if (inTableBases.Length == 1) return (TBLAmazonCertificate)inTableBases[0];
            return null;
        }
        /// <summary>
        /// The row factory handed to GetTBL, so every row read becomes this subclass and runs its
        /// SetValue.
        /// </summary>
        private static TBLAmazonCertificate Creator(DBReaderBase inReader)
        {
            return new TBLAmazonCertificate(inReader);
        }
    }
}
