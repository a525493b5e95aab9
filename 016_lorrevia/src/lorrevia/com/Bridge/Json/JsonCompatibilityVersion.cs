/*
 * JSON data object that carries a four-part version number (Major, Minor, Build, Revision). The
 * static GetObject and GetJsonString methods convert in each direction through JsonBase, and the
 * instance GetJsonString calls the static one. Only the four integers are data members. The string
 * and int views are marked IgnoreDataMember and are rebuilt from those integers on every read, so
 * they always reflect the current property values. The formatting matches CompatibilityVersion, so
 * equal parts give equal strings.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace lorrevia.com.Bridge.Json
{
    public class JsonCompatibilityVersion : JsonBase
    {
        #region 静的メソッド

        /// <summary>
        /// Jsonのデータを元にJsonCompatibilityVersionクラスのオブジェクトを返します。
        /// </summary>
        /// <param name="inJsonString">Jsonのデータ</param>
        public static JsonCompatibilityVersion GetObject(string inJsonString)
        {
            // Parsing is left entirely to JsonBase.Deserialize.
            return JsonBase.Deserialize<JsonCompatibilityVersion>(inJsonString);
        }

        /// <summary>
        /// JsonCompatibilityVersionクラスのオブジェクトから、Jsonのデータを返します。
        /// </summary>
        /// <param name="inJsonCenterVersion">JsonCompatibilityVersionクラスのオブジェクト</param>
        public static string GetJsonString(JsonCompatibilityVersion inJsonCenterVersion)
        {
            return JsonBase.Serialize<JsonCompatibilityVersion>(inJsonCenterVersion);
        }
        #endregion

        #region メンバメソッド

        /// <summary>
        /// プロパティに設定されているJsonのデータを返します。
        /// </summary>
        public override string GetJsonString()
        {
            // Forwarding to the static method keeps instance and static serialization identical.
            return JsonCompatibilityVersion.GetJsonString(this);
        } 

        #endregion

        #region メンバ変数プロパティ

        /// <summary>
        /// メジャーバージョン
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int Major { get; set; }

        /// <summary>
        /// マイナーバージョン
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int Minor { get; set; }

        /// <summary>
        /// ビルド番号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int Build { get; set; }

        /// <summary>
        /// リビジョン番号
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int Revision { get; set; }

        /// <summary>
        /// 実行バージョン値("メジャーバージョン,マイナーバージョン,ビルド番号,リビジョン番号の値を連結したもの。メジャー２桁,マイナー２桁,ビルド２桁,リビジョン２桁。)を返します。
        /// </summary>
        [IgnoreDataMember]
        public string VersionFixString
        {
            get
            {
                return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00") + Revision.ToString("00");
            }
        }

        /// <summary>
        /// 実行バージョン短縮値("メジャーバージョン,マイナーバージョン,ビルド番号,の値を連結したもの。メジャー２桁,マイナー２桁,ビルド２桁。)を返します。
        /// </summary>
        [IgnoreDataMember]
        public string VersionFixShortString
        {
            get
            {
                // Same padding with the revision left out, so 1.19.1 gives "011901".
                return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00");
            }
        }

        /// <summary>
        /// 実行バージョン値（int型）。
        /// </summary>
        [IgnoreDataMember]
        public int VersionInt
        {
            get
            {
                // Parses the padded string, so "01190100" becomes 1190100 with the leading zero
                // dropped. While every part stays between 0 and 99, larger versions give larger
                // ints.
                return int.Parse(this.VersionFixString);
            }
        }

        /// <summary>
        /// 実行バージョン値("メジャーバージョン.マイナーバージョン.ビルド番号.リビジョン番号)
        /// </summary>
        [IgnoreDataMember]
        public string VersionString
        {
            get
            {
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
        [IgnoreDataMember]
        public string VersionFullString
        {
            get
            {
                return "Version " + Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString();
            }
        }

        /// <summary>
        /// "VersionString"をプレフィックス（ "Ver."を”VersionString"の前に付ける）したバージョン値。
        /// </summary>
        [IgnoreDataMember]
        public string VersionShortString
        {
            get
            {
                return "Ver." + this.VersionString;
            }
        } 

        #endregion
    }
}
