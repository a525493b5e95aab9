/*
 * Compresses and restores byte arrays in a length-prefixed Deflate format. The format is a 4-byte
 * big-endian count of the original bytes followed by the raw Deflate data. Decompress reads the
 * prefix first and then reads exactly that many bytes back.
 */
using System;
using System.Security.Cryptography;
using System.IO.Compression;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
	public class CompressP1
	{
		public static byte[] Compress(byte[] inBytes)
		{
			using (MemoryStream LobjBaseMemoryStream = new MemoryStream())
			{
				byte[] LbytLength = ConvertMethod.Int2BigEndianBytes(inBytes.Length);
				LobjBaseMemoryStream.Write(LbytLength, 0, 4);

				// leaveOpen is true so the buffer survives closing the DeflateStream. That close
				// flushes the final compressed block, so it must happen before ToArray.
				using (DeflateStream LobjDeflateStream =
					new DeflateStream(LobjBaseMemoryStream, CompressionMode.Compress, true))
				{
					LobjDeflateStream.Write(inBytes, 0, inBytes.Length);
					LobjDeflateStream.Close();

					byte[] LbytCompressed = LobjBaseMemoryStream.ToArray();
					LobjBaseMemoryStream.Close();

					return LbytCompressed;
				}
			}
		}
		public static byte[] Decompress(byte[] inBytes)
		{
			using (MemoryStream LobjBaseMemoryStream = new MemoryStream(inBytes))
			{
				byte[] LbytLength = new byte[4];
				LobjBaseMemoryStream.Read(LbytLength, 0, 4);

				int LintLength = ConvertMethod.BigEndianBytes2Int(LbytLength);
				// A negative length prefix is treated as corrupt input.
				if (LintLength < 0)
				{
					throw new InvalidDataException();
				}

				using (DeflateStream LobjDeflateStream =
					new DeflateStream(LobjBaseMemoryStream, CompressionMode.Decompress, true))
				using (MemoryStream LobjResultStream = new MemoryStream())
				{
					byte[] LbytBuffer = new byte[4096];
					int LintRemain = LintLength;
					// Reading stops once the declared length is reached, even if more data
					// follows. A stream that ends early leaves LintRemain above zero and throws
					// below.
					while (LintRemain > 0)
					{
						int LintRead = LobjDeflateStream.Read(LbytBuffer, 0, Math.Min(LbytBuffer.Length, LintRemain));
						if (LintRead == 0)
						{
							break;
						}

						LobjResultStream.Write(LbytBuffer, 0, LintRead);
						LintRemain -= LintRead;
					}

					if (LintRemain > 0)
					{
						throw new InvalidDataException();
					}

					byte[] LbytDecompressed = LobjResultStream.ToArray();
					LobjDeflateStream.Close();

					LobjBaseMemoryStream.Close();

					return LbytDecompressed;
				}
			}
		}
	}
}
