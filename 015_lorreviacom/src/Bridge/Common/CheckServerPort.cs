/*
 * Validates a URL string in two stages: CheckMethod.CheckURL first checks its format (one overload
 * also passes a base Uri), then the resulting Uri's port is tested against the allowed ranges held
 * by the instance. The ranges come from the constructor, one CSV line per range, and cannot be
 * replaced afterward because PortRanges has a private setter. A failure in the first stage is
 * returned at once, converted into this class's result enum. The port is therefore only examined
 * once the URL itself has passed.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ポート番号の制限情報を保持し、URLのチェックを行うクラスです。
	/// </summary>
	public class CheckServerPort
	{
		/// <summary>
		/// ポート番号のチェックを行いながらURLの文字列をチェックを行います。
		/// </summary>
		/// <param name="inURL">URLの文字列</param>
		/// <param name="inCheckServerPort">ポート番号のチェックに使用する制限情報</param>
		/// <param name="inCheckURLType">URLの書式チェック情報</param>
		/// <returns>変換結果</returns>
		public static CheckURLResult CheckURL(string inURL, CheckServerPort inCheckServerPort, CheckMethod.CheckURLTypeCode inCheckURLType)
		{
			// The parsed Uri is discarded, because this overload only reports the result code.
			Uri dummyUri;
			return CheckURL(inURL, inCheckServerPort, inCheckURLType, out dummyUri);
		}

		/// <summary>
		/// ポート番号のチェックを行いながらURLの文字列をチェックを行います。
		/// </summary>
		/// <param name="inURL">URLの文字列</param>
		/// <param name="inCheckServerPort">ポート番号のチェックに使用する制限情報</param>
		/// <param name="inCheckURLType">URLの書式チェック情報</param>
		/// <param name="outUri">Uriのインスタンス</param>
		/// <returns>変換結果</returns>
		public static CheckURLResult CheckURL(string inURL, CheckServerPort inCheckServerPort, CheckMethod.CheckURLTypeCode inCheckURLType, out Uri outUri)
		{
			CheckMethod.CheckURLResult checkURLResult = CheckMethod.CheckURL(inURL, inCheckURLType, out outUri);
			if (checkURLResult != CheckMethod.CheckURLResult.OK)
			{
				// The cast keeps the underlying int, so the code returned is whichever member of
				// this enum has the same number as CheckMethod's result.
				return (CheckServerPort.CheckURLResult)checkURLResult;
			}

			if (!inCheckServerPort.CheckPortNumber(outUri.Port))
			{
				return CheckURLResult.PortNumberError;
			}

			return CheckURLResult.OK;
		}

		/// <summary>
		/// URLの変換結果
		/// </summary>
		public enum CheckURLResult : int
		{
			/// <summary>
			/// 正常
			/// </summary>
			OK = 100,
			/// <summary>
			/// ホストが見つからない
			/// </summary>
			HostNotFound = 200,
			/// <summary>
			/// IPアドレスのバージョンが想定外
			/// </summary>
			IPTypeError = 300,
			/// <summary>
			/// URLの書式に誤り
			/// </summary>
			URLFormatError = 400,
			/// <summary>
			/// 使用できないポート番号
			/// </summary>
			PortNumberError = 500
		}

		/// <summary>
		/// ポート番号のチェックを指定しながらURLの文字列をチェックを行います。
		/// </summary>
		/// <param name="inBaseUri">基準となるUri</param>
		/// <param name="inURL">URLの文字列</param>
		/// <param name="inCheckServerPort">ポート番号のチェックに使用する制限情報</param>
		/// <param name="inCheckURLType">URLの書式チェック情報</param>
		/// <param name="outUri">Uriのインスタンス</param>
		/// <returns>変換結果</returns>
		public static CheckURLResult CheckURL(Uri inBaseUri, string inURL, CheckServerPort inCheckServerPort, CheckMethod.CheckURLTypeCode inCheckURLType, out System.Uri outUri)
		{
			// This runs the same two stages as the other overloads; only the first stage also
			// receives inBaseUri.
			CheckMethod.CheckURLResult checkURLResult = CheckMethod.CheckURL(inBaseUri, inURL, inCheckURLType, out outUri);
			if (checkURLResult != CheckMethod.CheckURLResult.OK)
			{
				return (CheckServerPort.CheckURLResult)checkURLResult;
			}

			if (!inCheckServerPort.CheckPortNumber(outUri.Port))
			{
				return CheckURLResult.PortNumberError;
			}

			return CheckURLResult.OK;
		}

		/// <summary>
		/// ポート番号の制限情報
		/// </summary>
		public PortRange[] PortRanges { get; private set; }

		/// <summary>
		/// 使用できるポート番号かどうか判定します
		/// </summary>
		/// <param name="inPortNumber">調査したいポート番号</param>
		/// <returns>true=可能 , false=使用不可</returns>
		public bool CheckPortNumber(int inPortNumber)
		{
			// Ranges are tried in order and include both ends. With ranges 80 and 8000-8080, port
			// 8080 matches the second and returns true, while port 81 matches none and returns
			// false. An empty array rejects every port.
			for (int i = 0; i < this.PortRanges.Length; i++)
			{
				if ((inPortNumber >= this.PortRanges[i].Low) && (inPortNumber <= this.PortRanges[i].High))
					return true;
			}
			return false;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inCSVStrings">1～2列 x n行 csvデータ</param>
		public CheckServerPort(string[] inCSVStrings)
		{
			// There is one range per input line, so the array length equals the line count, and a
			// null array throws here. The elements are structs, so TryParse writes straight into
			// the array slots.
			this.PortRanges = new PortRange[inCSVStrings.Length];
			for (int i = 0; i < inCSVStrings.Length; i++)
			{
				string lineString = inCSVStrings[i].Trim();
				CSV lineCSV = new CSV(lineString, CSV.StringStyle.Plain);
				if (lineCSV.Items.Length == 1)
				{
					if (!int.TryParse(lineCSV[0], out this.PortRanges[i].Low))
					{
						throw new UserException("PortRange Error(LowValue):" + lineString);
					}
					// A one-item line such as "443" allows exactly one port, because High is set
					// equal to Low.
					this.PortRanges[i].High = this.PortRanges[i].Low;
				}
				else if (lineCSV.Items.Length == 2)
				{
					if (!int.TryParse(lineCSV[0], out this.PortRanges[i].Low))
					{
						throw new UserException("PortRange Error(LowValue):" + lineString);
					}
					if (!int.TryParse(lineCSV[1], out this.PortRanges[i].High))
					{
						throw new UserException("PortRange Error(HighValue):" + lineString);
					}
					// A two-item line such as "8000,8080" must be in ascending order; "8080,8000"
					// throws rather than producing a range that matches nothing.
					if (this.PortRanges[i].Low > this.PortRanges[i].High)
					{
						throw new UserException("PortRange Error(Low>High):" + lineString);
					}
				}
				else
				{
					// Any other column count stops construction with a UserException that names
					// the offending line.
					throw new UserException("PortRange Error(ItemCount):" + lineString);
				}
			}
		}

		/// <summary>
		/// ポート番号の範囲情報
		/// </summary>
		public struct PortRange
		{
			/// <summary>
			/// 下限値
			/// </summary>
			public int Low;
			/// <summary>
			/// 上限値
			/// </summary>
			public int High;
		}
	}
}
