/*
 * Keeps the node's identity in LB4InstanceID.ini as one encrypted value under the InstanceInfo
 * key: owner, node, SID, computer name, node instance GUID and host tag. The INIInstance getter
 * builds the shared instance under a machine-range WaitMutex and then calls RefreshInstanceInfo,
 * so the first access both loads the stored record and rewrites it with current environment
 * values. doLoad decrypts the value, skips a leading prefix and splits the rest into six fields.
 * Save does the reverse, adding a new GUID prefix before encoding, and writes only when the six
 * fields changed.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>INI File(LB4InstanceID.ini)アクセス</summary>
	public class INILB4InstanceID
	{

		///-------------------------------------------------------

		private static INILB4InstanceID s_INIInstance = null;
		private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4AgentInstanceID.INIInstance";

		/// <summary>INI Fileアクセスオブジェクトインスタンス</summary>
		public static INILB4InstanceID INIInstance
		{ 
			get 
			{
				if (s_INIInstance == null)
				{
					using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Machine))
					{
						if (s_INIInstance == null)
						{
							s_INIInstance = new INILB4InstanceID();
							// RefreshInstanceInfo runs inside the lock, so the stored record is
							// reconciled with the current SID, owner and node before any caller
							// receives the instance.
							s_INIInstance.RefreshInstanceInfo();
						}
					}
				}
				return s_INIInstance ;
			} 
		}

		///-------------------------------------------------------
		/// <summary>INIファイル名</summary>
		/// <remarks>ファイル名のみ、ディレクトリは含まない</remarks>
		public const string c_FileName = "LB4InstanceID.ini";

		/// <summary>INIファイル・アクセスオブジェクト</summary>
		private INIFile m_INIFile = null;

		/// <summary>INIファイルのセクション</summary>
		private const string c_InstanceInfo = "InstanceInfo";

		private const string c_Key1 = "KEY1_PLACEHOLDER";
		private const string c_Key2 = "KEY2_PLACEHOLDER";

		///-------------------------------------------------------
		/// <summary>LB4 AgentのHost_Tag_CD(OwnerID、NodeID、Host名から生成)の取得</summary>
		/// <param name="inOwnerID">OwnerID</param>
		/// <param name="inNodeID">NodeID</param>
		/// <param name="inHostName">Host名</param>
		/// <returns>Host_Tag_CD</returns>
		public static string GetHostTag(string inOwnerID, string inNodeID, string inHostName)
		{
			// The hash input is OwnerID + NodeID + the lower-cased host name, joined with no
			// separator. The MD5 bytes are turned into hex and lower-cased, so host names that
			// differ only in case give the same tag. A null inHostName throws on ToLower.
			return global::lorrevia.com.Bridge.Common.ConvertMethod.Byte2HexString(
				global::lorrevia.com.Bridge.Common.ConvertMethod.GetMD5_UTF8(inOwnerID + inNodeID + inHostName.ToLower())).ToLower();
		}

		///-------------------------------------------------------

		/// <summary>LB4サービスのUniqueIDの取得(INIファイルから読み込む)</summary>
		public string InstanceInfo { get; private set; }

		/// <summary>LB4サービスのUniqueIDの取得(INIファイルから読み込む)[復号済み]</summary>
		public string InstanceInfo_Decode { get; private set; }

		/// <summary>OwnerID</summary>
		public string OwnerID { get; private set; }

		/// <summary>NodeID</summary>
		public string NodeID { get; private set; }

		/// <summary>SID</summary>
		public string SID { get; private set; }

		/// <summary>ComputerName</summary>
		public string ComputerName { get; set; } 

		/// <summary>NodeInstanceID</summary>
		public string NodeInstanceID { get; private set; }

		/// <summary>HostTag</summary>
		public string HostTag { get; private set; }

		/// <summary>コンストラクタ</summary>
		/// <exception cref="UserException">INI File Format Error</exception>
		private INILB4InstanceID()
		{
			m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
			doLoad();
		}

		/// <summary>読込み</summary>
		private void doLoad()
		{
			InstanceInfo = m_INIFile[c_InstanceInfo].GetStringSingleValue(string.Empty);

			//--- 初期状態はdecodeしない ---
			if (string.IsNullOrEmpty(InstanceInfo))
			{
				// An empty or missing value means no record has been saved yet. Every field
				// becomes empty, and doCheckNodeInstanceID then treats NodeInstanceID as absent
				// and generates a new one.
				InstanceInfo_Decode = string.Empty;
				OwnerID = string.Empty;
				NodeID = string.Empty;
				SID = string.Empty;
				ComputerName = string.Empty;
				NodeInstanceID = string.Empty;
				HostTag = string.Empty;
				return;
			}
			//-----------------------------

			CryptoP2 crypto = new CryptoP2(c_Key1, c_Key2, false);
			// The first 32 characters of the decoded text are skipped, matching the GUID prefix
			// that Save adds. Only the text after that prefix is the six-field record. A decoded
			// text shorter than 32 characters makes Substring throw.
			InstanceInfo_Decode = crypto.Decode(InstanceInfo).Substring(32);

			BSTRX bstrx = new BSTRX(InstanceInfo_Decode, BSTRX.StringStyle.Plain);
			// Any field count other than six is reported as a format error (UserException). The
			// identity fields are assigned only after this check, so a failed load leaves them
			// with their previous values.
			if (bstrx.Items.Length != 6) throw new UserException("LB4InstanceID.ini/InstanceInfo Format Error");

			OwnerID = bstrx[0];
			NodeID = bstrx[1];
			SID = bstrx[2];
			ComputerName = bstrx[3];
			NodeInstanceID = bstrx[4];
			HostTag = bstrx[5];
		}

		/// <summary>更新情報取得</summary>
		public void Refresh()
		{
			// When INIFile reports no change, doLoad is skipped and the cached fields stay as they
			// are.
			if (!m_INIFile.Refresh()) return;
			doLoad();
		}

		/// <summary>更新保存</summary>
		public void Save()
		{
			BSTRX bstrx = new BSTRX(6);
			bstrx[0] = OwnerID;
			bstrx[1] = NodeID;
			bstrx[2] = SID;
			bstrx[3] = ComputerName;
			bstrx[4] = NodeInstanceID;
			bstrx[5] = HostTag;
			string infoString = bstrx.Plain;
			// Compares the rebuilt plain record with the last decoded one. An unchanged record
			// returns without writing, so repeated RefreshInstanceInfo calls in the same
			// environment do not rewrite the file.
			if (InstanceInfo_Decode == infoString) return;
			InstanceInfo_Decode = infoString;

			CryptoP2 crypto = new CryptoP2(c_Key1, c_Key2, false);
			// A fresh GUID is prefixed on every save, so the encoded value differs between saves
			// even when the record is the same. doLoad strips this prefix again.
			InstanceInfo = crypto.Encode(GUID.GetGUID() + InstanceInfo_Decode);
			m_INIFile[c_InstanceInfo].SetStringSingleValue(InstanceInfo);

			m_INIFile.Save(LB4Environments.SystemCD);
		}

		/// <summary>ノードインスタンスIDの更新</summary>
		public void RefreshInstanceInfo()
		{
			string sid;
			try
			{
				// If reading the SID throws, the computer name is used instead, so SID may hold a
				// computer name.
				sid = BRGEnvironments.MyComputerSID;
			}
			catch
			{
				sid = BRGEnvironments.ComputerName;
			}
			//対象の場合はGUIDを取得しなおす
			if (doCheckNodeInstanceID(sid))
			{
				// A new NodeInstanceID is generated when none is stored, or when the stored owner,
				// node or SID differ from the current ones. An example is a stored SID that no
				// longer matches this machine's SID.
				NodeInstanceID = GUID.GetGUID();
			}
			//HostTagの生成
             HostTag = doGetHostTag();

            // These fields are overwritten only after doCheckNodeInstanceID has compared the
            // stored values. If these assignments moved above that check, it would compare the new
            // values with themselves and miss any change.
            OwnerID = INIAgentENV.OwnerID;
            NodeID = INIAgentENV.NodeID;
            SID = sid;
			ComputerName = BRGEnvironments.ComputerName;

			Save();
		}

		private bool doCheckNodeInstanceID(string inSID)
		{	
			if (string.IsNullOrEmpty(NodeInstanceID)) return true;
			if (OwnerID == INIAgentENV.OwnerID && NodeID == INIAgentENV.NodeID && SID == inSID) return false; 
			return true; 
		}

		private string doGetHostTag()
		{	
			// Single-instance nodes get an empty host tag. Only multi-instance nodes derive a tag
			// from owner, node and computer name.
			if (INIAgentENV.IsMultiInstanceNode)
			{
				return GetHostTag(INIAgentENV.OwnerID, INIAgentENV.NodeID, BRGEnvironments.ComputerName);
			}
			else
			{
				return string.Empty;
			}
		}


	}
}
