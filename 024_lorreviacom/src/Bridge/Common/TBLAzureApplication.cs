/*
 * Wraps one B02T row and packs four extra settings into the base class's Information string.
 * GetValue joins ApplicationID, DirectoryID, CredentialPassword and an encoded ClientSecret into a
 * four-slot BSTRX rendered as Base64Extension, and SetValue splits that string back into the
 * properties. The base class calls these hooks while it builds SQL and loads rows, which keeps the
 * properties and the stored column in step. The static finders run a select through
 * DBTableSQLBase.GetTBL with Creator as the row factory and cast the results. The locking finders
 * require an open transaction.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public class TBLAzureApplication : TBLAzureApplication_Base
    {
        public TBLAzureApplication() : base() { }       

        public TBLAzureApplication(DBReaderBase inReader) : base(inReader) { }

        public TBLAzureApplication(string inEncodedObject) : base(inEncodedObject) { }

        /// <summary>
        /// Resets the four packed settings. ClearRecord in the base calls this, and so does
        /// SetValue when Information is empty.
        /// </summary>
        protected override void ClearValue()
        {
            ApplicationID = string.Empty;
            DirectoryID=string.Empty;
            CredentialPassword=string.Empty;
            ClientSecret = string.Empty;
        }
        protected override void GetValue()
        {
            // The slot order 0 to 3 must match the indexes that SetValue reads.
            BSTRX lxValue = new BSTRX(4);
            lxValue[0] = ApplicationID;
            lxValue[1] = DirectoryID;
            lxValue[2] = CredentialPassword;
            // Only the secret is encoded. Its key comes from ClientSecretEncoder, so the
            // AzureApplicationID and CredentialPassword values at this moment decide the key used.
            lxValue[3] = ClientSecretEncoder.Encode(ClientSecret);
            Information = lxValue.Base64Extension;
        }
        protected override void SetValue()
        {
            // An empty Information, as on a fresh record, skips parsing and leaves all four
            // settings empty.
            if (Information.Length == 0)
            {
                ClearValue();
                return;
            }
            BSTRX lxValue = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);
            ApplicationID = lxValue[0];
            DirectoryID = lxValue[1];
            // CredentialPassword must be assigned on the line before this one, because the key
            // built by ClientSecretEncoder includes it. Swapping the two lines would decode with
            // the previous password.
            CredentialPassword = lxValue[2];
            ClientSecret = ClientSecretEncoder.Decode(lxValue[3]);
        }

        public string ApplicationID { get; set; }

        public string DirectoryID { get; set; }

        public string CredentialPassword { get; set; }

        public string ClientSecret { get; set; }

        /// <summary>
        /// Builds a new CryptoP2 on each access, keyed by the record ID, the current
        /// CredentialPassword and a fixed literal. If either value changes between encoding and
        /// decoding, a different key reaches CryptoP2.
        /// </summary>
        private CryptoP2 ClientSecretEncoder { get { return new CryptoP2(AzureApplicationID + CredentialPassword + "<CLIENT_SECRET_SALT>"); } }

        public static TBLAzureApplication[] GetTBLAzureApplications(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLAzureApplications(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));
        }
        public static TBLAzureApplication[] GetTBLAzureApplications(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAzureApplications(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }
        public static TBLAzureApplication GetTBLAzureApplication(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Fills c_UniqueSelect with table B02T, key column B02000 and the key quoted by
            // SetDBString. The result is null unless exactly one row returns.
            return doGetTBLAzureApplication(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "B02T", "B02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLAzureApplication GetTBLAzureApplication(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAzureApplication(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "B02T", "B02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }
        public static TBLAzureApplication GetTBLAzureApplicationWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking select is allowed only inside a transaction. Otherwise a UserException
            // is thrown before any query runs.
            if (!inConnection.InTransaction) throw new UserException("Transaction Error");
            return doGetTBLAzureApplication(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "B02T", "B02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }
        public static TBLAzureApplication GetTBLAzureApplicationWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction) throw new UserException("Transaction Error");
            return doGetTBLAzureApplication(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "B02T", "B02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        public static TBLAzureApplication[] GetTBLAzureApplicationsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            return doGetTBLAzureApplications(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }
        public static TBLAzureApplication[] GetTBLAzureApplicationsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLAzureApplications(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }
        private static TBLAzureApplication[] doGetTBLAzureApplications(DBTableBase[] inTableBases)
        {
            List<TBLAzureApplication> lxTBLAzureApplications =new List<TBLAzureApplication>();
            // Keeps the row order that GetTBL returns. No rows give an empty array, not null.
            foreach (var inTableBase in inTableBases) lxTBLAzureApplications.Add((TBLAzureApplication) inTableBase);
            return lxTBLAzureApplications.ToArray();
        }
        private static TBLAzureApplication doGetTBLAzureApplication(DBTableBase[] inTableBases)
        {
            // Zero rows, or more than one, yield null, so callers must check for null.
            return inTableBases.Length == 1 ? (TBLAzureApplication)inTableBases[0] : null;
        }
        private static TBLAzureApplication Creator(DBReaderBase inReader)
        {
            // Row factory handed to GetTBL. The reader constructor loads the columns and then runs
            // SetValue to unpack Information.
            return new TBLAzureApplication(inReader);
        }
    }
}
