/*
 * Pads data up to a multiple of 32 bytes before handing it to CryptoP2, which is built with
 * PaddingCode.None and so adds no padding of its own. Encode copies the input into a longer array
 * and fills the tail from c_PaddingData. Decode decrypts the whole buffer and keeps only the first
 * inOriginalLength bytes, so the caller must store the original length with the cipher text.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// CryptoP2 wrapper class.
    /// Padding for block size ( 32 byte )
    /// </summary>
    public class CryptoP2_PaddingControl {

        /// <summary>
        /// Fill bytes for the tail; only the first 32 - (length % 32) are used, at most 31.
        /// </summary>
        private readonly byte[] c_PaddingData = new byte[]{
                0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07,
                0x08, 0x09, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15,
                0x16, 0x17, 0x18, 0x19, 0x20, 0x21, 0x22, 0x23,
                0x24, 0x25, 0x26, 0x27, 0x28, 0x29, 0x30, 0x31 };

        private CryptoP2 m_CryptoP2;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="inPassword"></param>
        public CryptoP2_PaddingControl(string inPassword) {
            this.m_CryptoP2 = new CryptoP2(inPassword, CryptoP2.PaddingCode.None);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIV"></param>
        public CryptoP2_PaddingControl(string inPassword, string inIV) {
            this.m_CryptoP2 = new CryptoP2(inPassword, inIV, CryptoP2.PaddingCode.None, false);
        }

        /// <summary>
        /// Encode method.
        /// </summary>
        /// <param name="inBytes"></param>
        /// <returns></returns>
        public byte[] Encode(byte[] inBytes) {

            // Rounds the length down to a multiple of 32; for 40 bytes this gives 32, which
            // differs from 40, so it becomes 64 and 24 fill bytes are appended.
            int lModula = inBytes.Length / 32;
            lModula *= 32;

            byte[] lTargetBytes;

            // Input already on a 32-byte boundary, including empty input, is passed on unchanged.
            if (lModula == inBytes.Length)
                lTargetBytes = inBytes;
            else {

                //padding変更
                lModula += 32;
                lTargetBytes = new byte[lModula];
                System.Array.Copy(inBytes, 0, lTargetBytes, 0, inBytes.Length);
                Array.Copy(this.c_PaddingData, 0, lTargetBytes, inBytes.Length, lModula - inBytes.Length);
            }

            return this.m_CryptoP2.Encode(lTargetBytes);
        }

        /// <summary>
        /// Decode method.
        /// </summary>
        /// <param name="inBytes"></param>
        /// <param name="inOriginalLength"></param>
        /// <returns></returns>
        public byte[] Decode(byte[] inBytes, int inOriginalLength) {
            // The decrypted data keeps the padded length, for example 64 for a 40-byte original.
            byte[] lDecode = this.m_CryptoP2.Decode(inBytes);

            //長さが同じならリターン
            if (lDecode.Length == inOriginalLength)
                return lDecode;

            byte[] lResultBytes = new byte[inOriginalLength];
            // Copies only the original bytes; a length larger than the decrypted data makes
            // Array.Copy throw.
            Array.Copy(lDecode, 0, lResultBytes, 0, inOriginalLength);

            return lResultBytes;
        }
    }
}
