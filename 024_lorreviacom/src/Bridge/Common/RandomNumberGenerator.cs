/*
 * Produces a token from 16 bytes of RNGCryptoServiceProvider output, formatted by
 * ConvertMethod.Byte2HexString.
 */
using System.Text;
using System.Security.Cryptography;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 安全なランダム値を生成する機能を表します。
	/// </summary>
	public class RandomNumberGenerator
	{
		/// <summary>
		/// トークン値を生成します。
		/// </summary>
		public static string GetToken()
		{
			RNGCryptoServiceProvider tmpCrypto = new RNGCryptoServiceProvider();

			byte[] tmpBuffer = new byte[16];
			tmpCrypto.GetBytes(tmpBuffer);

			return ConvertMethod.Byte2HexString(tmpBuffer);
		}
	}
}
