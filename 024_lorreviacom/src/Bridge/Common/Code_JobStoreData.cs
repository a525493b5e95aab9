/*
 * Validates a shared key/value store before it is accepted: Check fails with ArrayOverflow when
 * there are more than 128 entries, otherwise joins every key and value into one string and fails
 * with DataOverflow when the array ConvertMethod.String2UTF8Byte returns for it is longer than
 * 4096.
 */
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ＬＢＰ共有データの配列チェック
	/// </summary>
	public class Code_JobStoreData
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>要素数エラー、制限オブジェクトは128まで</summary>
			ArrayOverflow = 100,
			/// <summary>要素のサイズエラー、トータル値で最大4096バイト</summary>
			DataOverflow = 200,
		}

		/// <summary>
		/// 配列チェック
		/// </summary>
		/// <param name="inDictionary">チェック対象配列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(Dictionary<string, string> inDictionary)
		{
			//------ 要素数チェック

			if (inDictionary.Keys.Count > 128)
				return (Code_JobStoreData.CheckResultCode.ArrayOverflow);			// エラー終了

			//------ データサイズチェック

			StringBuilder inStringBuilder = new StringBuilder();

			// Keys and values are concatenated without separators, so {"A":"xyz"} contributes
			// "Axyz"; a null dictionary already throws at the count test.
			foreach (string inLBPStoreKey in inDictionary.Keys)
			{
				inStringBuilder.Append(inLBPStoreKey);
				inStringBuilder.Append(inDictionary[inLBPStoreKey]);
			}

			if (ConvertMethod.String2UTF8Byte(inStringBuilder.ToString()).Length > 4096)
				return (Code_JobStoreData.CheckResultCode.DataOverflow);			// エラー終了

			return (Code_JobStoreData.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_JobStoreData")); } }
	}
}
