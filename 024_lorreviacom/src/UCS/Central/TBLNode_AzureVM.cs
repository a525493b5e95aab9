/*
 * Reads and writes Azure virtual machine settings held in a TBLNode's CloudOptionString. The
 * constructor decrypts the string with CryptoP2, using the node's NodeID as the key, and fills
 * seven properties from fixed slot positions. The EncodeString getter writes them back in the same
 * order and encrypts them with the same key. An empty option string leaves them cleared, and
 * decoded values are kept as read.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLNode_AzureVM
    {
        public TBLNode TBLNode { get; private set; }
        public Boolean UseAPIWatch { get; set; }
        public String CertificateID { get; set; }
        public String CertificatePassword { get; set; }
        public String SubscriptionID { get; set; }
        public String CloudServiceName { get; set; }
        public String DeploymentName { get; set; }
        public String RoleName { get; set; }

        /// <summary>
        /// The option string is read once here; later changes to the node are not picked up.
        /// </summary>
        internal TBLNode_AzureVM(TBLNode inTBLNode)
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
            this.UseAPIWatch = false;
            this.CertificateID = String.Empty;
            this.CertificatePassword = String.Empty;
            this.SubscriptionID = String.Empty;
            this.CloudServiceName = String.Empty;
            this.DeploymentName = String.Empty;
            this.RoleName = String.Empty;
        }

        /// <summary>
        /// 暗号化文字列でプロパティを取得します。
        /// </summary>
        internal string EncodeString
        {
            get
            {
                // Slot order must match the setter below; adding a field means appending a slot to
                // both.
                BSTRX bstr = new BSTRX(7);
                bstr[0] = this.UseAPIWatch.ToString();
                bstr[1] = this.CertificateID;
                bstr[2] = this.CertificatePassword;
                bstr[3] = this.SubscriptionID;
                bstr[4] = this.CloudServiceName;
                bstr[5] = this.DeploymentName;
                bstr[6] = this.RoleName;

                return new CryptoP2(this.TBLNode.NodeID).Encode(bstr.Plain);
            }
            private set
            {
                // Decoding uses the node's current NodeID, the same key the getter encrypts with.
                string plain = new CryptoP2(this.TBLNode.NodeID).Decode(value);
                BSTRX bstr = new BSTRX(plain, BSTRX.StringStyle.Plain);

                // Boolean.Parse throws on text other than True or False, so a malformed first slot
                // makes the constructor fail.
                this.UseAPIWatch = Boolean.Parse(bstr[0]);
                this.CertificateID = bstr[1];
                this.CertificatePassword = bstr[2];
                this.SubscriptionID = bstr[3];
                this.CloudServiceName = bstr[4];
                this.DeploymentName = bstr[5];
                this.RoleName = bstr[6];
            }
        }
    }
}
