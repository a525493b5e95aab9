using System;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// 互換バージョン情報クラス
    /// </summary>
    public class CompatibilityVersion
    {

        /// <summary>
        /// メジャーバージョン
        /// </summary>
        private const int c_Major = 1;

        /// <summary>
        /// マイナーバージョン
        /// </summary>
        private const int c_Minor = 19;

        /// <summary>
        /// ビルド番号
        /// </summary>
        private const int c_Build = 1;

        /// <summary>
        /// リビジョン番号
        /// </summary>
        private const int c_Revision = 0;


        /// <summary>
        /// メジャーバージョン
        /// </summary>
        public static int Major
        {
            get
            {
                return c_Major;
            }
        }

        /// <summary>
        /// マイナーバージョン
        /// </summary>
        public static int  Minor
        {
            get
            {
                return c_Minor;
            }
        }

        /// <summary>
        /// ビルド番号
        /// </summary>
        public static int  Build
        {
            get
            {
                return c_Build;
            }
        }

        /// <summary>
        /// リビジョン番号
        /// </summary>
        public static int  Revision
        {
            get
            {
                return c_Revision;
            }
        }

        /// <summary>
        /// 実行バージョン値("メジャーバージョン,マイナーバージョン,ビルド番号,リビジョン番号の値を連結したもの。メジャー２桁,マイナー２桁,ビルド２桁,リビジョン２桁。)を返します。
        /// </summary>
        public static string VersionFixString
        {
            get
            {
                // With the constants 1, 19, 1 and 0, each padded to two digits, this gives
                // "01190100".
                return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00") + Revision.ToString("00");
            }
        }

        /// <summary>
        /// 実行バージョン短縮値("メジャーバージョン,マイナーバージョン,ビルド番号,の値を連結したもの。メジャー２桁,マイナー２桁,ビルド２桁。)を返します。
        /// </summary>
        public static string VersionFixShortString
        {
            get
            {
                // Gives "011901", which is the fixed string without the revision digits.
                return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00");
            }
        }

        /// <summary>
        /// 実行バージョン値（int型）。
        /// </summary>
        public static int VersionInt
        {
            get
            {
                // int.Parse drops the leading zero, so the value is 1190100.
                return int.Parse(VersionFixString);
            }
        }

        /// <summary>
        /// 実行バージョン値("メジャーバージョン.マイナーバージョン.ビルド番号.リビジョン番号)
        /// </summary>
        public static string  VersionString
        {
            get
            {
				// Revision is the constant 0, so this branch is taken and yields "1.19.1".
				if (Revision == 0)  
				{
					return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString();				
				}
				else
				{	
					return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString();
				}
            }
        }

        /// <summary>
        /// フルメッセージ（“Version 1.17.1.0”の形式）
        /// </summary>
        public static string VersionFullString
        {
            get
            {
                return "Version " + Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString();
            }
        }

        /// <summary>
        /// "VersionString"をプレフィックス（ "Ver."を”VersionString"の前に付ける）したバージョン値。
        /// </summary>
        public static string VersionShortString
        {
            get
            {
                // Built on VersionString, so the result is "Ver.1.19.1".
                return "Ver." + VersionString;
            }
        }
    }
}
