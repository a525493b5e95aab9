/*
 * Models one Azure certificate row and keeps its settings in a single encrypted Information value
 * on the base record. GetValue packs the seven private fields into a BSTRX, encodes it with
 * CryptoP2 keyed by AzureCertificateID and stores it in Information; SetValue reverses this and
 * fills in defaults for older, shorter values. The certificate bytes are encrypted separately,
 * with a per-record random password joined to a caller password. Static helpers run SELECTs
 * through DBTableSQL.GetTBL with Creator and turn the rows into typed arrays or a single record.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;


namespace lorrevia.com.Bridge.Common
{

	public class TBLAzureCertificate : TBLAzureCertificate_Base
	{

		#region "Properties"

		/// <summary>
		/// Has no public property: it reaches storage only as item 0 of the encoded Information,
		/// and it is half of the key for the certificate data.
		/// </summary>
		private string m_AzureCertificatePassword;
		private string m_AzureCertificateName;
		private string m_AzureThumbprint;
		private UTCDateTime m_AzureExpirationTime;
		private string m_AzureAccessFQDN;
		private int m_AzureAccessPort;
		private string m_AzureAccessMSVersion;

		public string AzureCertificateName
		{
			get { return m_AzureCertificateName; }
			set { m_AzureCertificateName = value; }
		}

		public string AzureThumbprint
		{
			get { return m_AzureThumbprint; }
			set { m_AzureThumbprint = value; }
		}

		public UTCDateTime AzureExpirationTime
		{
			get { return m_AzureExpirationTime; }
			set { m_AzureExpirationTime = value; }
		}

		public string AzureAccessFQDN
		{
			get { return m_AzureAccessFQDN; }
			set { m_AzureAccessFQDN = value; }
		}

		public int AzureAccessPort
		{
			get { return m_AzureAccessPort; }
			set { m_AzureAccessPort = value; }
		}

		public string AzureAccessMSVersion
		{
			get { return m_AzureAccessMSVersion; }
			set { m_AzureAccessMSVersion = value; }
		}

		#endregion

		#region "Constructor"

		public TBLAzureCertificate() : base()
		{
			// none
		}

        public TBLAzureCertificate(DBReaderBase inReader) : base(inReader)
		{
			// none
		}

        public TBLAzureCertificate(string inEncodedObject) : base(inEncodedObject)
        {
			// none
		}

		#endregion

		#region "Protected Methods"

		protected override void ClearValue()
		{
			m_AzureCertificatePassword = String.Empty;
			m_AzureCertificateName = String.Empty;
			m_AzureThumbprint = String.Empty;
			// The access settings start from the INIStoreCentral defaults, not empty, so a new
			// record has a usable endpoint.
			m_AzureExpirationTime = UTCDateTime.InitialDateTime;
			m_AzureAccessFQDN = INIStoreCentral.DefaultAzureAccessFQDN;
			m_AzureAccessPort = INIStoreCentral.DefaultAzureAccessPort;
			m_AzureAccessMSVersion = INIStoreCentral.DefaultAzureAccessMSVersion;
		}

		protected override void GetValue()
		{
			// Index order is the storage format and must match SetValue; seven items are always
			// written, so a value saved here never takes the short-record branch.
			BSTRX xString = new BSTRX(7);
			xString[0] = m_AzureCertificatePassword;
			xString[1] = m_AzureCertificateName;
			xString[2] = m_AzureThumbprint;
			xString[3] = m_AzureExpirationTime.SaveDateTimeWithMillisec;
			xString[4] = m_AzureAccessFQDN;
			xString[5] = m_AzureAccessPort.ToString();
			xString[6] = m_AzureAccessMSVersion;
			// The key is the record's own ID, so this Information can only be decoded with that
			// same AzureCertificateID.
			base.Information = new CryptoP2(AzureCertificateID).Encode(xString.Plain);
        }

		protected override void SetValue()
		{
			// An empty Information (nothing saved yet) resets all fields to their defaults instead
			// of decoding.
			if (base.Information.Length == 0) { ClearValue(); return; }
			BSTRX xString = new BSTRX(new CryptoP2(AzureCertificateID).Decode(base.Information), BSTRX.StringStyle.Plain);
			m_AzureCertificatePassword = xString[0];
			m_AzureCertificateName = xString[1];
			m_AzureThumbprint = xString[2];
			m_AzureExpirationTime = new UTCDateTime(xString[3]);
			// Only items 0–3 are required; a value with fewer than seven items keeps the defaults
			// for FQDN, port and version.
			if (xString.Items.Length < 7)
			{
				// ここに来るのは初期化前のデータなので初期値をセット
				m_AzureAccessFQDN = INIStoreCentral.DefaultAzureAccessFQDN;
				m_AzureAccessPort = INIStoreCentral.DefaultAzureAccessPort;
				m_AzureAccessMSVersion = INIStoreCentral.DefaultAzureAccessMSVersion;
				return;
			}
			m_AzureAccessFQDN = xString[4];
			// Int32.Parse throws if item 5 is not a whole number, so a damaged port value fails
			// the whole load.
			m_AzureAccessPort = Int32.Parse(xString[5]);
            m_AzureAccessMSVersion = xString[6];
		}

		#endregion

		#region ・通信用Cert共通鍵取得プロパティ

		/// <summary>
		/// ・認証、変換プロパティ
		/// </summary>
		public byte[] GetAzureCertificateData(string inPassword)
		{
			// Decoding needs both halves of the key: the stored random password and the caller's
			// password. Either one alone gives a different key.
			return new CryptoP2(m_AzureCertificatePassword + inPassword).Decode(base.AzureCertificateData);
		}

		/// <summary>
		/// ・認証、変換プロパティ
		/// </summary>
		public void SetAzureCertificateData(string inPassword, byte[] inAzureCertificateData)
		{
			// Each call makes a new random password, so data encoded earlier can no longer be read
			// with Get. The new password is persisted only when GetValue writes Information, so
			// save the record after calling this.
			m_AzureCertificatePassword = GUID.GetGUID();
			base.AzureCertificateData = new CryptoP2(m_AzureCertificatePassword + inPassword).Encode(inAzureCertificateData);
		}

        #endregion

        #region "Static Methods"

        public static TBLAzureCertificate[] GetTBLAzureCertificatesWithOwnerID(string inOwnerID, DBConnectionBase inConnection)
		{
			// Selects every certificate whose A01201 column equals the owner ID, then orders them
			// by thumbprint.
			TBLAzureCertificate[] xTBLAzureCertificates = GetTBLAzureCertificates("Select * From A01T Where A01201 = " + SetDBString(inOwnerID), inConnection);
			SortStandard(xTBLAzureCertificates);
			return xTBLAzureCertificates;
		}

		public static void SortStandard(TBLAzureCertificate[] inTBLAzureCertificates)
		{
			Array.Sort(inTBLAzureCertificates, new Comparison<TBLAzureCertificate>(doSortCompare));
		}

		private static int doSortCompare(TBLAzureCertificate inTBLAzureCertificate1, TBLAzureCertificate inTBLAzureCertificate2)
		{
			// String.Compare is culture-aware here, and a null thumbprint sorts before any
			// non-null one.
			return String.Compare(inTBLAzureCertificate1.AzureThumbprint, inTBLAzureCertificate2.AzureThumbprint);
		}

		public static TBLAzureCertificate[] GetTBLAzureCertificates(string inSelect, DBConnectionBase inConnection)
		{
			return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inConnection, Creator));
		}

		public static TBLAzureCertificate[] GetTBLAzureCertificates(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
		}

		public static TBLAzureCertificate GetTBLAzureCertificate(string inPrimaryKey, DBConnectionBase inConnection)
		{
			return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "A01T", "A01000", SetDBString(inPrimaryKey)), inConnection, Creator));
		}

		public static TBLAzureCertificate GetTBLAzureCertificate(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "A01T", "A01000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
		}

		public static TBLAzureCertificate GetTBLAzureCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection)
		{
			// Lock reads are allowed only inside an open transaction; outside one, a UserException
			// is thrown before any query runs.
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");
			return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "A01T", "A01000", SetDBString(inPrimaryKey)), inConnection, Creator));
		}

		public static TBLAzureCertificate GetTBLAzureCertificateWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
		{
			if (!inConnection.InTransaction) throw new UserException("Transaction Error");
			return doGetTBLAzureCertificate(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "A01T", "A01000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
		}

		public static TBLAzureCertificate[] GetTBLAzureCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
		{
			return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
		}

		public static TBLAzureCertificate[] GetTBLAzureCertificatesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
		{
			return doGetTBLAzureCertificates(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
		}

		private static TBLAzureCertificate[] doGetTBLAzureCertificates(DBTableBase[] inTableBases)
		{
			List<TBLAzureCertificate> callItems = new List<TBLAzureCertificate>();
			// Each row is cast to TBLAzureCertificate by the foreach; this holds because Creator
			// builds every row.
			foreach (TBLAzureCertificate callItem in inTableBases)
			{
				callItems.Add(callItem);
			}
			return callItems.ToArray();
		}

		private static TBLAzureCertificate doGetTBLAzureCertificate(DBTableBase[] inTableBases)
		{
			// Returns null both when no row matches and when more than one does.
			if (inTableBases.Length == 1)
			{
				return (TBLAzureCertificate)inTableBases[0];
			}
			return null;
		}

		private static TBLAzureCertificate Creator(DBReaderBase inReader)
		{
			return new TBLAzureCertificate(inReader);
		}

        #endregion
    }

}
