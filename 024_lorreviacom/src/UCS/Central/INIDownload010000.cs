/*
 * Reads and writes a download record in the 010000 layout. That layout puts the web service host
 * and port inside the single encrypted record, instead of in a separate web gate record. The file
 * constructor decodes only the first line through the EncodeString setter, and the getter encodes
 * the same nine slots back with the same CryptoP1 key name.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Common;
using TextReader=lorrevia.com.Bridge.Common.TextReader;

namespace lorrevia.com.UCS.Central{
	//2016/12/20 Add
	public class INIDownload010000{
		#region メンバ変数
		public const string c_DefaultFileName="UCSDownload.ini";
		/// <summary>
		/// Stamped by the parameterless constructor only; the setter stores whatever version the
		/// record holds and does not compare it.
		/// </summary>
		public const string c_CurrentVersion="010000";
		private string m_FileVersion;
		private string m_OwnerID;
		private string m_OwnerCD;
		private string m_NodeID;
		private string m_WebServiceFQDN;
		private int m_WebServicePort;
		private string m_WebServicePassword;
		private bool   m_UsePing;
		#endregion
		#region プロパティ
		public string FileVersion{ get{return m_FileVersion;} }
		public string OwnerID{ get{return m_OwnerID;} set{m_OwnerID=value;} }
		public string OwnerCD{ get{return m_OwnerCD;} set{m_OwnerCD=value;} }
		public string NodeID{ get{return m_NodeID;} set{m_NodeID=value;} }
		public string WebServiceFQDN{ get{return m_WebServiceFQDN;} set{m_WebServiceFQDN=value;} }
		public int WebServicePort{ get{return m_WebServicePort;} set{m_WebServicePort=value;} }
		public string WebServicePassword{ get{return m_WebServicePassword;} set{m_WebServicePassword=value;} }
		public bool UsePing{ get{return m_UsePing;} set{m_UsePing=value;} }
		#endregion
		#region コンストラクタ
		public INIDownload010000(){ m_FileVersion=c_CurrentVersion; }
		public INIDownload010000(string inFilePath){
			FileInfo  l_FileInfo=new FileInfo(inFilePath);
			if(!l_FileInfo.Exists) throw new UserException("File Not Found : "+l_FileInfo.FullName);

			using(TextReader  l_TextReader=new TextReader(l_FileInfo.FullName,System.Text.Encoding.UTF8)){
				// Throws UserException when the file is empty; any lines after the first are
				// ignored.
				if(!l_TextReader.Read()) throw new UserException("Record Not Found : "+l_FileInfo.FullName);
				EncodeString=l_TextReader.Line;
			}
		}
		#endregion
		#region メソッド
		public string EncodeString{
			get{
				// Slot 8 is always written as False, and the setter skips it.
				BSTRX  l_BSTRX=new BSTRX(9);
				l_BSTRX[0]=m_FileVersion;
				l_BSTRX[1]=m_OwnerID;
				l_BSTRX[2]=m_OwnerCD;
				l_BSTRX[3]=m_NodeID;
				l_BSTRX[4]=m_WebServiceFQDN;
				l_BSTRX[5]=m_WebServicePort.ToString();
				l_BSTRX[6]=m_WebServicePassword;
				l_BSTRX[7]=m_UsePing.ToString();
				l_BSTRX[8]=bool.FalseString;
				CryptoP1  l_CryptoP1=new CryptoP1(c_DefaultFileName);
				// Encode is called without a FIPS argument, unlike in INIDownload.
				return l_CryptoP1.Encode(l_BSTRX.Plain);
			}
			set{ 
				// A record with fewer than eight items, a port that is not an integer or a flag
				// other than True or False makes this setter throw. No version check is made.
				BSTRX   l_BSTRX=new BSTRX(	new CryptoP1(c_DefaultFileName).Decode(value),
											BSTRX.StringStyle.Plain);
				m_FileVersion=l_BSTRX[0];
				m_OwnerID=l_BSTRX[1];
				m_OwnerCD=l_BSTRX[2];
				m_NodeID=l_BSTRX[3];
				m_WebServiceFQDN=l_BSTRX[4];
				m_WebServicePort=int.Parse(l_BSTRX[5]);
				m_WebServicePassword=l_BSTRX[6];
				m_UsePing=bool.Parse(l_BSTRX[7]);
				//l_BSTRX[8]はSecurityLayerを使わないのでチェックしない
			}
		}
		#endregion
	}///class INIDownload010000
}///namespace
