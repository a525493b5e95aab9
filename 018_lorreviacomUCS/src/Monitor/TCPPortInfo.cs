/*
 * Holds one port-watch target: a host name, a TCP or UDP type and a port number. It converts the
 * target to and from a four-field CSV string whose first field is a fixed header.
 */
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
	/// <summary>ポート情報を保持するクラスです</summary>
	public class TCPPortInfo
	{
		/// <summary>ポートタイプを定義した列挙型です。数値はそのままエンコードに使われます。</summary>
		public enum PortTypeCode
		{
			TCP = 100
			,UDP = 200
		}

		/// <summary>
		/// Written as the first field on encode; decoding rejects any string whose first field
		/// differs.
		/// </summary>
		private const string c_Header = "/TCPPortWatch/";

		/// <summary>対象のFQDNです</summary>
		public string FQDN { get; set; }

		/// <summary>対象のポートの種類です、列挙型です</summary>
		public PortTypeCode PortType { get; set; }

		/// <summary>対象のポート番号です</summary>
		public int PortNumber { get; set; }

		/// <summary>デフォルトコンストラクタです</summary>
		public TCPPortInfo()
		{
			doClear();
		}

		/// <summary>初期化メソッドです</summary>
		private void doClear()
		{
			FQDN = string.Empty;
			PortType = PortTypeCode.TCP;
			PortNumber = 0;
		}

		/// <summary>エンコード文字列を指定して初期化するコンストラクタです</summary>
		/// <param name="inEncodeString">初期化するエンコード文字列</param>
		public TCPPortInfo(string inEncodeString)
		{
			EncodeString = inEncodeString;
		}

		/// <summary>エンコード文字列プロパティです</summary>
		public string EncodeString
		{
			get
			{
				CSV t_CSV = new CSV(4);
				t_CSV[0] = c_Header;
				t_CSV[1] = FQDN;
				// The enum's numeric value is written, so UDP becomes "200".
				t_CSV[2] = ((int)PortType).ToString();
				t_CSV[3] = PortNumber.ToString();
				return t_CSV.Plain;
			}
			private set
			{
				// Null or empty input gives the defaults: an empty FQDN, TCP and port 0.
				if (string.IsNullOrEmpty(value)) { doClear(); return; } // 空の時は初期化
				CSV t_CSV = new CSV(value, CSV.StringStyle.Plain);
				// The numbers 1 to 4 in the errors tell which check failed: field count, header,
				// port type or port number.
				if (t_CSV.Items.Length != 4) { throw new UserException("Endpoint_TCPPortInfo EncodeString Error 1:" + value); }
				if (t_CSV[0] != c_Header){ throw new UserException("Endpoint_TCPPortInfo EncodeString Error 2:" + value); }
				FQDN = t_CSV[1];
				PortTypeCode t_PortType;
				// The type field must parse as a number into PortTypeCode, such as "100" for TCP.
				if (!EnumMethod.TryParse_Number(t_CSV[2], out t_PortType)) { throw new UserException("Endpoint_TCPPortInfo EncodeString Error 3:" + value); }
				PortType = t_PortType;
				int t_Int;
				if (!int.TryParse(t_CSV[3], out t_Int)) { throw new UserException("Endpoint_TCPPortInfo EncodeString Error 4:" + value); }
				PortNumber = t_Int;
			}
		}

	}
}
