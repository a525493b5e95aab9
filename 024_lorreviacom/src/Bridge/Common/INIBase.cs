/*
 * Holds one INI-style data set in memory: comment lines before the first keyword, and a list of
 * INIRecord entries, each with a keyword, parameter lines and comments. LoadINIRecordStrings
 * parses text lines into that structure, SaveINIRecordStrings writes it back in the same layout
 * with a fresh header stamp, EncodeString packs the records into one string and back, and Merge
 * folds another instance in. Keyword lookups ignore case, and each public access takes a WaitMutex
 * named from INIDataName before touching the lists.
 */
using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// INIデータベースの最小単位
	/// </summary>
	public class INIBase {
		//
		//	member Const
		//
		protected const int c_MutexSleepIntervalMilliSeconds = 100;

		//
		//	member field
		//
		private string m_ClassName;					//	クラス名
		private bool m_ThrowKeywordNotFoundException;	//	Keywordが見つからなかった場合にExceptionを発生させる場合にはtrue
		private string m_INIDataName;					//	エラー処理用INIデータ名(参照に便利；INIFile or INIStructure等)
		private List<string> m_HeadCommentList;			//	先頭comment
		private List<INIRecord> m_INIRecordList;		//	keyword record

		//
		//	member property
		//
		/// <summary>
		/// クラス名
		/// </summary>
		public string ClassName { get { return m_ClassName; }set { m_ClassName = value; }}
		/// <summary>
		/// When true, reading an unknown keyword through the indexer throws a UserException; when
		/// false, the indexer adds an empty record for it.
		/// </summary>
		public bool ThrowKeywordNotFoundException  { get { return m_ThrowKeywordNotFoundException; }set { m_ThrowKeywordNotFoundException = value; }}
		/// <summary>
		/// INIデータ名
		/// </summary>
		internal string INIDataName { get{ return m_INIDataName; } set { m_INIDataName = value; } }
		/// <summary>
		/// The name is lowercased, so instances whose INIDataName differs only in case share one
		/// lock name; INIDataName must be non-null before any locked member is used.
		/// </summary>
		protected string MutexString { get {return "lorrevia.com.Bridge.Common.INIBase." + m_INIDataName.ToLower();}}		//	MutexStringのみこのクラスで指定する
		
		/// <summary>
		/// ファイル先頭のcomment情報を参照
		/// </summary>
		public string[] HeadComments { get{using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){return m_HeadCommentList.ToArray();}}}
		/// <summary>
		/// 登録keyword information
		/// </summary>
		public INIRecord[] INIRecords { get {using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){return m_INIRecordList.ToArray();}}}
		/// <summary>
		/// このクラスが持っている情報を全てエンコードした文字列を取得/memberに設定する。
		/// </summary>
		public string EncodeString { 
			get {
				using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
					//	Keywordの数だけ確保
					BSTRX bstrX = new BSTRX(INIRecords.Length);
					for (int i=0; i<INIRecords.Length; i++) {
						INIRecord iniRecord = INIRecords[i];
						//	1keywordに3つの情報が含まれているからbstrに格納
						BSTRX bstr = new BSTRX(3);
						bstr[0] = iniRecord.Keyword;
						bstr[1] = iniRecord.ParamString;
						bstr[2] = iniRecord.CommentString;
						bstrX[i] = bstr.Plain;
					}
					return bstrX.Base64Extension;
				}
			}
			set {
				using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
					// Setting replaces all records with those decoded from the string, reading the
					// three inner items in the order the getter writes them; head comments are
					// left as they were.
					m_INIRecordList.Clear();
					BSTRX bstrX = new BSTRX(value , BSTRX.StringStyle.Base64Extension);
					foreach(string s in bstrX.Items) {
						BSTRX bstr = new BSTRX(s , BSTRX.StringStyle.Plain);
						m_INIRecordList.Add(new INIRecord(this , bstr[0] , bstr[1] , bstr[2]));
					}
				}
			}
		}

		//
		//	constructor
		//
		public INIBase(string inClassName , string inINIDataName , bool inThrowKeywordNotFoundException)
		{
			m_ClassName = inClassName;
			m_INIDataName = inINIDataName;
			m_ThrowKeywordNotFoundException = inThrowKeywordNotFoundException;
			m_HeadCommentList = new List<string>();
			m_INIRecordList = new List<INIRecord>();
		}
		
		//
		//	member method
		//
		/// <summary>
		/// INIレコードとして記録されている文字列を取り込み、レコード情報に分解する
		/// </summary>
		/// <param name="inINIRecordStrings"></param>
		protected void LoadINIRecordStrings(string[] inINIRecordStrings) {
			using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
				// Fresh lists are created on every load, so anything held before is dropped, not
				// merged.
				m_HeadCommentList = new List<string>();
				m_INIRecordList = new List<INIRecord>();
				// commentList starts as the head comment list and is switched to each keyword's
				// CommentList when that keyword appears, so a comment attaches to the nearest
				// keyword above it.
				List<string> commentList = m_HeadCommentList;		//	最初のCommentは先頭コメントとして保持する
				int recordNo = 0;
				INIRecord iniRecord = null;
				foreach (string iniLine in inINIRecordStrings) {
					// recordNo counts every line, blank ones included, so the number in an error
					// is the 1-based line position.
					recordNo++;
					//	空行は無視
					if (iniLine.Length == 0) continue;
					//	コメントはcommentListに積む
					if (iniLine.StartsWith("#")) {
						commentList.Add(iniLine);
					}
					else {
						//	Keywordが最初ならKeywordとして認知
						string editLine = iniLine.TrimEnd();
						// A keyword line must start with "[" and, after trailing spaces are
						// removed, end with "]"; the name inside is trimmed, so "[ Port ]" gives
						// "Port", while "[ ]" throws.
						if (editLine.StartsWith("[") && editLine.EndsWith("]")) {
							editLine = editLine.Substring(1 , editLine.Length -2);		//	[]を除いたキーワードのみ
							//	前後の空白を除く
							editLine = editLine.Trim();
							//	Keywordが""ならエラー
							if (editLine.Length == 0) throw new UserException(m_INIDataName + " Keyword Empty Error!! Record #" + recordNo);
							//	keywordの情報を管理情報リストに加える
							if (iniRecord != null) doAddINIRecord(iniRecord);
							//	keyword情報の記録
							iniRecord = new INIRecord(this , editLine);
							commentList = iniRecord.CommentList;		//	Keywordに対するCommentは、Keywordに付けて記録する
						}
						else {
							//	KeywordじゃないならKeyword情報であることを確認して取り込んでいく
							if (iniRecord != null) iniRecord.ParamList.Add(DecodeData(iniLine));
						}
					}
				}
				//	最後のKeywordを管理情報リストに加える
				if (iniRecord == null) return;
				doAddINIRecord(iniRecord);
			}
		}

		/// <summary>
		/// Keyword情報を取り込む
		/// </summary>
		/// <param name="inINIRecord"></param>
		private void doAddINIRecord(INIRecord inINIRecord) {
			//	同一Keywordの存在を検出
			foreach(INIRecord iniRecord in m_INIRecordList) {
				// Records are compared by their SearchKeyword, the same value doSearchKeyword
				// matches a lowercased name against; a repeat throws and stops the load.
				if (inINIRecord.SearchKeyword == iniRecord.SearchKeyword) throw new UserException(String.Format("{0} {1} Keyword Multi Define" , m_INIDataName , inINIRecord.Keyword));
			}
			//	""で管理しているEmptyをnullに変換する
			inINIRecord.EmptyConvert();
			//	管理情報リストに追加
			m_INIRecordList.Add(inINIRecord);
		}

		/// <summary>
		/// 取り込んでいるデータから""強制の前後を外す
		/// </summary>
		/// <param name="inData"></param>
		/// <returns></returns>
		private string DecodeData(string inData) {
			// Surrounding double quotes are removed and each doubled quote inside becomes one, so
			// a line "x""y" with its outer quotes becomes x"y; lines shorter than two characters
			// are returned unchanged.
			if (inData.Length < 2) return inData;
			if (inData.StartsWith("\"") && inData.EndsWith("\"")) return inData.Substring(1 , inData.Length-2).Replace("\"\"" , "\"");
			return inData;
		}

		/// <summary>
		/// キーワードが登録済みチェック
		/// </summary>
		/// <param name="inKeyword"></param>
		/// <returns></returns>
		public bool SearchKeyword(string inKeyword) {
			using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
				if (doSearchKeyword(inKeyword) == -1) return false;
				return true;
			}
		}

		/// <summary>
		/// キーワードが登録済みチェック、キーワードが登録済みならouput
		/// </summary>
		/// <param name="inKeyword"></param>
		/// <param name="outINIRecord"></param>
		/// <returns></returns>
		public bool SearchKeyword(string inKeyword , out INIRecord outINIRecord) {
			using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
				outINIRecord = null;
				int index = doSearchKeyword(inKeyword);
				if (index == -1) return false;
				outINIRecord = m_INIRecordList[index];
				return true;
			}
		}

		/// <summary>
		/// キーワード位置検索
		/// </summary>
		/// <param name="inKeyword"></param>
		/// <returns></returns>
		private int doSearchKeyword(string inKeyword) {
			// The input is lowercased and compared with each record's SearchKeyword; the index of
			// the first match is returned, or -1 when none match.
			string searchKyword = inKeyword.ToLower();
			for (int i=0; i<m_INIRecordList.Count; i++) {
				//	大文字小文字を問わず検索して、見つかったら位置を返す
				if (m_INIRecordList[i].SearchKeyword == searchKyword) return i;
			}
			return -1;
		}

		/// <summary>
		/// キーワード情報削除
		/// </summary>
		/// <param name="inKeyword"></param>
		public bool RemoveKeyword(string inKeyword) {
			using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
				int index = doSearchKeyword(inKeyword);
				if (index == -1) return false;
				m_INIRecordList.RemoveAt(index);
				return true;
			}
		}

		/// <summary>
		/// keyword情報参照(未登録なら追加する)
		/// </summary>
		public INIRecord this[string inKeyword] {
			get {
				using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
					int index = doSearchKeyword(inKeyword);
					// A record created here is appended directly, without the duplicate check and
					// EmptyConvert that loading applies.
					if (index == -1) {
						if (m_ThrowKeywordNotFoundException) throw new UserException(String.Format("Keyword Not Found:{0}/{1}" , m_INIDataName , inKeyword));
						INIRecord rec = new INIRecord(this , inKeyword);
						m_INIRecordList.Add(rec);
						return rec;
					}
					return m_INIRecordList[index];
				}
			}
		}


		/// <summary>
		/// 各keyword情報を記録しているstring配列を返す
		/// </summary>
		/// <returns></returns>
		protected string[] SaveINIRecordStrings(string inSystemCD) {
			List<string> tempList;
			string[] returnString;
			using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
				tempList = new List<string> ();
				// HeadEdit runs first so the saved output starts with a new stamp line and no
				// earlier stamp lines from the same system and class.
				HeadEdit(inSystemCD);
				foreach (string s in m_HeadCommentList) tempList.Add(s);
				foreach (INIRecord iniRecord in m_INIRecordList) {
					// Each record is written as a blank line, the bracketed keyword, its
					// SaveStrings lines and, if it has comments, another blank line and the
					// comments; loading the result puts those trailing comments back on the same
					// keyword.
					tempList.Add(string.Empty);
					tempList.Add("[" + iniRecord.Keyword + "]");
					string[] saveStrings = iniRecord.SaveStrings;
					for (int i=0; i<saveStrings.Length; i++) {
						string temp = saveStrings[i];
						tempList.Add(temp);
					}
					//	commentが記録されている場合
					//	改行付きで最終行に記録する
					if (iniRecord.CommentList.Count > 0) {
						tempList.Add(string.Empty);
						foreach (string s in iniRecord.CommentList) tempList.Add(s);
					}
				}
				returnString = tempList.ToArray();
			}
			return returnString;
		}

		/// <summary>
		/// management headをSave用に編集
		/// </summary>
		/// <returns></returns>
		private void HeadEdit(string inSystemCD) {
			List<string> editList = new List<string>();
			// The stamp line holds the system code, the current UTC time and ClassName; the
			// pattern below is the same text with an empty time, anchored with ^, so earlier
			// stamps are dropped and only the new one is kept.
			editList.Add(String.Format("# this {2} was created by {0} --- {1}" , inSystemCD , "UTC " + DateTime.UtcNow.ToString() , ClassName));
			string command = "^" + String.Format("# this {2} was created by {0} --- {1}" ,inSystemCD , string.Empty , ClassName);
			foreach (string s in m_HeadCommentList)
				if (!CheckMethod.RegularExpression(s , command)) editList.Add(s);
			m_HeadCommentList = editList;
		}

		/// <summary>
		/// current objectにinINIBaseをマージ
		/// </summary>
		/// <param name="inINIBase"></param>
		public void Merge(INIBase inINIBase) {
			using(WaitMutex waitMutex = new WaitMutex(MutexString , c_MutexSleepIntervalMilliSeconds)){
				UTCDateTime utcDateTime = UTCDateTime.NowDateTime;
				//	headcommentは単純追加
				foreach(string s in inINIBase.HeadComments) m_HeadCommentList.Add(s);
				//	keywordの追加/更新
				foreach(INIRecord inINIRecord in inINIBase.INIRecords) {
					INIRecord iniRecord;
					//	同じKeywordがあったら
					if (this.SearchKeyword(inINIRecord.Keyword , out iniRecord)) {
						//	同じ情報なら何もしないで次へ
						if (CheckMethod.CompareStrings(iniRecord.Params , inINIRecord.Params)) {
							continue;
						}
						else {
							//	情報の比較して異なる場合には元の情報を保存してからパラメータを入れ替える
							if (iniRecord.ParamList.Count > 0) {
								iniRecord.CommentList.Add("# ↓system comment out - " + utcDateTime.ToDisplayLocalDateTimeWithMillisec() + "↓");
								foreach (string s in iniRecord.ParamList) iniRecord.CommentList.Add("#" + s);
								iniRecord.CommentList.Add("# ↑system comment out - " + utcDateTime.ToDisplayLocalDateTimeWithMillisec() + "↑");
							}
							iniRecord.ParamList.Clear();
							foreach(string s in inINIRecord.ParamList) iniRecord.ParamList.Add(s);
							foreach(string s in inINIRecord.CommentList) iniRecord.CommentList.Add(s);
						}
					}
					else {
						// The incoming record object itself is added, not a copy, so both
						// instances hold the same record after the merge.
						m_INIRecordList.Add(inINIRecord);
					}
				}	//	end foreach(INIRecord inINIRecord in inINIBase.INIRecords) {
			}
		}
	}
}
