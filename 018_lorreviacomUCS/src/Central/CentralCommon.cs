/*
 * Checks user tags against the node tag limit from INISystemValues and maps JsonCheckException
 * reasons to CheckTagResultCode values, so callers get a code instead of an exception. Only
 * JsonCheckException is caught; any other exception propagates unchanged. On every result other
 * than OK, outTags is an empty array rather than null.
 */
using lorrevia.com.LB4.Json;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// CentralApi共通処理
	/// </summary>
	public class CentralCommon
	{
		public enum CheckTagResultCode
		{
			OK					= 100,
			TagError			= 200,
			Deplicate			= 300,
			MaximumError		= 400,
		}

		/// <summary>
		/// For callers that need only the result code; the checked tags are discarded.
		/// </summary>
		public static CheckTagResultCode CheckTags( string inCSVString )
		{
			string[] lTags;
			return CheckTags( inCSVString, out lTags );
		}

		public static CheckTagResultCode CheckTags( string inCSVString, out string[] outTags )
		{
			try
			{
				outTags = JsonCheckCommon.CheckUserTags( inCSVString, INISystemValues.INIInstance.Node_Tag_MaximumCount );
				return CheckTagResultCode.OK;
			}
			catch( JsonCheckException lJsonCheckException )
			{
				//	制限値を超えた
				if( lJsonCheckException.Reason == JsonCheckException.ReasonCode.ItemOverflow )
				{
					outTags = new string[0];
					return CheckTagResultCode.MaximumError;
				}

				//	重複
				if( lJsonCheckException.Reason == JsonCheckException.ReasonCode.Duplicate )
				{
					outTags = new string[0];
					return CheckTagResultCode.Deplicate;
				}

				//	その他エラー( 不正な文字列/1021文字以上 )
				outTags = new string[0];
				return CheckTagResultCode.TagError;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same reason-to-code mapping as the CSV overload, for tags already split into an array.
		/// </summary>
		public static CheckTagResultCode CheckTags( string[] inTags, out string[] outTags )
		{
			try
			{
				outTags = JsonCheckCommon.CheckUserTags( inTags, INISystemValues.INIInstance.Node_Tag_MaximumCount );
				return CheckTagResultCode.OK;
			}
			catch( JsonCheckException lJsonCheckException )
			{
				//	制限値を超えた
				if( lJsonCheckException.Reason == JsonCheckException.ReasonCode.ItemOverflow )
				{
					outTags = new string[0];
					return CheckTagResultCode.MaximumError;
				}

				//	重複
				if( lJsonCheckException.Reason == JsonCheckException.ReasonCode.Duplicate )
				{
					outTags = new string[0];
					return CheckTagResultCode.Deplicate;
				}

				//	その他エラー( 不正な文字列/1021文字以上 )
				outTags = new string[0];
				return CheckTagResultCode.TagError;
			}
			catch
			{
				throw;
			}
		}
	}
}
