/*
 * Wraps raw Deflate data with a four-byte header that holds the uncompressed length, converted
 * through ConvertMethod's big-endian helpers. Compress writes the header and then the deflated
 * bytes into one buffer. Decompress reads the header, inflates exactly that many bytes, and throws
 * when the header is negative or the data ends early.
 */
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace lorrevia.com.Bridge.Common
{
    public class CompressP1
    {
        public static byte[] Compress(byte[] inBytes)
        {
            using (MemoryStream tMemoryStreamOut = new MemoryStream())
            {
                #region 再生後のサイズのヘッダ付与
                byte[] tBytes = ConvertMethod.Int2BigEndianBytes(inBytes.Length);
                tMemoryStreamOut.Write(tBytes, 0, 4);
                #endregion

                #region 圧縮
                // leaveOpen is true so that closing the DeflateStream, which flushes its final
                // block, doesn't close the MemoryStream. ToArray is taken only after that close,
                // so the output is complete.
                using (DeflateStream tDeflateStream
                    = new DeflateStream(tMemoryStreamOut, CompressionMode.Compress, true))
                {
                    tDeflateStream.Write(inBytes, 0, inBytes.Length);
                    tDeflateStream.Close();

                    //Done
                    byte[] tByte = tMemoryStreamOut.ToArray();
                    tMemoryStreamOut.Close();
                    return tByte;
                }
                #endregion
            }
        }

        public static byte[] Decompress(byte[] inBytes)
        {
            using (MemoryStream tMemoryStreamIn = new MemoryStream(inBytes))
            {
                #region サイズの読み込み
                byte[] tBytes = new byte[4];
                tMemoryStreamIn.Read(tBytes, 0, 4);
                int tBytesLen = ConvertMethod.BigEndianBytes2Int(tBytes);
                // A negative header can't be a length, so it is rejected before any inflating.
                if (tBytesLen < 0)
                {
                    throw new InvalidDataException("Invalid decompressed size.");
                }
                #endregion

                #region 展開
                using (DeflateStream tDeflateStream
                    = new DeflateStream(tMemoryStreamIn, CompressionMode.Decompress, true))
                using (MemoryStream tMemoryStreamOut = new MemoryStream())
                {
                    //伸張用のバッファ（実際に展開できた分だけ確保する）
                    byte[] tBuffer = new byte[4096];
                    int tRemain = tBytesLen;
                    // Each pass reads at most the remaining count, so the output never exceeds the
                    // header's length and any extra inflated data is left unread.
                    while (tRemain > 0)
                    {
                        int tCount = tRemain < tBuffer.Length ? tRemain : tBuffer.Length;
                        int tRead = tDeflateStream.Read(tBuffer, 0, tCount);
                        if (tRead <= 0)
                        {
                            // A zero read means the compressed data has ended. The shortfall is
                            // reported after the loop.
                            break;
                        }
                        tMemoryStreamOut.Write(tBuffer, 0, tRead);
                        tRemain -= tRead;
                    }
                    tDeflateStream.Close();

                    // Example: the header says 100 but only 60 bytes inflate, so tRemain is 40 and
                    // this throws.
                    if (tRemain > 0)
                    {
                        throw new InvalidDataException("Decompressed data is shorter than its header.");
                    }

                    //Done
                    byte[] tBytesOut = tMemoryStreamOut.ToArray();
                    tMemoryStreamIn.Close();
                    return tBytesOut;
                }
                #endregion
            }
        }
    }
}
