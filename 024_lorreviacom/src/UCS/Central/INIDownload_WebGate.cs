/*
 * Keeps a web gate host name and port and converts them to and from a four-slot BSTRX string in
 * Base64Extension style. The first slot is a fixed constant and the last one is empty, and
 * decoding reads only the host and port slots.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge;

namespace lorrevia.com.UCS.Central{
	public class INIDownload_WebGate{
		#region メンバ変数
		private string m_FQDN;
		private int m_Port;
		#endregion
		#region プロパティ
		public string FQDN{ get{return m_FQDN;} }
		public int Port{ get{return m_Port;} }
		public string BSTRXString{
			get{
				BSTRX  l_BSTRX=
					new BSTRX(4){
						[0]="00000000000000000000000000000000",
						[1]=m_FQDN,
						[2]=m_Port.ToString(),
						[3]=string.Empty
					};
				return l_BSTRX.Base64Extension;
			}
			set{
				BSTRX  l_BSTRX=new BSTRX(value,BSTRX.StringStyle.Base64Extension);
				m_FQDN=l_BSTRX[1];
				// Throws if slot 2 is not an integer.
				m_Port=int.Parse(l_BSTRX[2]);
			}
		}
		#endregion
		#region コンストラクタ
		public INIDownload_WebGate(string inFQDN,int inPort){
			m_FQDN=inFQDN;
			m_Port=inPort;
		}
		public INIDownload_WebGate(string inBSTRXString){
			BSTRXString=inBSTRXString;
		}
		#endregion
	}///class
}///namespace
