/*
 * Holds one node's settings, carried as an encrypted record with an optional second record for the
 * WebGate connection, and copies them into INIAgentENV. The record constructors pass the first
 * record to the EncodeString setter. That setter decrypts it with CryptoP1 keyed on
 * c_DefaultFileName, splits it into BSTRX items and fills the fields by position. If the version
 * item matches, the second record is parsed into INIDownload_WebGate, unless intelligence mode is
 * on. GetEncodeString writes the same positions back and encrypts them. SaveINIAgentENV first
 * removes stale instance files when the cloud, owner or node identity changes, then writes every
 * setting into INIAgentENV and saves it.
 */
using System;
using System.IO;
using System.Text;
using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central {
	/// <summary>
	/// ダウンロードPCから頂いた情報ファイルクラス
	/// <para>WEBGATEの情報はUCSUrlに保存されます。</para>
	/// <para>UCSUrlの設定値は、INIAgentENVに保存されます。</para>
	/// </summary>
	public class INIDownload {
		#region path/character定義
		/// <summary>情報ファイルのファイル名</summary>
		public const string c_DefaultFileName = "UCSDownload.ini";
		#endregion

		/// <summary>情報ファイルのバージョン</summary>
		private const string c_CurrentFileVersion = "010001";

		#region プロパティ
		/// <summary>
		/// Set to true only by the EncodeString setter when item 0 differs from
		/// c_CurrentFileVersion; nothing here sets it back to false, so a later valid decode on the
		/// same instance still reports true.
		/// </summary>
		private bool m_InvalidFileVersion;
		/// <summary>
		/// 無効な情報ファイルのバージョン
		/// <para>0と1行目、CurrentFileVersionでないとき有効な値となります。</para>
		/// </summary>
		public bool InvalidFileVersion { get { return m_InvalidFileVersion; } }
		/// <summary>
		/// The setter stores item 0 before comparing it, so after a mismatch this holds the version
		/// text that was read, while every other field keeps its prior value.
		/// </summary>
		private string m_FileVersion;
		/// <summary>
		/// 情報ファイルのバージョン
		/// <para>EncodeStringにより内容を設定した場合、0と1行目、CurrentFileVersionでない場合、空文字となります。</para>
		/// </summary>
		public string FileVersion { get { return m_FileVersion; } }

		/// <summary>
		/// OwnerID, OwnerCD, NodeID and WebServicePassword occupy items 1 to 4 of the record and
		/// are read without any length check.
		/// </summary>
		private string m_OwnerID;
		/// <summary>
		/// オーナー識別名
		/// <para>EncodeStringにより内容を設定した場合、0と1行目、CurrentFileVersionでない場合、空文字となります。</para>
		/// </summary>
		public string OwnerID { get { return m_OwnerID; } set { m_OwnerID = value; } }

		private string m_OwnerCD;
		/// <summary>
		/// オーナーコード
		/// <para>EncodeStringにより内容を設定した場合、0と1行目、CurrentFileVersionでない場合、空文字となります。</para>
		/// </summary>
		public string OwnerCD { get { return m_OwnerCD; } set { m_OwnerCD = value; } }

		private string m_NodeID;
		/// <summary>
		/// ノード識別名
		/// <para>EncodeStringにより内容を設定した場合、0と1行目、CurrentFileVersionでない場合、空文字となります。</para>
		/// </summary>
		public string NodeID { get { return m_NodeID; } set { m_NodeID = value; } }

		private string m_WebServicePassword;
		/// <summary>
		/// WebサービスPW
		/// <para>EncodeStringにより内容を設定した場合、0と1行目、CurrentFileVersionでない場合、null/Nothingとなります。</para>
		/// </summary>
		public string WebServicePassword { get { return m_WebServicePassword; } set { m_WebServicePassword = value; } }
		private bool m_UseIntelligence;
		/// <summary>
		/// インテリジェントモードを使用するか
		/// <para>EncodeStringにより内容を設定した場合、0と1行目、CurrentFileVersionでない場合、false/Falseとなります。</para>
		/// </summary>
		public bool UseIntelligence { get { return m_UseIntelligence; } set { m_UseIntelligence=value; } }
		/// <summary>
		/// Item 6, read unconditionally like items 1 to 5.
		/// </summary>
		private bool m_UsePing;
		/// <summary>
		/// 死活確認パケットを使用するか
		/// <para>EncodeStringにより内容を設定した場合、0と1行目、CurrentFileVersionでない場合、false/Falseとなります。</para>
		/// </summary>
		public bool UsePing { get { return m_UsePing; } set { m_UsePing = value; } }

		/// <summary>
		/// Item 16; false when the record has fewer than 17 items.
		/// </summary>
		private bool m_UseHttp;
		/// <summary>
		/// httpで接続するか
		/// </summary>
		public bool UseHttp { get { return m_UseHttp; } set { m_UseHttp = value; } }

		/// <summary>
		/// Item 19; false when the record has fewer than 20 items.
		/// </summary>
		private bool m_UseTCPPort;
		/// <summary>
		/// ポート番号を使用して直接ノードで通信するか
		/// </summary>
		public bool UseTCPPort { get { return m_UseTCPPort; } set { m_UseTCPPort = value; } }

		/// <summary>
		/// Item 11; false when the record has fewer than 12 items.
		/// </summary>
		private bool m_IsUniversalOwner;
		/// <summary>
		/// 汎用オーナで数万ノードを管理するか
		/// </summary>
		public bool IsUniversalOwner { get { return m_IsUniversalOwner; } set { m_IsUniversalOwner = value; } }

		/// <summary>
		/// Item 12; false when the record has fewer than 13 items.
		/// </summary>
		private bool m_IsMultiInstanceNode;
		/// <summary>
		/// 複数インスタンスを同時起動できる多機能ノードか
		/// </summary>
		public bool IsMultiInstanceNode { get { return m_IsMultiInstanceNode; } set { m_IsMultiInstanceNode = value; } }

		/// <summary>
		/// Item 13, stored as the enum's integer value; Windows when the record has fewer than 14
		/// items.
		/// </summary>
		private AgentNodeTypeCode m_AgentNodeType;
		/// <summary>
		/// エージェントノードタイプ
		/// </summary>
		public AgentNodeTypeCode AgentNodeType { get { return m_AgentNodeType; } set { m_AgentNodeType = value; } }

		/// <summary>
		/// Item 17, stored as an integer; see the setter for the values it remaps.
		/// </summary>
		private AgentSalesNodeTypeCode m_AgentSalesNodeType;
		/// <summary>
		/// エージェントノード販売タイプ
		/// </summary>
		public AgentSalesNodeTypeCode AgentSalesNodeType { get { return m_AgentSalesNodeType; } set { m_AgentSalesNodeType = value; } }

		/// <summary>
		/// Fallback for records too short to carry items 14 and 15; it is used directly as CloudCD
		/// and converted through Code_CloudCD.GetID for CloudID.
		/// </summary>
		private const string c_CloudCDDefault = "mercury";
		/// <summary>
		/// Item 14; with fewer than 15 items it is derived from c_CloudCDDefault.
		/// </summary>
		private string m_CloudID;
		/// <summary>
		/// クラウド識別名
		/// </summary>
		public string CloudID { get { return m_CloudID; } set { m_CloudID = value; } }
		/// <summary>
		/// Item 15; c_CloudCDDefault when the record has fewer than 16 items.
		/// </summary>
		private string m_CloudCD;
		/// <summary>
		/// クラウドCD
		/// <para>EncodeStringにより内容を設定した場合、15以降番目、CurrentFileVersionでない場合、"mercury"になります。</para>
		/// </summary>
		public string CloudCD { get { return m_CloudCD; } set { m_CloudCD = value; } }

		/// <summary>
		/// Item 18; false when the record has fewer than 19 items.
		/// </summary>
		private bool m_UseCustomWatch;
		/// <summary>
		/// カスタム監視サーバを使用しているか
		/// </summary>
		public bool UseCustomWatch { get { return m_UseCustomWatch; } set { m_UseCustomWatch = value; } }

		#region INIDownload_WebGate
		/// <summary>
		/// UCS接続情報ファイルクラス
		/// </summary>
		public INIDownload_WebGate INIDownload_WebGate { get; private set; }
		#endregion
		#endregion

		/// <summary>ダウンロードPCから頂いた情報ファイルクラスのデフォルトコンストラクタ</summary>
		public INIDownload() {
			// 生成直後は正しい情報となる
			m_FileVersion = INIDownload.c_CurrentFileVersion;
		}

		/// <summary>ダウンロードPCから頂いた情報ファイルクラスのコンストラクタ</summary>
		/// <exception cref="UserException">情報ファイルが存在しないとき。 / 1行を取得できないとき。</exception>
		/// <param name="inFilePath">情報ファイルのパス</param>
		public INIDownload(string inFilePath) {
			// A missing file is reported as UserException with the full path rather than a
			// file-system exception.
			FileInfo fileinfo = new FileInfo(inFilePath);
			if (!fileinfo.Exists) {
				throw new UserException("File Not Found : " + fileinfo.FullName);
			}
			lorrevia.com.Bridge.Common.TextReader tr;
			// The using block disposes the reader on every exit, including the early return and
			// the thrown exceptions below.
			using (tr = new lorrevia.com.Bridge.Common.TextReader(fileinfo.FullName, Encoding.UTF8)) {
				#region 暗号化された設定ファイルから、設定値
				if (!tr.Read()) {
					throw new UserException("1st Record Not Found : " + fileinfo.FullName);
				}
				// Decodes and fills all fields; on a version mismatch only m_FileVersion and
				// m_InvalidFileVersion change.
				this.EncodeString = tr.Line;
				if (this.m_InvalidFileVersion) {
					// Leaves INIDownload_WebGate null, so SaveINIAgentENV() without arguments
					// cannot be used on this instance.
					return;//キャンセル
				}
				#endregion
				#region インテリジェントモードはWebGateの情報を使わない
				if (UseIntelligence) {
					this.INIDownload_WebGate = new INIDownload_WebGate("127.0.0.1", 80);
				} else {
					// Only the non-intelligence path needs a second line, and that line must
					// exist.
					if (!tr.Read()) {
						throw new UserException("2nd Record Not Found : " + fileinfo.FullName);
					}
					this.INIDownload_WebGate = new INIDownload_WebGate(tr.Line);
				}
				#endregion
			}
		}

		/// <summary>情報ファイルクラスのコンストラクタ</summary>
		/// <exception cref="UserException">1行を取得できないとき。</exception>
		/// <param name="inRecords">情報ファイルの内容</param>
		public INIDownload(string[] inRecords) {
			#region 暗号化されたユーザ情報から、設定値
			// Mirrors the file constructor: index 0 is the encrypted record and index 1 the
			// WebGate record, which is required only when intelligence mode is off.
			if (inRecords.Length == 0) {
				throw new UserException("1st Record Not Found");
			}
			this.EncodeString = inRecords[0];
			if (m_InvalidFileVersion) {
				return;//キャンセル
			}
			#endregion
			#region インテリジェントモードはWebGateの情報を使わない
			if (UseIntelligence) {
				this.INIDownload_WebGate = new INIDownload_WebGate("127.0.0.1", 80);
			} else {
				// A one-element array is enough when UseIntelligence was decoded as true.
				if (inRecords.Length < 2) {
					throw new UserException("2nd Record Not Found");
				}
				this.INIDownload_WebGate = new INIDownload_WebGate(inRecords[1]);
			}
			#endregion
		}

		/// <summary>暗号化された情報</summary>
		public string GetEncodeString(bool inFIPS) {
			#region Plainの作成
			// Items 0 to 22 are assigned below in the same positions the EncodeString setter
			// reads.
			BSTRX yarashiiPlain = new BSTRX(24);
			yarashiiPlain[0] = m_FileVersion;
			yarashiiPlain[1] = m_OwnerID;
			yarashiiPlain[2] = m_OwnerCD;
			yarashiiPlain[3] = m_NodeID;
			yarashiiPlain[4] = m_WebServicePassword;
			yarashiiPlain[5] = m_UseIntelligence.ToString();
			yarashiiPlain[6] = m_UsePing.ToString();
			// Items 7 to 10 are always written as False and are never read back by the setter.
			yarashiiPlain[7] = bool.FalseString;
			yarashiiPlain[8] = bool.FalseString;
			yarashiiPlain[9] = bool.FalseString;
			yarashiiPlain[10] = bool.FalseString;
			yarashiiPlain[11] = m_IsUniversalOwner.ToString();
			yarashiiPlain[12] = m_IsMultiInstanceNode.ToString();
			yarashiiPlain[13] = ((int)m_AgentNodeType).ToString();
			yarashiiPlain[14] = m_CloudID;
			yarashiiPlain[15] = m_CloudCD;
			yarashiiPlain[16] = m_UseHttp.ToString();
			yarashiiPlain[17] = ((int)m_AgentSalesNodeType).ToString();
			yarashiiPlain[18] = m_UseCustomWatch.ToString();
			yarashiiPlain[19] = m_UseTCPPort.ToString();
			// Items 20 to 22 are always written as True and are likewise not read by the setter.
			yarashiiPlain[20] = bool.TrueString;
			yarashiiPlain[21] = bool.TrueString;
			yarashiiPlain[22] = bool.TrueString;
			#endregion
			// Encoding and decoding both key CryptoP1 on c_DefaultFileName; inFIPS is passed
			// through only here, and the EncodeString getter always passes false.
			return new CryptoP1(INIDownload.c_DefaultFileName).Encode(yarashiiPlain.Plain, inFIPS);
		}
		/// <summary>
		/// 暗号化された情報
		/// </summary>
		public string EncodeString {
			get {
				return GetEncodeString(false);
			}
			set {
				CryptoP1 crypto = new CryptoP1(INIDownload.c_DefaultFileName);
				// Decrypts the text and splits it into positional items.
				BSTRX bstr = new BSTRX(crypto.Decode(value), BSTRX.StringStyle.Plain);
				m_FileVersion = bstr[0];
				// Exact string comparison, so any difference in the version item stops decoding
				// before the owner fields are touched.
				if (m_FileVersion != INIDownload.c_CurrentFileVersion) {
					m_InvalidFileVersion = true;
					return;//キャンセル
				}
				m_OwnerID = bstr[1];
				m_OwnerCD = bstr[2];
				m_NodeID = bstr[3];
				m_WebServicePassword = bstr[4];
				// Boolean.Parse throws FormatException for text other than True or False
				// (case-insensitive), and that exception propagates out of the constructors.
				m_UseIntelligence = Boolean.Parse(bstr[5]);
				m_UsePing = Boolean.Parse(bstr[6]);
				// Each later item is read only if the record is long enough; otherwise the field
				// gets a default. For example, a 14-item record sets node type from item 13,
				// derives CloudID from the default code, sets CloudCD to c_CloudCDDefault, sets
				// UseHttp false, gets the sales type from
				// INIAgentENV.GetDefaultAgentSalesNodeType, and sets UseCustomWatch and UseTCPPort
				// false.
				if (bstr.Items.Length < 12) {
					m_IsUniversalOwner = false;
				} else {
					m_IsUniversalOwner = Boolean.Parse(bstr[11]);
				}
				if (bstr.Items.Length < 13) {
					m_IsMultiInstanceNode = false;
				} else {
					m_IsMultiInstanceNode = Boolean.Parse(bstr[12]);
				}
				if (bstr.Items.Length < 14) {
					m_AgentNodeType = AgentNodeTypeCode.Windows;//デフォルト
				} else {
					// Int32.Parse output is cast straight to the enum, so an integer with no named
					// member is kept as is.
					m_AgentNodeType = (AgentNodeTypeCode)Int32.Parse(bstr[13]);
				}
				if (bstr.Items.Length < 15) {
					// A record this short has no cloud code, so the default cloud code is used.
					m_CloudID = Code_CloudCD.GetID(INIDownload.c_CloudCDDefault);//変換
				} else {
					m_CloudID = bstr[14];
				}
				if (bstr.Items.Length < 16) {
					m_CloudCD = INIDownload.c_CloudCDDefault;
				} else {
					m_CloudCD = bstr[15];
				}
				if (bstr.Items.Length < 17) {
					m_UseHttp = false;
				} else {
					m_UseHttp = Boolean.Parse(bstr[16]);
				}
				if (bstr.Items.Length < 18) {
					m_AgentSalesNodeType = INIAgentENV.GetDefaultAgentSalesNodeType(m_AgentNodeType);
				} else {
					int agentSalesNodeType = Int32.Parse(bstr[17]);
					// 190 and 290 are remapped to the Windows and Linux sales types; any other
					// integer is cast directly.
					if (agentSalesNodeType == 190) {
						m_AgentSalesNodeType = AgentSalesNodeTypeCode.Windows;
					} else if (agentSalesNodeType == 290) {
						m_AgentSalesNodeType = AgentSalesNodeTypeCode.Linux;
					} else {
						m_AgentSalesNodeType = (AgentSalesNodeTypeCode)agentSalesNodeType;
					}
				}
				if (bstr.Items.Length < 19) {
					m_UseCustomWatch = false;
				} else {
					m_UseCustomWatch = Boolean.Parse(bstr[18]);
				}
				if (bstr.Items.Length < 20) {
					m_UseTCPPort = false;
				} else {
					m_UseTCPPort = Boolean.Parse(bstr[19]);
				}
			}
		}

		/// <summary>環境設定ファイル部分を設定する</summary>
  public void SaveINIAgentENV() {
   // Requires INIDownload_WebGate, which only the record constructors set, and only after a
   // version match.
   this.SaveINIAgentENV(this.INIDownload_WebGate.FQDN, this.INIDownload_WebGate.Port);
  }

  /// <summary>環境設定ファイル部分を設定する</summary>
  /// <param name="inWebGateFQDN">WebGateのFQDN名</param>
  /// <param name="inWebGatePort">WebGateの接続ポート番号</param>
  public void SaveINIAgentENV(string inWebGateFQDN, int inWebGatePort) {
    // Must run before the INIAgentENV assignments, because it compares INIAgentENV's current IDs
    // with this object's.
    this.doRemoveINIFile();

    INIAgentENV.CloudID = this.CloudID;
    INIAgentENV.CloudCD = this.CloudCD;
    INIAgentENV.OwnerID = this.OwnerID;
    INIAgentENV.OwnerCD = this.OwnerCD;
    INIAgentENV.NodeID = this.NodeID;
    INIAgentENV.AgentNodeType = this.AgentNodeType;
    INIAgentENV.AgentSalesNodeType = this.AgentSalesNodeType;
    INIAgentENV.WebServicePassword = this.WebServicePassword;
    INIAgentENV.UseIntelligence = this.UseIntelligence;
    INIAgentENV.UsePing = this.UsePing;
    INIAgentENV.UseHttp = this.UseHttp;
    INIAgentENV.UseTCPPort = this.UseTCPPort;
    INIAgentENV.UseCustomWatch = this.UseCustomWatch;
    INIAgentENV.IsUniversalOwner = this.IsUniversalOwner;
    INIAgentENV.IsMultiInstanceNode = this.IsMultiInstanceNode;
    // The WebGate comes from the arguments, not from INIDownload_WebGate, so callers can override
    // the parsed address.
    INIAgentENV.WebGate = new INIAgentENV_WebGate(inWebGateFQDN, inWebGatePort);
    INIAgentENV.Save();
  }

  /// <summary>関連する古い環境設定ファイルを削除する</summary>
  private void doRemoveINIFile() {
   // Same cloud, owner and node means the existing instance files still belong to this node and
   // are kept.
   if (INIAgentENV.CloudID==this.CloudID && INIAgentENV.OwnerID == this.OwnerID && INIAgentENV.NodeID == this.NodeID) {
				return;
			}
			// Any other identity change deletes both UCSInstanceENV.ini and UCSDefineUp.ini.
			doRemoveINIFile("UCSInstanceENV.ini");
			doRemoveINIFile("UCSDefineUp.ini");
		}

		/// <summary>関連する古い環境設定ファイルを削除する</summary>
		/// <param name="inFileName">ファイル名</param>
		private void doRemoveINIFile(string inFileName) {
			// Deletes only when the file exists, so a missing file is not an error.
			INIFile ini = new INIFile(inFileName, false, false);
			if (!ini.INIAttribute.Exists) {
				return;
			}
			ini.Delete();
		}
	}
}
