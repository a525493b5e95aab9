using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Rest;

namespace lorrevia.com.UCS.Relay.Common
{
    /// <summary>
    /// Settings of a relay to a parent centre (UCSRelayENV.ini by default): the WebGate to call,
    /// the primary owner and the API access ID/key used there.
    /// </summary>
    public class INIRelayENV
    {
        /// <summary>
        /// File name used when none is given (in the UCS folder of the Bridge INI files)
        /// </summary>
        public const string DefaultFileName = "UCSRelayENV.ini";

        private const string c_WebGateFQDN = "WebGateFQDN";
        private const string c_WebGatePort = "WebGatePort";
        private const string c_PrimaryOwnerCD = "PrimaryOwnerCD";
        private const string c_AccessID = "AccessID";
        /// <summary>
        /// Stored encrypted (CryptoP2 keyed by the access ID), like the SMTP password
        /// </summary>
        private const string c_SecretAccessKey = "SecretAccessKey";

        private INIFile m_INIFile;
        /// <summary>
        /// The settings file
        /// </summary>
        public INIFile INIFile { get { return m_INIFile; } }

        /// <summary>
        /// WebGate host of the parent centre
        /// </summary>
        public string WebGateFQDN { get; set; }
        /// <summary>
        /// WebGate port of the parent centre
        /// </summary>
        public int WebGatePort { get; set; }
        /// <summary>
        /// Primary owner the access ID belongs to
        /// </summary>
        public string PrimaryOwnerCD { get; set; }
        /// <summary>
        /// API access ID
        /// </summary>
        public string AccessID { get; set; }
        /// <summary>
        /// API secret access key
        /// </summary>
        public string SecretAccessKey { get; set; }

        /// <summary>
        /// Reads the named file from the UCS folder of the Bridge INI files.
        /// </summary>
        public INIRelayENV(string inINIFileName)
        {
            m_INIFile = new INIFile(UCSEnvironments.BRGEnvironments.INIFileFolderPath, inINIFileName, false, false);
            doLoad();
        }

        /// <summary>
        /// Reads the given file.
        /// </summary>
        public INIRelayENV(FileInfo inFileInfo)
        {
            m_INIFile = new INIFile(inFileInfo.Directory.FullName, inFileInfo.Name, false, false);
            doLoad();
        }

        private void doLoad()
        {
            this.WebGateFQDN = m_INIFile[c_WebGateFQDN].GetStringSingleValue(string.Empty);
            this.WebGatePort = m_INIFile[c_WebGatePort].GetIntSingleValue(443);
            this.PrimaryOwnerCD = m_INIFile[c_PrimaryOwnerCD].GetStringSingleValue(string.Empty);
            this.AccessID = m_INIFile[c_AccessID].GetStringSingleValue(string.Empty);
            this.SecretAccessKey = m_INIFile[c_SecretAccessKey].GetStringSingleValue(this.AccessID, string.Empty);
        }

        /// <summary>
        /// Writes the settings to the file.
        /// </summary>
        public void Save()
        {
            m_INIFile[c_WebGateFQDN].SetStringSingleValue(this.WebGateFQDN);
            m_INIFile[c_WebGatePort].SetIntSingleValue(this.WebGatePort);
            m_INIFile[c_PrimaryOwnerCD].SetStringSingleValue(this.PrimaryOwnerCD);
            m_INIFile[c_AccessID].SetStringSingleValue(this.AccessID);
            m_INIFile[c_SecretAccessKey].SetStringSingleValue(this.AccessID, this.SecretAccessKey);
            m_INIFile.Save(UCSEnvironments.SystemCD);
        }

        /// <summary>
        /// Throws UserException when a setting needed for a call is missing or malformed.
        /// </summary>
        public void CheckSetting2Throw()
        {
            if (this.WebGateFQDN.Length == 0) throw new UserException("Invalid Relay Setting : " + c_WebGateFQDN + " is Empty");
            if (this.WebGatePort < 1 || this.WebGatePort > 65535) throw new UserException("Invalid Relay Setting : " + c_WebGatePort + " " + this.WebGatePort.ToString());
            string l_OwnerCD;
            if (Code_OwnerCD.Check_All(this.PrimaryOwnerCD, out l_OwnerCD) != Code_OwnerCD.CheckResultCode.OK) throw new UserException("Invalid Relay Setting : " + c_PrimaryOwnerCD + " " + this.PrimaryOwnerCD);
            if (this.AccessID.Length == 0) throw new UserException("Invalid Relay Setting : " + c_AccessID + " is Empty");
            if (this.SecretAccessKey.Length == 0) throw new UserException("Invalid Relay Setting : " + c_SecretAccessKey + " is Empty");
        }

        /// <summary>
        /// Client of the parent centre.
        /// </summary>
        public UCSRestClient GetUCSRestClient()
        {
            return new UCSRestClient(this.WebGateFQDN, this.WebGatePort, this.PrimaryOwnerCD, this.AccessID, this.SecretAccessKey);
        }

        /// <summary>
        /// Client of the parent centre with an HTTP timeout.
        /// </summary>
        public UCSRestClient GetUCSRestClient(int inHttpTimeoutMilliseconds)
        {
            return new UCSRestClient(this.WebGateFQDN, this.WebGatePort, inHttpTimeoutMilliseconds, this.PrimaryOwnerCD, this.AccessID, this.SecretAccessKey);
        }
    }
}
