/*
 * Data contract for one module version. It covers identity, a time span, launch settings (path,
 * arguments, environment variables, console encodings, accepted return codes, completion and abort
 * expressions), descriptive text, and the size and piece layout of the stored content. Times
 * travel as numbers in StartTime, EndTime and EntryTime. The matching _UTCDateTime properties are
 * left out of serialization and convert through the JsonBase GetUTCDateTime and GetTimeNumber
 * helpers on every get and set, so they hold no separate state.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonModuleVersion : JsonBase
	{
		#region Method

		public static JsonModuleVersion GetObject(string inJsonString)
		{
			return Deserialize<JsonModuleVersion>(inJsonString);
		}
		public static string GetJsonString(JsonModuleVersion inJsonModuleVersion)
		{
			return Serialize<JsonModuleVersion>(inJsonModuleVersion);
		}

		#endregion

		#region Constructor

		public JsonModuleVersion() : base()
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
		public string ModuleVersionID
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleID
		{
			get;
			set;
		}
		/// <summary>
		/// Optional in incoming JSON, but always written on output, 0 included.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public long StartTime
		{
			get;
			set;
		}
		/// <summary>
		/// A set rewrites StartTime, so this view and the number cannot drift apart.
		/// </summary>
		[IgnoreDataMember()]
		public UTCDateTime StartTime_UTCDateTime
		{
			get
			{
				return GetUTCDateTime(StartTime);
			}
			set
			{
				StartTime = GetTimeNumber(value);
			}
		}
		/// <summary>
		/// EndTime is nullable, so its view uses the _Null variants of the conversion helpers
		/// rather than the ones StartTime uses; output omits it when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public long? EndTime
		{
			get;
			set;
		}
		[IgnoreDataMember()]
		public UTCDateTime EndTime_UTCDateTime
		{
			get
			{
				return GetUTCDateTime_Null(EndTime);
			}
			set
			{
				EndTime = GetTimeNumber_Null(value);
			}
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public string ModuleVersionString
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public int ModuleEditionNumber
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public long EntryTime
		{
			get;
			set;
		}
		/// <summary>
		/// Works the same way as the StartTime view, but EntryTime is required in incoming JSON.
		/// </summary>
		[IgnoreDataMember()]
		public UTCDateTime EntryTime_UTCDateTime
		{
			get
			{
				return GetUTCDateTime(EntryTime);
			}
			set
			{
				EntryTime = GetTimeNumber(value);
			}
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleRelativePath
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string Arguments
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public JsonVariable[] EnvironmentVariables
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonConsoleEncodingCode StandardOutputEncoding
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonConsoleEncodingCode StandardErrorOutputEncoding
		{
			get;
			set;
		}
		/// <summary>
		/// Accepted return codes as a number array, required on input and left out of output when
		/// null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public int[] AcceptReturnCDs
		{
			get;
			set;
		}
		/// <summary>
		/// Read-only and not serialized: joins AcceptReturnCDs into one CSV string through
		/// Code_LB4BaseInts.MergeCSVString.
		/// </summary>
		[IgnoreDataMember()]
		public string AcceptReturnCDsString
		{
			get
			{
				return Bridge.Common.Code_LB4BaseInts.MergeCSVString(AcceptReturnCDs);
			}
		}
		/// <summary>
		/// Both expressions are optional on input but always emitted, so a null is written
		/// explicitly rather than dropped.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public string CompleteExpression
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public string AbortExpression
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool CheckStandardErrorOutput
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool SkipDataDecode
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool SkipDataEncode
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleDescription
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleURL
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string VersionDescription
		{
			get;
			set;
		}
		/// <summary>
		/// ModuleLength, PieceCount and PieceSizeMB are always written, 0 included.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public long ModuleLength
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string BaseKey
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public int PieceCount
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public int PieceSizeMB
		{
			get;
			set;
		}
		#endregion
	}
}
