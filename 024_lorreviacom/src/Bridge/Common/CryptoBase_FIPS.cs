using System;
using System.IO;
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// Thrown for every decode failure. A wrong password cannot be told apart from broken data.
    /// </summary>
    public class DecodeException : UserException {
        public DecodeException() : base("The decode exception occurred for the bad password or others.") {
        }
    }

    /// <summary>
    /// To change the "CyptoXXX class".
    /// The compatible for "CryptoXXX class".
    /// The last 3 byte is "FF 00 03".
    /// </summary>
    public abstract class CryptoBase_FIPS {

        /// <summary>
        /// Subclasses supply the non-FIPS transform through SetMethod and the FIPS transform
        /// through GetCryptoP3.
        /// </summary>
        private CryptoP3 m_CryptoP3;

        protected abstract CryptoP3 GetCryptoP3();

        public delegate byte[] EncodeMethod(byte[] inByte);
        public delegate byte[] DecodeMethod(byte[] inByte);

        private EncodeMethod m_OriginalEncodeMethod;
        private DecodeMethod m_OriginalDecodeMethod;

        private static readonly byte[] c_FIPS_Sign = new byte[] { 0xFF, 0x00, 0x03 };

        /// <summary>
        /// Built on first FIPS use, so GetCryptoP3 is never called when only non-FIPS data is
        /// handled.
        /// </summary>
        private CryptoP3 CryptoP3 {
            get {
                if (m_CryptoP3 == null)
                    m_CryptoP3 = GetCryptoP3();
                return m_CryptoP3;
            }
        }

        /// <summary>
        /// Must be called before any non-FIPS Encode or Decode, since those invoke these delegates
        /// directly.
        /// </summary>
        protected void SetMethod(EncodeMethod inOriginalEncodeMethod, DecodeMethod inOriginalDecodeMethod) {
            this.m_OriginalEncodeMethod = inOriginalEncodeMethod;
            this.m_OriginalDecodeMethod = inOriginalDecodeMethod;
        }

        /// <summary>
        /// Rijndael CBC with a 256-bit key, the transform of the non-FIPS CryptoP1 (128-bit block) and CryptoP2 (256-bit block).
        /// A decode that fails (bad password or broken data) throws DecodeException.
        /// </summary>
        protected static byte[] TransformRijndael(byte[] inBytes, bool inEncode, int inBlockSize, bool inPadding, byte[] inKey, byte[] inIV) {
            try {
                using (RijndaelManaged l_Rijndael = new RijndaelManaged()) {
                    l_Rijndael.KeySize = 256;
                    l_Rijndael.BlockSize = inBlockSize;
                    l_Rijndael.Mode = CipherMode.CBC;
                    l_Rijndael.Padding = inPadding ? PaddingMode.PKCS7 : PaddingMode.None;
                    l_Rijndael.Key = inKey;
                    l_Rijndael.IV = inIV;
                    using (ICryptoTransform l_Transform = inEncode ? l_Rijndael.CreateEncryptor() : l_Rijndael.CreateDecryptor())
                    using (MemoryStream l_Memory = new MemoryStream()) {
                        using (CryptoStream l_Crypto = new CryptoStream(l_Memory, l_Transform, CryptoStreamMode.Write)) {
                            l_Crypto.Write(inBytes, 0, inBytes.Length);
                            l_Crypto.FlushFinalBlock();
                        }
                        return l_Memory.ToArray();
                    }
                }
            }
            catch (CryptographicException) when (!inEncode) {
                throw new DecodeException();
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CryptoBase_FIPS() {
            return;
        }

        /// <summary>
        /// Encode.
        /// The non-FIPS mode is compatible for CryptoXXX method.
        /// The suffix is "FF 00 03" for FIPS mode.
        /// </summary>
        /// <param name="inBytes"></param>
        /// <returns></returns>
        public byte[] Encode(byte[] inBytes) {
            // The mode is read from INIResource.FIPSMode on every call.
            return this.Encode(inBytes, INIResource.FIPSMode);
        }

        /// <summary>
        /// Encode.
        /// The non-FIPS mode is compatible for CryptoXXX method.
        /// The suffix is "FF 00 03" for FIPS mode.
        /// </summary>
        /// <param name="inBytes"></param>
        /// <param name="inFIPS"></param>
        /// <returns></returns>
        public byte[] Encode(byte[] inBytes, bool inFIPS) {
            // Empty input gives empty output in both modes, without touching a cipher.
            if (inBytes.Length == 0)
                return new byte[0];

            if (!inFIPS)
                return this.m_OriginalEncodeMethod(inBytes);

            byte[] lEncodeBytes = this.CryptoP3.Encode(inBytes);
            // The output is the CryptoP3 cipher text followed by the 3-byte suffix.
            byte[] lEncodeBytesWithFips = new byte[lEncodeBytes.Length + CryptoBase_FIPS.c_FIPS_Sign.Length];

            Array.Copy(lEncodeBytes, 0, lEncodeBytesWithFips, 0, lEncodeBytes.Length);
            Array.Copy(CryptoBase_FIPS.c_FIPS_Sign, 0, lEncodeBytesWithFips, lEncodeBytes.Length, CryptoBase_FIPS.c_FIPS_Sign.Length);

            return lEncodeBytesWithFips;
        }

        /// <summary>
        /// Decode.
        /// The non-FIPS mode is compatible for CryptoXXX method.
        /// The FIPS mode with the suffix "FF 00 03".
        /// </summary>
        /// <param name="inBytes"></param>
        /// <returns></returns>
        public byte[] Decode(byte[] inBytes) {
            // The mode is detected from the data, not from INIResource. A length that is a
            // multiple of 16 means non-FIPS. A length of 16k+3 ending in the suffix means FIPS.
            // Example: 35 bytes gives 2 blocks and 32 bytes, with remainder 3, so the suffix is
            // checked and bytes 0..31 are decoded. Any length from 1 to 15 is rejected.
            if (inBytes.Length == 0)
                return new byte[0];

            Int32 lModula = inBytes.Length / 16;
            if (lModula == 0)
                throw new DecodeException();

            int lLengthNon_FIPS = lModula * 16;
            if (inBytes.Length == lLengthNon_FIPS)
                return this.m_OriginalDecodeMethod(inBytes);

            if (inBytes.Length - lLengthNon_FIPS != CryptoBase_FIPS.c_FIPS_Sign.Length)
                throw new DecodeException();

            for (int i = 0; i < CryptoBase_FIPS.c_FIPS_Sign.Length; i++)
                if (inBytes[lLengthNon_FIPS + i] != CryptoBase_FIPS.c_FIPS_Sign[i])
                    throw new DecodeException();

            // The suffix is left out of the range handed to CryptoP3.
            return this.CryptoP3.Decode(inBytes, 0, lLengthNon_FIPS);
        }
    }
}
