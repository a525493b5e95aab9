/*
 * Carries one owner's work-in-progress counts for monitors, mails, web hooks and statistics, keyed
 * by OwnerCD. It parses and writes JSON with its own DataContractJsonSerializer in the same way as
 * JsonWorkInProgress, which holds an array of these members.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// 作業中情報 Json
	/// </summary>
	[DataContract()]
	public class JsonWorkInProgressMember : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonWorkInProgressMember GetObject( string inJsonString )
		{
			var	dSer = new DataContractJsonSerializer( typeof( JsonWorkInProgressMember ) );
			// Input goes in as UTF-16 bytes, which the reader detects; output is written as UTF-8,
			// which StreamReader also assumes by default.
			var	mStrm = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );
			var	uMem = dSer.ReadObject( mStrm );
			var	ret = (JsonWorkInProgressMember) uMem;

			return	ret;
		}

		public static new string GetJsonString( JsonWorkInProgressMember inJsonWorkInProgress )
		{
			var	dSer = new DataContractJsonSerializer( typeof( JsonWorkInProgressMember ) );
			var	mStrm = new MemoryStream();
		
			dSer.WriteObject( mStrm, inJsonWorkInProgress );
			mStrm.Position = 0;

			return	new StreamReader( mStrm ).ReadToEnd();
		}

		public JsonWorkInProgressMember()
		{
		}

		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		[DataMember()]
		public string OwnerCD
		{
			get; set;
		}

		/// <summary>
		/// The counts are ints, so one missing from the JSON parses as 0.
		/// </summary>
		[DataMember()]
		public int MonitorCount
		{
			get; set;
		}

		[DataMember()]
		public int MailCount
		{
			get; set;
		}

		[DataMember()]
		public int WebHookCount
		{
			get; set;
		}

		[DataMember()]
		public int StatisticsCount
		{
			get; set;
		}
	}
}
