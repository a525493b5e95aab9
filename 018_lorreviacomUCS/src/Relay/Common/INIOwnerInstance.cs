/*
 * Keeps per-owner relay progress values in an ini file named after the owner code, inside the
 * relay service's owner folder. The constructor loads five values with fallback defaults. Each
 * property setter marks a change only when the new value differs. Save writes just the changed
 * keys, saves the file and clears the change flags. Values set since the last Save are held only
 * in memory.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Relay.Common
{
	public class INIOwnerInstance
	{
		#region Variables.

		/// <summary>
		/// With owner code "A01" the file name is "UCSRelaySRV_Instance_A01.ini", and FileNameMask
		/// gives "UCSRelaySRV_Instance_*.ini" for finding every owner's file.
		/// </summary>
		private const string c_FileNamePrefix = "UCSRelaySRV_Instance_";
		private const string c_FileNameExtension = ".ini";

		/// <summary>iniファイルです</summary>
		private INIFile m_INIFile;

		/// <summary>
		/// Key names in the ini file; each constant pairs with a field and a change flag below it.
		/// </summary>
		private const string c_LastTime = "LastTime";
		/// <summary>前回取得した時刻です</summary>
		private UTCDateTime m_LastTime;
		/// <summary>LastTime が更新されたかどうか</summary>
		private bool m_UpdatedLastTime;

		private const string c_LastMessageCreateTime = "LastMessageCreateTime";
		/// <summary>前回取得の前回に取得したメッセージの作成時刻（ミリ秒まで）です</summary>
		private UTCDateTime m_LastMessageCreateTime;
		/// <summary>LastMessageCreateTime が更新されたかどうか</summary>
		private bool m_UpdatedLastMessageCreateTime;

		private const string c_LastMessageCreateSequence = "LastMessageCreateSequence";
		/// <summary>前回取得したメッセージの、前回取得分の中での通し番号です。</summary>
		private int m_LastMessageCreateSequence;
		/// <summary>LastMessageCreateSequence が更新されたかどうか</summary>
		private bool m_UpdatedLastMessageCreateSequence;

		private const string c_LastMessageID = "LastMessageID";
		/// <summary>前回取得したメッセージのIDです。</summary>
		private string m_LastMessageID;
		/// <summary>LastMessageID が更新されたかどうか</summary>
		private bool m_UpdatedLastMessageID;

		private const string c_LastRelayTimeNumber = "LastRelayTimeNumber";
		/// <summary>前回Time番号です</summary>
		private long m_LastRelayTimeNumber;
		/// <summary>LastRelayTimeNumber が更新されたかどうか</summary>
		private bool m_UpdatedLastRelayTimeNumber;

		#endregion Variables.

		#region Public Properties.

		/// <summary>ファイル名の検索の時に使用するファイル名マスクです</summary>
		public static string FileNameMask { get { return c_FileNamePrefix + "*" + c_FileNameExtension; } }

		/// <summary>iniファイルです</summary>
		public INIFile INIFile { get { return m_INIFile; } }

		/// <summary>オーナーコードです</summary>
		public string OwnerCD { get; private set; }

		/// <summary>前回取得した時刻です</summary>
		/// <remarks>
		/// [iniファイル項目名 = LastTime]
		/// </remarks>
		public UTCDateTime LastTime { get { return m_LastTime; } set { if (m_LastTime != value) { m_LastTime = value; m_UpdatedLastTime = true; } } }

		/// <summary>前回取得の前回に取得したメッセージの作成時刻（ミリ秒まで）です。</summary>
		/// <remarks>
		/// [iniファイル項目名 = LastMessageCreateTime]
		/// </remarks>
		public UTCDateTime LastMessageCreateTime { get { return m_LastMessageCreateTime; } set { if (m_LastMessageCreateTime != value) { m_LastMessageCreateTime = value; m_UpdatedLastMessageCreateTime = true; } } }

		/// <summary>前回取得したメッセージの、前回取得分の中での通し番号です。</summary>
		/// <remarks>
		/// [iniファイル項目名 = LastMessageCreateSequence]
		/// </remarks>
		public int LastMessageCreateSequence { get { return m_LastMessageCreateSequence; } set { if (m_LastMessageCreateSequence != value) { m_LastMessageCreateSequence = value; m_UpdatedLastMessageCreateSequence = true; } } }

		/// <summary>前回取得したメッセージのIDです。</summary>
		/// <remarks>
		/// [iniファイル項目名 = LastMessageID]
		/// </remarks>
		public string LastMessageID { get { return m_LastMessageID; } set { if (m_LastMessageID != value) { m_LastMessageID = value; m_UpdatedLastMessageID = true; } } }

		/// <summary>前回Time番号です</summary>
		/// <remarks>
		/// [iniファイル項目名 = LastRelayTimeNumber]
		/// </remarks>
		public long LastRelayTimeNumber { get { return m_LastRelayTimeNumber; } set { if (m_LastRelayTimeNumber != value) { m_LastRelayTimeNumber = value; m_UpdatedLastRelayTimeNumber = true; } } }

		#endregion Public Properties.

		#region Construct / Dispose.

		/// <summary>
		/// The file is opened and read at once, with the folder taken from
		/// INIRelaySRV.GetInstance().
		/// </summary>
		internal INIOwnerInstance(string inOwnerCD)
		{
			OwnerCD = inOwnerCD;
			string t_FileName = c_FileNamePrefix + OwnerCD + c_FileNameExtension;
			INIRelaySRV t_INIRelaySRV = INIRelaySRV.GetInstance();
			m_INIFile = new INIFile(t_INIRelaySRV.OwnerFolderPath, t_FileName, false, false);
			doLoad();
		}

		#endregion Construct / Dispose.

		#region Private Operation.

		/// <summary>LoadINIFile</summary>
		private void doLoad()
		{
			// Missing keys fall back to defaults: JsonBase.PointTime for both times, -1 for the
			// sequence, an empty ID and 0 for the time number.
			m_LastTime = m_INIFile[c_LastTime].GetUTCDateTimeSingleValue(JsonBase.PointTime);
			m_LastMessageCreateTime = m_INIFile[c_LastMessageCreateTime].GetUTCDateTimeSingleValue(JsonBase.PointTime);
			m_LastMessageCreateSequence = m_INIFile[c_LastMessageCreateSequence].GetIntSingleValue(-1);
			m_LastMessageID = m_INIFile[c_LastMessageID].GetStringSingleValue(string.Empty);
			m_LastRelayTimeNumber = m_INIFile[c_LastRelayTimeNumber].GetLongSingleValue(0);
			// The flags are cleared after loading so the values just read are not counted as
			// changes.
			doClearUpdate();
		}

		/// <summary>doClearUpdate Flags.</summary>
		private void doClearUpdate()
		{
			m_UpdatedLastTime = false;
			m_UpdatedLastMessageCreateTime = false;
			m_UpdatedLastMessageCreateSequence = false;
			m_UpdatedLastMessageID = false;
			m_UpdatedLastRelayTimeNumber = false;
		}

		#endregion

		#region Public Operations.

		/// <summary>例外Throw処理入り</summary>
		public void Save()
		{
			// Only keys whose flag is set are written, so unchanged keys keep their current
			// content in the file.
			if (m_UpdatedLastTime) { m_INIFile[c_LastTime].SetUTCDateTimeSingleValue(m_LastTime); }
			if (m_UpdatedLastMessageCreateTime) { m_INIFile[c_LastMessageCreateTime].SetUTCDateTimeSingleValue(m_LastMessageCreateTime); }
			if (m_UpdatedLastMessageCreateSequence) { m_INIFile[c_LastMessageCreateSequence].SetIntSingleValue(m_LastMessageCreateSequence); }
			if (m_UpdatedLastMessageID) { m_INIFile[c_LastMessageID].SetStringSingleValue(m_LastMessageID); }
			if (m_UpdatedLastRelayTimeNumber) { m_INIFile[c_LastRelayTimeNumber].SetLongSingleValue(m_LastRelayTimeNumber); }
			// The file is saved on every call, even when no flag was set.
			m_INIFile.Save(UCSEnvironments.SystemCD);
			// This line is reached only if saving did not throw. After a failed save the flags
			// stay set, so the next Save writes the same keys again.
			doClearUpdate();
		}

		#endregion Public Operations.

	}
}
