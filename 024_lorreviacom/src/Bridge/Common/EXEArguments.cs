/*
 * Parses the process command line against a fixed set of keywords. Each constructor turns its
 * input into ID and default arrays and calls LoadEXEArguments. That method splits
 * Environment.CommandLine on spaces outside double quotes and keeps the first token as the
 * executable path. Each later token goes to the keyword seen most recently. A keyword may appear
 * only once, and a value before any keyword throws. Afterwards the indexers and Contains find
 * entries by position or by case-insensitive ID.
 */
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Thrown for every parse and lookup failure in this file, including keyword mismatches
	/// reported by the string indexer.
	/// </summary>
	public class EXEArgumentsErrorException : UserException {
		/// <summary>
		/// 使用コンストラクタ
		/// </summary>
		/// <param name="inMessage">例外メッセージ</param>
		public EXEArgumentsErrorException( string inMessage ) : base( inMessage ) { }
	}

	public class EXEArguments {
		private string m_EXEPath;
		public string EXEPath { get { return m_EXEPath; } }

		/// <summary>
		/// One entry per keyword, in the order the IDs were passed. It is filled once by
		/// LoadEXEArguments and exposed directly through Members and the int indexer.
		/// </summary>
		private EXEArgument[] m_EXEArguments;

		public EXEArgument[] Members { get { return m_EXEArguments; } }

		/// <summary>
		/// 添え字での引数の取得
		/// </summary>
		/// <param name="inIndex">添え字インデックス</param>
		/// <returns>引数</returns>
		public string this[int inIndex] { get { return m_EXEArguments[inIndex].Parameter; } }

		/// <summary>
		/// 添え字での引数の取得
		/// </summary>
		/// <param name="inID">IDインデックス</param>
		/// <returns>引数</returns>
		public string this[string inID] {
			get {
				// The first entry whose ID matches wins. An unknown ID throws instead of returning
				// null, so callers unsure of an ID should test Contains first.
				inID = inID.ToLower();
				foreach ( EXEArgument work in m_EXEArguments )
				{
					if ( work.ID == inID ) return work.Parameter;
				}
				throw new EXEArgumentsErrorException( "Argument Keyword Not Found:" + inID ); }
		}

		/// <summary>
		/// 添え字での引数の取得
		/// </summary>
		/// <param name="inID">IDインデックス</param>
		/// <returns>true : 存在する</returns>
		public bool Contains( string inID )
		{
			// Uses the same lowercase comparison as the string indexer, but reports a miss as
			// false instead of throwing.
			inID = inID.ToLower();
			foreach ( EXEArgument work in m_EXEArguments )
			{
				if ( work.ID == inID ) return true;
			}
			return false;
		}

		/// <summary>
		/// コマンドライン引数を取得
		/// </summary>
		/// <param name="inIDs">引数マスタID配列</param>
		public EXEArguments( string[] inIDs )
		{
			// Default配列を初期化
			string[] workDefaults = new string[inIDs.Length];
			// Every default is empty rather than null. With this constructor the final check in
			// LoadEXEArguments therefore never fails, and no keyword is required.
			for ( int index = 0; index < inIDs.Length; index++ ) workDefaults[index] = string.Empty;
			// 資料の取得
			LoadEXEArguments( inIDs, workDefaults );
		}


		/// <summary>
		/// コマンドライン引数を取得
		/// </summary>
		/// <param name="inIDs">引数マスタID配列</param>
		/// <param name="inDefaults">引数マスタDefault配列</param>
		public EXEArguments( string[] inIDs, string[] inDefaults ) { LoadEXEArguments( inIDs, inDefaults ); }

		/// <summary>
		/// コマンドライン引数を取得
		/// </summary>
		/// <param name="inDictionary">引数マスタ</param>
		public EXEArguments( Dictionary<string,string> inDictionary )
		{
			// Array の取得
			List<string> workIDs      = new List<string>();
			List<string> workDefaults = new List<string>();
			// The dictionary's enumeration order decides the order of Members and the meaning of
			// the int indexer.
			foreach ( KeyValuePair<string, string> work in inDictionary ) {
				workIDs.Add( work.Key );
				workDefaults.Add( work.Value );
			}
			// 引数配列の取得
			LoadEXEArguments( workIDs.ToArray(), workDefaults.ToArray() );
		}

		/// <summary>
		/// コマンドライン引数を取得
		/// </summary>
		/// <param name="inIDs">引数マスタID配列</param>
		/// <param name="inDefaults">引数マスタDefault配列</param>
		private void LoadEXEArguments( string[] inIDs, string[] inDefaults )
		{
			// 引数マスタチェック
			if ( inIDs.Length != inDefaults.Length ) throw new EXEArgumentsErrorException( "Interface Error : The number of ID and Default" );

			// 引数マスタ配列の生成
			List<EXEArgument> workArguments = new List<EXEArgument>();
			for ( int _i_ = 0; _i_ < inIDs.Length; _i_++ )	workArguments.Add( new EXEArgument( inIDs[_i_], inDefaults[_i_] ) );
			// 引数マスタ配列の設定
			m_EXEArguments = workArguments.ToArray();

			// メンバーを取得
			string[] args = GetCommandLineArgs();
			// 実行パス
			m_EXEPath = args[0];

			// 引数分の処理
			for ( int i = 1; i < args.Length; i++ )
			{
				// 引数だったら、次のパラメータを見る
				if ( IsArgument( args[i] ) ) continue;
				// 引数ではない場合
				if( m_CurrentArgument == null ) throw new EXEArgumentsErrorException( "Invalid Argument : " + args[i] );
				// パラメータの追加
				if ( args[i] != "null" )
				{
					// Null and empty both mean nothing has been collected yet, and later tokens
					// are appended after one space. For example `-msg a b` gives "a b". The
					// literal token null is skipped and adds nothing. A token equal to any keyword
					// ID always starts that keyword and is never taken as a value.
					if ( m_CurrentArgument.RealParameter == null ) m_CurrentArgument.RealParameter = args[i];
					else if ( m_CurrentArgument.RealParameter.Length == 0 ) m_CurrentArgument.RealParameter = args[i];
					else m_CurrentArgument.RealParameter = m_CurrentArgument.RealParameter + " " + args[i];
				}
			}

			// パラメータに残りがないかチェックする
			foreach ( EXEArgument work in m_EXEArguments )
			{
				// Parameter is null only when no value was collected and the default is null, so
				// keywords given a null default are mandatory. For example, a dictionary entry
				// ("-in", null) with no -in on the line throws here.
				if ( work.Parameter == null ) throw new EXEArgumentsErrorException( "Argument Keyword Not Found : " + work.ID );
			}
		}

		/// <summary>
		/// コマンドライン引数の取得
		/// </summary>
		/// <returns>コマンドラインは、可変のため、通常のstringArray → 引数のみ取得できないため、上位クラスで加工</returns>
		public static string[] GetCommandLineArgs()
		{
			// 分割した文字列を再加工
			return doSeparateString( System.Environment.CommandLine, ' ' ).ToArray();
		}

		/// <summary>
		/// 文字列分割処理
		/// </summary>
		/// <param name="inString">分割対象文字列</param>
		/// <param name="inSeperateChar">区切り文字</param>
		/// <returns>分割した文字列</returns>
		private static List<string> doSeparateString( string inString, char inSeperateChar )
		{
			// A blank command line yields an empty list.
			string workString = inString.Trim();
			List<string> result = new List<string>();
			if ( workString.Length == 0 ) return result;

			// 作業用バッファ
			StringBuilder workBuffer = new StringBuilder( 1024 );
			// 先頭フラグ
			bool chkTop = true;
			// 連続Separateフラグ
			bool chkContinue = false;
			// chkTop is true while outside quotes. A separator there ends the current token, and
			// chkContinue makes a run of separators end it only once, so `a   b` gives two tokens.
			// Each double quote toggles the state and is kept in the buffer for doEditItem to
			// strip. For example `prog "a b" c` yields prog, `"a b"` and c.
			for ( int _i_=0; _i_< workString.Length; _i_++ )
			{
				if ( chkTop && workString[_i_] == inSeperateChar )
				{
					if ( chkContinue == false )
					{
						// 1つの入力要素の確定
						result.Add( doEditItem( workBuffer.ToString() ) );
						// 作業用バッファの初期化
						workBuffer = new StringBuilder( 1024 );
					}
					// 連続Separateフラグ
					chkContinue = true;
				} else {
					workBuffer.Append( workString[_i_].ToString() );
					if ( workString[_i_] == '\"' ) {
						if ( chkTop ) chkTop = false;
						else chkTop = true;
					}
					chkContinue = false;
				}
			}
			// Flushes the last token. After the trim, the space separator used by
			// GetCommandLineArgs cannot be the last character.
			result.Add( doEditItem( workBuffer.ToString() ) );
			return result;
		}
		
		/// <summary>
		/// Argument加工
		/// </summary>
		/// <param name="inString">Argument文字列</param>
		/// <returns>Argument文字列</returns>
		private static string doEditItem( string inString )
		{
			// 文字列が無いならば、そのまま返して加工を終了
			if ( inString.Length == 0 ) return string.Empty;

			// 文字列が1の場合
			if ( inString.Length == 1 ) return inString;

			// 文字列が2の場合
			if ( inString.Length == 2 )
			{
				// A bare pair of quotes is an explicitly empty argument.
				if ( inString.StartsWith( "\"" ) && inString.EndsWith( "\"" ) ) return string.Empty;
				return inString;
			}

			// 文字列が3以上の場合
			if ( inString.StartsWith( "\"" ) && inString.EndsWith( "\"" ) ) return inString.Substring( 1, inString.Length - 2 ).Replace( "\"\"", "\"" );

			// Tokens of three or more characters wrapped in quotes lose the outer pair, and
			// doubled quotes inside collapse. For example `"a""b"` becomes a"b. A token quoted
			// only in part, such as x"y z", is returned with its quotes.
			return inString;
		}

		/// <summary>
		/// EXEの仕様チェック処理
		/// </summary>
		/// <param name="inArgumentID">引数IDが入ってくる</param>
		/// <returns>true : 初めてまたは指定数に満たないなど、引数表記と判断する。 → false : 空白も引数表記だけど、パラメータの付属とみなす</returns>
		private bool IsArgument( string inArgumentID ) 
		{
			// 処理対象の取得
			inArgumentID = inArgumentID.ToLower();
			// A token matching a keyword ID makes that keyword current, and later values flow to
			// it until another keyword appears.
			foreach( EXEArgument work in m_EXEArguments ) {
				if ( work.ID == inArgumentID ) {
					// 2重表記はエラー
					if ( work.IsFound ) throw new EXEArgumentsErrorException( "Argument Keyword duplicated : " + work.ID );
					// カレント引数の取得
					m_CurrentArgument = work;
					// Marked here so that a second occurrence of the same keyword throws the
					// duplicate error above.
					m_CurrentArgument.IsFound = true;
					// 通常の引数
					return true;
				}
			}
			// 引数ではない場合
			return false;
		}
		/// <summary>
		/// Null until the first keyword token is seen. It is shared between IsArgument, which sets
		/// it, and the LoadEXEArguments loop, which appends values to it.
		/// </summary>
		private EXEArgument m_CurrentArgument;
	}
}
