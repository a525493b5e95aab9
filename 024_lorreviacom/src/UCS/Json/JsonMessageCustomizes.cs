/*
 * Parses and writes the JSON list of message customizations, with hasNext carried alongside the
 * array. Parsing goes through DataContractJsonSerializer, sorts the entries with
 * JsonMessageCustomize.Compare and rejects a repeated MessageCD, so a returned object holds a
 * sorted array without duplicate codes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using lorrevia.com.BCL.DB;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	public class JsonMessageCustomizes : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonMessageCustomizes GetObject( string inJsonString )
		{
			var	dSer = new DataContractJsonSerializer( typeof( JsonMessageCustomizes ) );
			// The string is fed to the serializer as UTF-16 bytes, an encoding its JSON reader
			// detects from the bytes.
			var	mStrm = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );
			var	uMem = dSer.ReadObject( mStrm );
			var	ret = (JsonMessageCustomizes) uMem;
			var	tran = new List< JsonMessageCustomize >( ret.MessageCustomizes );

			tran.Sort( JsonMessageCustomize.Compare );
			ret.MessageCustomizes = tran.ToArray();
			// Only neighbours are compared, so this relies on Compare placing equal codes
			// together; for codes A, B, B the check at i = 2 throws "Duplicated MessageCD:B",
			// while an empty or one-item array passes.
			for ( int i = 1; i < ret.MessageCustomizes.Length; ++i )
			{
				if ( ret.MessageCustomizes[ i - 1 ].MessageCD == ret.MessageCustomizes[ i ].MessageCD ) throw new JsonCheckException( "Duplicated MessageCD:" + ret.MessageCustomizes[ i ].MessageCD );
			}

			return ret;
		}

		public static new string GetJsonString( JsonMessageCustomizes inJsonMessageCustomizes )
		{
			var	dSer = new DataContractJsonSerializer( typeof( JsonMessageCustomizes ) );
			var	mStrm = new MemoryStream();
		
			dSer.WriteObject( mStrm, inJsonMessageCustomizes );
			mStrm.Position = 0;

			return	new StreamReader( mStrm ).ReadToEnd();
		}

		public JsonMessageCustomizes()
		{
		}

		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		[DataMember()]
		public JsonMessageCustomize[] MessageCustomizes
		{
			get; set;
		}

		[DataMember()]
		public bool hasNext
		{
			get; set;
		}
	}
}
