/*
 * Reads and writes Amazon API-watch settings held in a TBLNode's CloudOptionString. The
 * constructor decrypts that string with CryptoP2, using the node's NodeID as the key, and splits
 * it into the properties. The EncodeString getter packs the properties back into a five-slot BSTRX
 * and encrypts them with the same key. An empty option string leaves the properties cleared.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLNode_Amazon
    {
        public TBLNode TBLNode { get; private set; }
        public Boolean UseAPIWatch { get; set; }
        public String CertificateID { get; set; }
        public String RegionSystemName { get; set; }
        public String InstanceID { get; set; }

        /// <summary>
        /// The option string is read once here; later changes to the node are not picked up.
        /// </summary>
        internal TBLNode_Amazon(TBLNode inTBLNode)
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
            this.RegionSystemName = String.Empty;
            this.InstanceID = String.Empty;
        }

        /// <summary>
        /// 暗号化文字列でプロパティを取得します。
        /// </summary>
        internal string EncodeString
        {
            get
            {
                BSTRX bstr = new BSTRX(5);
                bstr[0] = this.UseAPIWatch.ToString();
                bstr[1] = this.CertificateID;
                // Slot 2 is always written empty and skipped on read, which keeps the region and
                // instance at positions 3 and 4.
                bstr[2] = String.Empty;
                bstr[3] = this.RegionSystemName;
                bstr[4] = this.InstanceID;

                return new CryptoP2(this.TBLNode.NodeID).Encode(bstr.Plain);
            }
            private set
            {
                // Decoding uses the node's current NodeID, the same key the getter encrypts with.
                string plain = new CryptoP2(this.TBLNode.NodeID).Decode(value);
                BSTRX bstr = new BSTRX(plain, BSTRX.StringStyle.Plain);

                this.UseAPIWatch = Boolean.Parse(bstr[0]);
                this.CertificateID = bstr[1];
                this.RegionSystemName = bstr[3];
                this.InstanceID = bstr[4];

                // If watching is off or any of the three identifiers is empty, all four values are
                // reset. For example, stored text with UseAPIWatch False loses its certificate,
                // region and instance on load.
                if (!doReady())
                {
                    this.UseAPIWatch = false;
                    this.CertificateID = String.Empty;
                    this.RegionSystemName = String.Empty;
                    this.InstanceID = String.Empty;
                }
            }
        }

        /// <summary>
        /// Returns true only when watching is on and the certificate, region and instance are all
        /// non-empty.
        /// </summary>
        private bool doReady()
        {
            if (!this.UseAPIWatch)
                return false;
            if (String.IsNullOrEmpty(this.CertificateID))
                return false;
            if (String.IsNullOrEmpty(this.RegionSystemName))
                return false;
            if (String.IsNullOrEmpty(this.InstanceID))
                return false;

            return true;
        }
    }
}
