using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DB操作分野における入出力編集メソッド集
    /// </summary>
    public class DBControl
    {

        // データベースフィールド値 編集メソッド
        #region "データベースフィールド値 編集メソッド"


        #region "入力編集メソッド"

        /// <summary>
        /// フィールド拾い上げのobject型をstring型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>DB格納形式に編集された文字列</returns>
        public static string GetDBString( object inField )
        {

            // 出力
            return DBSQLControl.GetDBString( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型をstring型に変換（ヌル値許可版）
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <param name="inDefaultValue">ヌル値だった場合の返し値</param>
        /// <returns>DB格納形式に編集された文字列</returns>
        public static string GetDBString_Null( object inField , string inDefaultValue )
        {

            // 出力
            return DBSQLControl.GetDBString_Null( inField , inDefaultValue );

        }
        /// <summary>
        /// フィールド拾い上げのobject型をbyte[]（VARBINARY型）に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>byte[]列</returns>
        public static byte[] GetDBBinary( object inField )
        {

            // 出力
            return DBSQLControl.GetDBBinary( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列（VARBINARY型の拡張子）をstring型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>拡張子列</returns>
        public static string GetDBBase64Extension( object inField )
        {

            // 出力
            return DBSQLControl.GetDBBase64ExtensionString( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をbool型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>bool列</returns>
        public static bool GetDBBool( object inField )
        {

            // 出力
            return DBSQLControl.GetDBBoolString( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をint型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>int列</returns>
        public static int GetDBInt( object inField )
        {

            // 出力
            return DBSQLControl.GetDBInt( inField );

        }

        /// <summary>
        /// Int version that takes a default. The second argument is passed through as the value for
        /// a null field, the same way as GetDBString_Null.
        /// </summary>
        public static int GetDBInt_Null( object inField , int inDefaultValue )
        {

            // All input conversions here pass straight to DBSQLControl. Null and format handling
            // is decided there, not in this class.
            return DBSQLControl.GetDBInt_Null( inField , inDefaultValue );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をlong型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>long列</returns>
        public static long GetDBLong( object inField )
        {

            // 出力
            return DBSQLControl.GetDBLong( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をdecimal型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>decimal列</returns>
        public static decimal GetDBDecimal( object inField )
        {

            // 出力
            return DBSQLControl.GetDBDecimal( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をUInt型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>UInt型列</returns>
        public static uint GetDBUint( object inField )
        {

            // 出力
            return DBSQLControl.GetDBUint( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をULong型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>ULong型列</returns>
        public static ulong GetDBUlong( object inField )
        {

            // 出力
            return DBSQLControl.GetDBUlong( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をsingle型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>single列</returns>
        public static float GetDBSingle( object inField )
        {

            // 出力
            return DBSQLControl.GetDBSingle( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をdouble型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>double列</returns>
        public static double GetDBDouble( object inField )
        {

            // 出力
            return DBSQLControl.GetDBDouble( inField );

        }


        /// <summary>
        /// フィールド拾い上げのobject型の文字列をUTC型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>UTC型列</returns>
        public static UTCDateTime GetDBUTCDateTime( object inField )
        {

            // 出力
            return DBSQLControl.GetDBUTCDateTime( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をUTC型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <returns>UTC型列（離散型でなければ必ずNULL返し）</returns>
        public static UTCDateTime GetDBUTCDateTime_Null( object inField )
        {

            // 出力
            return DBSQLControl.GetDBUTCDateTime_Null( inField );

        }

        /// <summary>
        /// フィールド拾い上げのobject型の文字列をUTC型に変換
        /// </summary>
        /// <param name="inField">object型入力</param>
        /// <param name="inDefaultString">無効時の返し値</param>
        /// <returns>UTC型列（離散型でなければ常にinDefaultString返し）</returns>
        public static UTCDateTime GetDBUTCDateTime_Null( object inField , string inDefaultString )
        {

            // 出力
            return DBSQLControl.GetDBUTCDateTime_Null( inField , inDefaultString );

        }

        #endregion


        #region "出力編集メソッド"

        /// <summary>
        /// SQLに入力するための形式に編集（tsqlで単一引用符にエスケープ文字を追加）
        /// </summary>
        /// <param name="inString">元の文字列</param>
        /// <returns>SQLに入力するための形式に編集された文字列（tsqlの文字列囲みも含みます）</returns>
        public static string SetDBString( string inString )
        {
       
            // Output conversions pass straight to DBTableSQLBase. Per the comment above, the
            // result includes the T-SQL quotes, so callers must not add their own.
            return DBTableSQLBase.SetDBString( inString );

        }


        /// <summary>
        /// SQLに入力するための形式に編集（tsqlで単一引用符にエスケープ文字を追加、Empty時はヌル値化）
        /// </summary>
        /// <param name="inString">元の文字列</param>
        /// <returns>SQLに入力するための形式に編集された文字列（tsqlの文字列囲みも含みます、Empty時はヌル値表示形式）</returns>
        public static string SetDBString_Null( string inString )
        {

            // ヌル値チェック（Emptyならヌル値表示形式で出力）
            if ( string.IsNullOrEmpty( inString ) ) return DBTableSQLBase.SetDBString_Null( null );

			// 通常の文字列形式で出力
			return DBTableSQLBase.SetDBString( inString );

        }

        /// <summary>
        /// SQLに入力するための形式に編集（tsqlでVARBINARY型形式に編集、Empty時はヌル値化）
        /// </summary>
        /// <param name="inString">「ドット拡張子」＋「使用済みバイト数」の形式</param>
        /// <returns>SQLに入力するための形式に編集された文字列（tsqlの文字列囲みなし、0x付きのVARBINARY文字列表示、Empty時はヌル値表示形式）</returns>
        public static string SetDBBase64Extension( string inString )
        {

            // Per the comment above, the input is a dot extension followed by a used-byte count.
            // Empty input becomes the null form.
            return DBTableSQLBase.SetDBBase64ExtensionString( inString );

        }

        /// <summary>
        /// SQLに入力するための形式に編集（tsqlでVARBINARY型形式に編集、Empty時はソート用形式化）
        /// </summary>
        /// <param name="inString">「ドット拡張子」＋「使用済みバイト数」の形式</param>
        /// <returns>SQLに入力するための形式に編集された文字列（tsqlの文字列囲みなし、0x付きのVARBINARY文字列表示、Empty時はソート用表示形式）</returns>
        public static string SetDBBase64ExtensionSortString( string inString )
        {

            // Same input as SetDBBase64Extension, but empty input becomes the sort form instead of
            // null. This keeps empty rows in the sort order rather than dropping them as NULL.
            return DBTableSQLBase.SetDBBase64ExtensionSortString( inString );

        }


        /// <summary>
        /// SQLに入力するための形式に編集（tsqlでVARBINARY型形式に編集）
        /// </summary>
        /// <param name="inBinary">入力バイナリー</param>
        /// <returns>SQLに入力するための形式に編集された文字列（tsqlの文字列囲みなし、0x付きのVARBINARY文字列表示）</returns>
        public static string SetDBBinary( byte[] inBinary )
        {

            // The result is an unquoted 0x literal, so it must be inserted into SQL without
            // quotes.
            return DBTableSQLBase.SetDBBinary( inBinary );

        }

        /// <summary>
        /// SQLに入力するための形式に編集（tsqlで真理値に編集）
        /// </summary>
        /// <param name="inBool">入力真理値</param>
        /// <returns>SQLに入力するための形式に編集された文字列（0/1に置き換えが発生）</returns>
        public static string SetDBBool( bool inBool )
        {

            // Per the comment above, true and false are written as 1 and 0 rather than as text.
            return DBTableSQLBase.SetDBBoolString( inBool );

        }


        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inInt">入力int</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBInt( int inInt )
        {

            // Numeric setters take value types, so there is no null case. For a NULL column, use a
            // _Null variant or write the null form directly.
            return DBTableSQLBase.SetDBInt( inInt );

        }


        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inLong">入力long</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBLong( long inLong )
        {

            // Long values pass through unchanged in range, so no narrowing happens here.
            return DBTableSQLBase.SetDBLong( inLong );

        }


        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inDecimal">入力decimal</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBDecimal( decimal inDecimal )
        {

            // Decimal text format is decided in DBTableSQLBase; this wrapper adds nothing.
            return DBTableSQLBase.SetDBDecimal( inDecimal );

        }

        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inUint">入力UInt</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBUint( uint inUint )
        {

            // Unsigned values are passed as uint; conversion to a database type happens in the
            // callee.
            return DBTableSQLBase.SetDBUint( inUint );

        }

        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inUlong">入力ULong</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBUlong( ulong inUlong )
        {

            // Ulong values are passed as is; any range limits of the target column are not checked
            // here.
            return DBTableSQLBase.SetDBUlong( inUlong );

        }

        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inSingle">入力single</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBSingle( float inSingle )
        {

            // Float is passed as float, not widened to double here.
            return DBTableSQLBase.SetDBSingle( inSingle );

        }

        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inDouble">入力Double</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBDouble( double inDouble )
        {

            // Double is passed straight through to the formatter.
            return DBTableSQLBase.SetDBDouble( inDouble );

        }

        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inUTCDateTime">入力UTCDateTime</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBUTCDateTime( UTCDateTime inUTCDateTime )
        {

            // Use this for dates that must be present. The _Null version below is for values that
            // may be invalid.
            return DBTableSQLBase.SetDBUTCDateTime( inUTCDateTime );

        }

        /// <summary>
        /// SQLに入力するための形式に編集
        /// </summary>
        /// <param name="inUTCDateTime">入力UTCDateTime（無効な場合はヌル値を入力）</param>
        /// <returns>SQLに入力するための形式に編集された文字列</returns>
        public static string SetDBUTCDateTime_Null( UTCDateTime inUTCDateTime )
        {

            // Per the comment above, an invalid UTCDateTime is written as NULL instead of a date
            // literal.
            return DBTableSQLBase.SetDBUTCDateTime_Null( inUTCDateTime );

        }

        #endregion


        /// <summary>
        /// SQLのLike condition用にパターング編集を行う
        /// </summary>
        /// <param name="inValue">比較文字列</param>
        /// <returns></returns>
        public static string LikeSQL_DOS( string inValue ) { return DBTableSQLBase.LikeSQL_DOS( inValue ); }


        #endregion

    }
}
