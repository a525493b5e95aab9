/*
 * Reads and writes Azure role settings held in a TBLNode's CloudOptionString. The constructor
 * decrypts the string with CryptoP2, using the node's NodeID as the key, and splits it into eight
 * slots. The EncodeString getter packs the eight properties in the same order and encrypts them
 * with the same key. An empty option string gives the cleared defaults, with slot following set to
 * NoFollowup. Decoded values are kept as they are, with no reset when some of them are empty.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLNode_AzureRole
    {
        public TBLNode TBLNode { get; private set; }
        public FollowupAzureDeploymentSlotTypeCode FollowupAzureDeploymentSlotType { get; set; }
        public Boolean UseAPIWatch_Production { get; set; }
        public Boolean UseAPIWatch_Staging { get; set; }
        public String CertificateID { get; set; }
        public String CertificatePassword { get; set; }
        public String SubscriptionID { get; set; }
        public String HostedServiceName { get; set; }
        public String RoleName { get; set; }

        /// <summary>
        /// The option string is read once here; later changes to the node are not picked up.
        /// </summary>
        internal TBLNode_AzureRole(TBLNode inTBLNode)
        {
            this.TBLNode = inTBLNode;
            if (this.TBLNode.CloudOptionString.Length == 0)
            {
                doClear();
                return;
            }

            this.EncodeString = this.TBLNode.CloudOptionString;
        }
        private void doClear()
        {
            this.FollowupAzureDeploymentSlotType = FollowupAzureDeploymentSlotTypeCode.NoFollowup;
            this.UseAPIWatch_Production = false;
            this.UseAPIWatch_Staging = false;
            this.CertificateID = String.Empty;
            this.CertificatePassword = String.Empty;
            this.SubscriptionID = String.Empty;
            this.HostedServiceName = String.Empty;
            this.RoleName = String.Empty;
        }

        /// <summary>
        /// 暗号化文字列でプロパティを取得します。
        /// </summary>
        internal string EncodeString
        {
            get
            {
                BSTRX bstr = new BSTRX(8);
                // The enum is stored as its integer value. The setter casts the parsed int back,
                // and a number with no matching member still casts without error.
                bstr[0] = ((int)this.FollowupAzureDeploymentSlotType).ToString();
                bstr[1] = this.UseAPIWatch_Production.ToString();
                bstr[2] = this.UseAPIWatch_Staging.ToString();
                bstr[3] = this.CertificateID;
                bstr[4] = this.CertificatePassword;
                bstr[5] = this.SubscriptionID;
                bstr[6] = this.HostedServiceName;
                bstr[7] = this.RoleName;

                return new CryptoP2(this.TBLNode.NodeID).Encode(bstr.Plain);
            }
            private set
            {
                // Decoding uses the node's current NodeID, the same key the getter encrypts with.
                string plain = new CryptoP2(this.TBLNode.NodeID).Decode(value);
                BSTRX bstr = new BSTRX(plain, BSTRX.StringStyle.Plain);

                // int.Parse and Boolean.Parse throw FormatException on malformed slot text, so the
                // constructor fails rather than falling back to defaults.
                this.FollowupAzureDeploymentSlotType = (FollowupAzureDeploymentSlotTypeCode)int.Parse(bstr[0]);
                this.UseAPIWatch_Production = Boolean.Parse(bstr[1]);
                this.UseAPIWatch_Staging = Boolean.Parse(bstr[2]);
                this.CertificateID = bstr[3];
                this.CertificatePassword = bstr[4];
                this.SubscriptionID = bstr[5];
                this.HostedServiceName = bstr[6];
                this.RoleName = bstr[7];
            }
        }
    }
}
