/*
 * Data contract for a profile built from owner and user identity fields plus a mail address. Every
 * field is a string that is required on input and omitted from output when null. GetObject and
 * GetJsonString convert it through the JsonBase helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonProfile : JsonBase
	{
		#region Method

		public static JsonProfile GetObject(string inJsonString)
		{
			return Deserialize<JsonProfile>(inJsonString);
		}
		public static string GetJsonString(JsonProfile inJsonProFile)
		{
			return Serialize<JsonProfile>(inJsonProFile);
		}

		#endregion

		#region Constructor

		public JsonProfile() : base()
		{
			// none
		}

		#endregion

		#region JsonBase Member

		public override string GetJsonString()
		{
			return GetJsonString(this);
		}

		#endregion

		#region Member Properties

		/// <summary>
		/// Owner fields come first, then user fields; each group has an ID, a CD and a name.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerID
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerCD
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string OwnerName
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string UserID
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string UserCD
		{
			get;
			set;
		}

		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string UserName
		{
			get;
			set;
		}

		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string MailAddr
		{
			get;
			set;
		}
		#endregion
	}
}
