/*
 * Parses an "address,mask bits" pair into four octets and a count of leading octets to compare,
 * and Match then checks only that many leading octets of a caller's address, so masking works on
 * whole octets only.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 除外IP アドレスの管理クラス
	/// networkのみにマスク処理する（表示形式で入る、例：255.255.□.□）
	/// </summary>
	public class ExceptIPAddr
	{
		/// <summary>
		/// IPアドレス（IPv4）
		/// </summary>
		public int[] NetworkAddr { get; private set;}
		/// <summary>
		/// 先頭から何オクテットを比較するか
		/// </summary>
		public int LoopCount { get; private set;}


		/// <summary>
		/// CSV文字列による生成
		/// </summary>
		/// <param name="inString">IP Address , subnet mask bit</param>
		public ExceptIPAddr(string inString)
		{
			CSV csv = new CSV(inString , CSV.StringStyle.Plain);
			if (csv.Items.Length != 2) throw new UserException("Invalid ExceptIPAddr:" + inString);
			NetworkAddr = doGetAddr(csv[0]);
			if (!Int32.TryParse(csv[1] , out int cd)) throw new UserException("Invalid ExceptIPAddr MaskBitLength:" + csv[1]);
			// Only octet-aligned lengths are accepted: 8, 16, 24 and 32 give 1 to 4 compared
			// octets, and any other value, such as 20, throws below.
			if (cd == 8)  {LoopCount = 1;return;}
			if (cd == 16) {LoopCount = 2;return;}
			if (cd == 24) {LoopCount = 3;return;}
			if (cd == 32) {LoopCount = 4;return;}
			throw new UserException("Invalid ExceptIPAddr MaskBitLength:" + csv[1]);
		}

		private int[] doGetAddr(string inString)
		{
			int[] ip = new int[4];
			string[] octet = inString.Split('.');
			if (octet.Length != 4) throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);
			for (int i=0; i<4; i++)
			{
				if (!Int32.TryParse(octet[i] , out ip[i])) throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);
				if (ip[i] < 0)		throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);
				if (ip[i] > 255)	throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);
			}
			return ip;
		}

		/// <summary>
		/// 入力したIP/maskのネットワークにマッチしている場合にはtrueを返す
		/// networkのみにマスク処理する（表示形式で入る、例：255.255.□.□）
		/// </summary>
		/// <param name="inAddr"></param>
		/// <returns></returns>
		public bool Match(int[] inAddr)
		{
			for (int i=0; i<LoopCount; i++) {if (inAddr[i]!=NetworkAddr[i]) return false;}
			return true;
		}
	}
}
