/*
 * Collects a paged list of T items from a REST endpoint into one array. Each page arrives as a
 * JsonMembers<T> envelope that holds the page's items and a hasNext flag. GetMembers keeps sending
 * GET requests with a rising "Skip" argument until a page reports hasNext false. GetObject and
 * GetJsonString convert the envelope to and from JSON through the JsonBase helpers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Rest;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonMembers<T> : JsonBase
	{
		#region Method

		public static T[] GetMembers(UCSRestClient inUCSRestClient, string inURI)
		{
			return GetMembers(inUCSRestClient, inURI, new Dictionary<string, string>());
		}

		public static T[] GetMembers(UCSRestClient inUCSRestClient, string inURI, Dictionary<string, string> inArguments)
		{
			List<T> sTemp = new List<T>();

			// Running offset sent as "Skip"; it grows by each page's item count, so pages of 100
			// and 30 items are requested at offsets 0 and 100, and 130 items are returned.
			int iSkips = 0;

			if (inArguments.ContainsKey("Skip") == false)
				inArguments.Add("Skip", "0");

			while (true)
			{
				// This also overwrites any "Skip" the caller supplied, so paging always starts at
				// 0; the caller's dictionary is changed in place and keeps the last offset
				// afterwards.
				inArguments["Skip"] = iSkips.ToString();

				UCSResultInfo sResultInfo = inUCSRestClient.Get(inURI, inArguments);
				// Only a 400 status throws here; any other status goes on to have its content
				// parsed.
				if (sResultInfo.HttpStatus == HttpStatusCode.BadRequest)
					throw sResultInfo.UCSBadRequestException;

				JsonMembers<T> sJsonMembers = GetObject(sResultInfo.Content);
				sTemp.AddRange(sJsonMembers.Members);

				// When hasNext is false the loop ends, and that last page's items have already
				// been added.
				if (sJsonMembers.hasNext == false)
					break;
				else
					iSkips += sJsonMembers.Members.Length;
			}

			return sTemp.ToArray();
		}
		public static JsonMembers<T> GetObject(string inJsonString)
		{
			return Deserialize<JsonMembers<T>>(inJsonString);
		}
		public static string GetJsonString(JsonMembers<T> inJsonMembers)
		{
			return Serialize<JsonMembers<T>>(inJsonMembers);
		}

		#endregion

		#region Constructor

		public JsonMembers() : base()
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

		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public T[] Members
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool hasNext
		{
			get;
			set;
		}
		#endregion
	}
}
