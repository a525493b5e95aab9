/*
 * Loads four integer limits from LB4Check.ini, in the folder given by
 * LB4Environments.BRGEnvironments, into read-only properties of one lazily created shared
 * instance. The INIInstance getter checks the static field, takes a process-range WaitMutex named
 * by c_INIInstanceLock, and checks again before constructing, so concurrent first calls within the
 * process build one instance. The constructor opens the file and reads every value at once. No
 * method here reads the file again, so later edits to the file are not seen by an instance that
 * already exists.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common 
{
    /// <summary>INI File(LB4Check.ini)アクセス</summary>
    public class INILB4Check
    {

		///-------------------------------------------------------

		private static INILB4Check s_INIInstance = null;
		private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4Check.INIInstance";

		/// <summary>INI File(LB4Check.ini)アクセスオブジェクトインスタンス</summary>
		public static INILB4Check INIInstance
		{ 
			get 
			{
				if (s_INIInstance == null)
				{
					using (new WaitMutex(c_INIInstanceLock, WaitMutex.MutexRangeCode.Process))
					{
						// This second null check runs inside the lock. A caller that waited on the
						// mutex finds the instance the first caller built and reuses it instead of
						// creating another.
						if (s_INIInstance == null) s_INIInstance = new INILB4Check();
					}
				}
				return s_INIInstance ;
			} 
		}

		///-------------------------------------------------------

        /// <summary>INI File ファイル名</summary>
		public const string c_FileName = "LB4Check.ini";

		/// <summary>INI File アクセスオブジェクト</summary>
		private INIFile m_INIFile = null;

		/// <summary>INI File Key</summary>
		private const string c_LB4_TagCountInStep = "LB4_TagCountInStep";

		/// <summary>INI File Key</summary>
		private const string c_LB4_NodeCountInStep = "LB4_NodeCountInStep";

		/// <summary>INI File Key</summary>
		private const string c_LB4_VariableCountInStep = "LB4_VariableCountInStep";

		/// <summary>INI File Key</summary>
        private const string c_LB4_UserTagCount = "LB4_UserTagCount";

        /// <summary>Step内のTAG数/個</summary>
        public int LB4_TagCountInStep { get; private set; }

		/// <summary>Step内のNode数/%</summary>
		public int LB4_NodeCountInStep { get; private set; }

		/// <summary>Step内の環境変数数/個</summary>
		public int LB4_VariableCountInStep { get; private set; }

		/// <summary>ユーザTAG数/個</summary>
        public int LB4_UserTagCount { get; private set; }


        ///-------------------------------------------------------

        /// <summary>コンストラクタ</summary>
        public INILB4Check()
		{
			// The two false flags are passed through to INIFile as given. The folder comes from
			// the LB4-specific BRGEnvironments object.
			m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);

			doLoad();
		}

		/// <summary>INI File 読み込み</summary>
		private void doLoad()
		{
			// Each of the four reads passes the same argument, 32, to GetIntSingleValue. These
			// properties are set only here, so their values stay fixed for the life of the
			// instance.
			LB4_TagCountInStep      = m_INIFile[c_LB4_TagCountInStep].GetIntSingleValue(32);
			LB4_NodeCountInStep     = m_INIFile[c_LB4_NodeCountInStep].GetIntSingleValue(32);
			LB4_VariableCountInStep = m_INIFile[c_LB4_VariableCountInStep].GetIntSingleValue(32);
			LB4_UserTagCount        = m_INIFile[c_LB4_UserTagCount].GetIntSingleValue(32);
		}

	}
}
