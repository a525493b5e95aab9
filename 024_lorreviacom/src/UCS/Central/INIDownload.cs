/*
 * Holds one node's download settings: an encrypted first record of owner, node, cloud and feature
 * fields, and an optional second record naming a web gate host and port. The file and array
 * constructors decode the first record through the EncodeString setter, then choose how to build
 * the web gate from its result. GetEncodeString writes the record back in the same slot layout,
 * and the setter fills any missing trailing slots with defaults. SaveINIAgentENV copies the
 * settings into the static INIAgentENV and saves it, after deleting two other INI files when the
 * node's identity has changed.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using TextReader=lorrevia.com.Bridge.Common.TextReader;

namespace lorrevia.com.UCS.Central{
	public class INIDownload{
		#region メンバ変数
		public const string c_DefaultFileName="UCSDownload.ini";
		/// <summary>
		/// The only version the EncodeString setter accepts; the parameterless constructor stamps
		/// it so a new instance encodes as current.
		/// </summary>
		private const string c_CurrentFileVersion="010001";

		/// <summary>
		/// Set when the decoded version differs from the current one; the setter then stops at
		/// once, so every other field keeps its default (null or false).
		/// </summary>
		private bool m_InvalidFileVersion;
		private string m_FileVersion;
		private string m_OwnerID;
		private string m_OwnerCD;
		private string m_NodeID;
		private string m_WebServicePassword;
		private bool   m_UseIntelligence;
		private bool   m_UsePing;
		private bool   m_UseHttp;
		private bool   m_UseTCPPort;
		private bool   m_IsUniversalOwner;
		private bool   m_IsMultiInstanceNode;
		private AgentNodeTypeCode   m_AgentNodeType;
		private AgentSalesNodeTypeCode   m_AgentSalesNodeType;
		private string m_CloudID;
		/// <summary>
		/// Fallback cloud code for records with fewer than 16 items; records with fewer than 15
		/// items also derive CloudID from it through Code_CloudCD.GetID.
		/// </summary>
		private const string  c_CloudCDDefault="mercury";
		private string m_CloudCD;
		private bool   m_UseCustomWatch;
		#endregion
		#region プロパティ
		public bool InvalidFileVersion{ get{return m_InvalidFileVersion;} }
		public string FileVersion{ get{return m_FileVersion;} }
		public string OwnerID{ get{return m_OwnerID;} set{m_OwnerID=value;} }
		public string OwnerCD{ get{return m_OwnerCD;} set{m_OwnerCD=value;} }
		public string NodeID{ get{return m_NodeID;} set{m_NodeID=value;} }
		public string WebServicePassword{ get{return m_WebServicePassword;} set{m_WebServicePassword=value;} }
		public bool UseIntelligence{ get{return m_UseIntelligence;} set{m_UseIntelligence=value;} }
		public bool UsePing{ get{return m_UsePing;} set{m_UsePing=value;} }
		public bool UseHttp{ get{return m_UseHttp;} set{m_UseHttp=value;} }
		public bool UseTCPPort{ get{return m_UseTCPPort;} set{m_UseTCPPort=value;} }
		public bool IsUniversalOwner{ get{return m_IsUniversalOwner;} set{m_IsUniversalOwner=value;} }
		public bool IsMultiInstanceNode{ get{return m_IsMultiInstanceNode;} set{m_IsMultiInstanceNode=value;} }
		public AgentNodeTypeCode AgentNodeType{ get{return m_AgentNodeType;} set{m_AgentNodeType=value;} }
		public AgentSalesNodeTypeCode AgentSalesNodeType{ get{return m_AgentSalesNodeType;} set{m_AgentSalesNodeType=value;} }
		public string CloudID{ get{return m_CloudID;} set{m_CloudID=value;} }
		public string CloudCD{ get{return m_CloudCD;} set{m_CloudCD=value;} }
		public bool UseCustomWatch{ get{return m_UseCustomWatch;} set{m_UseCustomWatch=value;} }

		/// <summary>
		/// Left null when the file version is invalid, so callers must check InvalidFileVersion
		/// before using it.
		/// </summary>
		public INIDownload_WebGate INIDownload_WebGate{ get; private set; }
		#endregion
		#region コンストラクタ
		public INIDownload(){ m_FileVersion=c_CurrentFileVersion; }
		/// <summary>
		/// Throws UserException if the file is missing or has no first line; a second line is
		/// required only when the first record decodes as current and UseIntelligence is false.
		/// </summary>
		public INIDownload(string inFilePath){
			FileInfo  l_FileInfo=new FileInfo(inFilePath);
			if(!l_FileInfo.Exists) throw new UserException("File Not Found : "+l_FileInfo.FullName);

			using(TextReader  l_TextReader=new TextReader(l_FileInfo.FullName,System.Text.Encoding.UTF8)){
				if(!l_TextReader.Read()) throw new UserException("1st Record Not Found : "+l_FileInfo.FullName);
				EncodeString=l_TextReader.Line;
				// With an invalid version no web gate is built and the second line is not read.
				if(m_InvalidFileVersion) return;
				//WebGate
				if(this.UseIntelligence){
					this.INIDownload_WebGate=new INIDownload_WebGate("127.0.0.1",80);
					return;
				}
				if(!l_TextReader.Read()) throw new UserException("2nd Record Not Found : "+l_FileInfo.FullName);
				this.INIDownload_WebGate=new INIDownload_WebGate(l_TextReader.Line);
			}
		}
		/// <summary>
		/// Follows the same steps as the file constructor: element 0 is the encoded record and
		/// element 1 the web gate string.
		/// </summary>
		public INIDownload(string[] inRecords){
			if(inRecords.Length==0) throw new UserException("1st Record Not Found");

			EncodeString=inRecords[0];
			if(m_InvalidFileVersion) return;
			//WebGate
			if(this.UseIntelligence){
				this.INIDownload_WebGate=new INIDownload_WebGate("127.0.0.1",80);
				return;
			}
			if(inRecords.Length<2) throw new UserException("2nd Record Not Found");
			this.INIDownload_WebGate=new INIDownload_WebGate(inRecords[1]);
		}
		#endregion
		#region メソッド
		/// <summary>
		/// Fills 23 of the 24 slots. Slots 7 to 10 are always False and slots 20 to 22 always True;
		/// the setter never reads them back. inFIPS is passed straight to CryptoP1.Encode.
		/// </summary>
		public string GetEncodeString(bool inFIPS){
			BSTRX  l_BSTRX=new BSTRX(24);
			l_BSTRX[0]=m_FileVersion;						//Ver.010001
			l_BSTRX[1]=m_OwnerID;
			l_BSTRX[2]=m_OwnerCD;
			l_BSTRX[3]=m_NodeID;
			l_BSTRX[4]=m_WebServicePassword;
			l_BSTRX[5]=m_UseIntelligence.ToString();
			l_BSTRX[6]=m_UsePing.ToString();
			l_BSTRX[7]=bool.FalseString;					//Ver.010000
			l_BSTRX[8]=bool.FalseString;					//Ver.010000
			l_BSTRX[9]=bool.FalseString;					//Ver.010000
			l_BSTRX[10]=bool.FalseString;					//Ver.010000
			l_BSTRX[11]=m_IsUniversalOwner.ToString();			//Ver.010001
			l_BSTRX[12]=m_IsMultiInstanceNode.ToString();		//Ver.010001
			l_BSTRX[13]=((int)m_AgentNodeType).ToString();		//Ver.010001
			l_BSTRX[14]=m_CloudID;					//Ver.010001
			l_BSTRX[15]=m_CloudCD;					//Ver.010001
			l_BSTRX[16]=m_UseHttp.ToString();			//Ver.010001
			l_BSTRX[17]=((int)m_AgentSalesNodeType).ToString();		//Ver.010001
			l_BSTRX[18]=m_UseCustomWatch.ToString();		//Ver.010001
			l_BSTRX[19]=m_UseTCPPort.ToString();			//Ver.010001
			l_BSTRX[20]=bool.TrueString;					//Ver.010001
			l_BSTRX[21]=bool.TrueString;					//Ver.010001
			l_BSTRX[22]=bool.TrueString;					//Ver.010001
			// Uses the same CryptoP1 key name as the setter, so a string from this getter decodes
			// in the setter.
			CryptoP1  l_CryptoP1=new CryptoP1(c_DefaultFileName);
			return l_CryptoP1.Encode(l_BSTRX.Plain,inFIPS);
		}
		/// <summary>
		/// The getter always encodes without FIPS; call GetEncodeString(true) to get the other
		/// form.
		/// </summary>
		public string EncodeString{
			get{ return GetEncodeString(false); }
			set{ 
				BSTRX   l_BSTRX=new BSTRX(	new CryptoP1(c_DefaultFileName).Decode(value),
											BSTRX.StringStyle.Plain);

				m_FileVersion=l_BSTRX[0];
				// The version is checked before any other slot, so a record from another layout is
				// never parsed field by field.
				if(m_FileVersion!=c_CurrentFileVersion){
					m_InvalidFileVersion=true;
					return;
				}
				m_OwnerID=l_BSTRX[1];
				m_OwnerCD=l_BSTRX[2];
				m_NodeID=l_BSTRX[3];
				m_WebServicePassword=l_BSTRX[4];
				// bool.Parse accepts only True or False in any letter case, and throws
				// FormatException on anything else.
				m_UseIntelligence=bool.Parse(l_BSTRX[5]);
				m_UsePing=bool.Parse(l_BSTRX[6]);

				// Each later field is optional and takes a default when the record is too short.
				// For example, a 14-item record reads AgentNodeType from slot 13, sets CloudCD to
				// the default, UseHttp to false, and the sales type from the node type.
				if(l_BSTRX.Items.Length<12) m_IsUniversalOwner=false;
				else m_IsUniversalOwner=bool.Parse(l_BSTRX[11]);
				if(l_BSTRX.Items.Length<13) m_IsMultiInstanceNode=false;
				else m_IsMultiInstanceNode=bool.Parse(l_BSTRX[12]);
				if(l_BSTRX.Items.Length<14) m_AgentNodeType=AgentNodeTypeCode.Windows;
				else m_AgentNodeType=(AgentNodeTypeCode)int.Parse(l_BSTRX[13]);
				if(l_BSTRX.Items.Length<15) m_CloudID=Code_CloudCD.GetID(c_CloudCDDefault);
				else m_CloudID=l_BSTRX[14];
				if(l_BSTRX.Items.Length<16) m_CloudCD=c_CloudCDDefault;
				else m_CloudCD=l_BSTRX[15];
				if(l_BSTRX.Items.Length<17) m_UseHttp=false;
				else m_UseHttp=bool.Parse(l_BSTRX[16]);
				// The default depends on m_AgentNodeType, so this line must stay after the line
				// that sets the node type.
				if(l_BSTRX.Items.Length<18) m_AgentSalesNodeType = INIAgentENV.GetDefaultAgentSalesNodeType(m_AgentNodeType);
				else{
					// Values other than the two remapped ones are cast directly, with no check
					// that they name a defined member.
					int l_AgentSalesNodeType=int.Parse(l_BSTRX[17]);
					//読んでみて190, 290 の場合は AgentSalesNodeTypeCode.Windows or AgentSalesNodeTypeCode.Linux に変換する
					if(l_AgentSalesNodeType == 190) m_AgentSalesNodeType=AgentSalesNodeTypeCode.Windows;
					else if(l_AgentSalesNodeType == 290) m_AgentSalesNodeType=AgentSalesNodeTypeCode.Linux;
					else
						m_AgentSalesNodeType=(AgentSalesNodeTypeCode)l_AgentSalesNodeType;
				}

				if(l_BSTRX.Items.Length<19) m_UseCustomWatch=false;
				else m_UseCustomWatch=bool.Parse(l_BSTRX[18]);
				if(l_BSTRX.Items.Length<20) m_UseTCPPort=false;
				else m_UseTCPPort=bool.Parse(l_BSTRX[19]);
				
			}
		}
		/// <summary>
		/// Requires INIDownload_WebGate to be set, which happens only after a current-version
		/// record has been decoded.
		/// </summary>
		public void SaveINIAgentENV(){
			SaveINIAgentENV(this.INIDownload_WebGate.FQDN,this.INIDownload_WebGate.Port);
		}
		public void SaveINIAgentENV(string inWebGateFQDN,int inWebGatePort){
			// Must run before the assignments below, because it compares the values INIAgentENV
			// holds before they are overwritten.
			doRemoveINIFile();
            INIAgentENV.CloudID=this.CloudID;
            INIAgentENV.CloudCD=this.CloudCD;
			INIAgentENV.OwnerID=this.OwnerID;
			INIAgentENV.OwnerCD=this.OwnerCD;
			INIAgentENV.NodeID=this.NodeID;
			INIAgentENV.AgentNodeType=this.AgentNodeType;
			INIAgentENV.AgentSalesNodeType=this.AgentSalesNodeType;
			INIAgentENV.WebServicePassword=this.WebServicePassword;
			INIAgentENV.UseIntelligence=this.UseIntelligence;
			INIAgentENV.UsePing=this.UsePing;
			INIAgentENV.UseHttp=this.UseHttp;
			INIAgentENV.UseTCPPort=this.UseTCPPort;
			INIAgentENV.UseCustomWatch=this.UseCustomWatch;
			INIAgentENV.IsUniversalOwner=this.IsUniversalOwner;
			INIAgentENV.IsMultiInstanceNode=this.IsMultiInstanceNode;
			INIAgentENV.WebGate=new INIAgentENV_WebGate(inWebGateFQDN,inWebGatePort);
			INIAgentENV.Save();
		}
		/// <summary>
		/// Cloud, owner and node IDs that all match mean the same node, so its other INI files are
		/// kept; any difference deletes both files.
		/// </summary>
		private void doRemoveINIFile(){
			if(INIAgentENV.CloudID==this.CloudID &&
				INIAgentENV.OwnerID==this.OwnerID &&
				INIAgentENV.NodeID==this.NodeID) return;
			doRemoveINIFile("UCSInstanceENV.ini");
			doRemoveINIFile("UCSDefineUp.ini");
		}

		private void doRemoveINIFile(string inFileName){
			// Missing files are skipped, so deleting a file that is already gone is not an error.
			INIFile  l_INIFile=new INIFile(inFileName,false,false);
			if(!l_INIFile.INIAttribute.Exists) return;
			l_INIFile.Delete();
		}
		#endregion
	}///class INIDownload
}///namespace
