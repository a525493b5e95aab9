/*
 * Pads data up to a multiple of 16 bytes before handing it to a CryptoP3 built with
 * PaddingCode.None. That setting requires whole 16-byte blocks, which Encode guarantees by filling
 * the tail from c_PaddingData. Decode decrypts the whole buffer and keeps only the first
 * inOriginalLength bytes, so the caller must keep the original length with the cipher text.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// CryptoP3 wrapper class.
    /// Padding for block size ( 16 byte )
    /// </summary>
    public class CryptoP3_PaddingControl {

        /// <summary>
        /// Fill bytes for the tail; only the first 16 - (length % 16) are used, at most 15.
        /// </summary>
        private readonly byte[] c_PaddingData = new byte[]{
                0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                0x08, 0x09, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16 };

        private CryptoP3 m_CryptoP3;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        public CryptoP3_PaddingControl(string inPassword) {
            // No padding inside CryptoP3, so the cipher text length equals the padded plain text
            // length.
            this.m_CryptoP3 = new CryptoP3(inPassword, CryptoP3.PaddingCode.None);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        public CryptoP3_PaddingControl(string inPassword, string inIV) {
            this.m_CryptoP3 = new CryptoP3(inPassword, inIV, CryptoP3.PaddingCode.None);
        }

        /// <summary>
        /// Encode method.
        /// </summary>
        /// <param name="inBytes"></param>
        /// <returns></returns>
        public byte[] Encode(byte[] inBytes) {

            // For 33 bytes this rounds down to 32, which differs from 33, so it becomes 48 and 15
            // fill bytes are appended.
            int lModula = inBytes.Length / 16;
            lModula *= 16;

            byte[] lTargetBytes;

            // Input on a 16-byte boundary goes straight to CryptoP3; empty input comes back empty
            // because CryptoP3.Encode returns an empty array for it.
            if (lModula == inBytes.Length)
                lTargetBytes = inBytes;
            else {

                //padding変更
                lModula += 16;
                lTargetBytes = new byte[lModula];
                System.Array.Copy(inBytes, 0, lTargetBytes, 0, inBytes.Length);
                Array.Copy(this.c_PaddingData, 0, lTargetBytes, inBytes.Length, lModula - inBytes.Length);
            }

            return this.m_CryptoP3.Encode(lTargetBytes);
        }

        /// <summary>
        /// Decode method.
        /// </summary>
        /// <param name="inBytes"></param>
        /// <param name="inOriginalLength"></param>
        /// <returns></returns>
        public byte[] Decode(byte[] inBytes, int inOriginalLength) {
            // With no padding to strip, the decrypted data has the padded length, for example 48
            // for a 33-byte original.
            byte[] lDecode = this.m_CryptoP3.Decode(inBytes);

            //長さが同じならリターン
            if (lDecode.Length == inOriginalLength)
                return lDecode;

            byte[] lResultBytes = new byte[inOriginalLength];
            // An inOriginalLength larger than the decrypted data makes Array.Copy throw.
            Array.Copy(lDecode, 0, lResultBytes, 0, inOriginalLength);

            return lResultBytes;
        }
    }
}
