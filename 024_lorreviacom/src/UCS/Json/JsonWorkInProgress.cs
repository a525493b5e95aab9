/*
 * Serializes the work-in-progress list, an array of JsonWorkInProgressMember entries, with its own
 * DataContractJsonSerializer instance instead of the base helpers.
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
	public class JsonWorkInProgress : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonWorkInProgress GetObject( string inJsonString )
		{
			var	dSer = new DataContractJsonSerializer( typeof( JsonWorkInProgress ) );
			var	mStrm = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );
			var	uMem = dSer.ReadObject( mStrm );
			var	ret = (JsonWorkInProgress) uMem;

			return	ret;
		}

		public static new string GetJsonString( JsonWorkInProgress inJsonWorkInProgresses )
		{
			var	dSer = new DataContractJsonSerializer( typeof( JsonWorkInProgress ) );
			var	mStrm = new MemoryStream();
		
			dSer.WriteObject( mStrm, inJsonWorkInProgresses );
			// The stream is rewound after writing; without this, ReadToEnd would start at the end
			// and return an empty string.
			mStrm.Position = 0;

			return	new StreamReader( mStrm ).ReadToEnd();
		}

		public JsonWorkInProgress()
		{
		}

		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		/// <summary>
		/// A JSON text without Members parses with this left null, since the member is not marked
		/// required.
		/// </summary>
		[DataMember()]
		public JsonWorkInProgressMember[] Members
		{
			get; set;
		}
	}
}
