/*
 * Extends the login request with the user a session should be opened for: an ID, a display name, a
 * role and a login URL. Its GetObject hides the base one and repeats the DestinationCD and
 * MessageID handling. It then requires UserID, UserName and LoginURL to be non-empty and the role
 * to pass the LoginUserRoleTypeCode check, and the first failed check throws JsonCheckException.
 * GetJsonString likewise hides the base method so that serialization uses this type's contract.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;

using rum = System.Runtime.Serialization;//Alias

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// ログイン:自分以外も含めたセッション確立を許可
    /// </summary>
    [rum.DataContract]
    public class JsonLogin_API : JsonLogin
    {
        /// <summary>
        /// ユーザ識別
        /// </summary>
        public enum LoginUserRoleTypeCode
        {
            /// <summary>
            /// 監視提供企業の管理者
            /// </summary>
            EnterpriseAdmin = 1000,

            /// <summary>
            /// 契約アカウントの管理者
            /// </summary>
            ServiceAdmin = 1100,
            /// <summary>
            /// ノード管理者
            /// </summary>
            NodeAdmin = 1050,

            /// <summary>
            /// 一般ユーザ
            /// </summary>
            User = 1200

        }

        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        new public static JsonLogin_API GetObject(string inJsonString)
        {
            // JsonLogin.GetObject cannot be reused here, because it builds its serializer for the
            // base type and returns a JsonLogin. The whole read and the base checks are therefore
            // repeated.
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonLogin_API));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            //通常のオブジェクト化
            JsonLogin_API aJsonLoginQuick = (JsonLogin_API)aDataContractJsonSerializer.ReadObject(aMemoryStream);

            //Destinationのチェック
            if (!EnumMethod.TryParse<DestinationTypeCode>(aJsonLoginQuick.DestinationCD, true, out aJsonLoginQuick.m_DestinationType))
                throw new JsonCheckException("Invalid DestinationCD:" + aJsonLoginQuick.DestinationCD);

            //MessageIDのチェック
            if (string.IsNullOrEmpty(aJsonLoginQuick.MessageID)) aJsonLoginQuick.MessageID = string.Empty;

            //UserIDのチェック
            if (string.IsNullOrEmpty(aJsonLoginQuick.UserID)) throw new JsonCheckException("UserID is Empty");

            //UserNameのチェック
            if (string.IsNullOrEmpty(aJsonLoginQuick.UserName)) throw new JsonCheckException("UserName is Empty");

            //UserRoleTypeのチェック
            int aUserRoleTypeCode=(int)aJsonLoginQuick.UserRoleType;
            // The role is checked as a number because an enum property can hold a value that no
            // member defines. For example, an absent UserRoleType leaves 0, which matches none of
            // 1000, 1050, 1100 or 1200.
            if (!EnumMethod.IsDefined_Number<LoginUserRoleTypeCode>(aUserRoleTypeCode))
                throw new JsonCheckException("Invalid UserRoleType:" + aUserRoleTypeCode.ToString());

            //LoginURLのチェック
            if (string.IsNullOrEmpty(aJsonLoginQuick.LoginURL)) throw new JsonCheckException("LoginURL is Empty");


            // Reaching this point means DestinationCD parsed, MessageID is non-null, and UserID,
            // UserName and LoginURL are all non-empty.
            return aJsonLoginQuick;
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        new public static string GetJsonString(JsonLogin_API inJsonLogin)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonLogin_API));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonLogin);
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonLogin_API()
        {
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            // This override makes a JsonLogin_API held as a JsonLogin serialize with this type's
            // serializer. A serializer built for typeof(JsonLogin) would reject the derived
            // instance as an unexpected type.
            return GetJsonString(this);
        }

        /// <summary>
        /// ユーザID:管理者ならUserNameと同じ
        /// </summary>
        [rum.DataMember]
        public string UserID { get; set; }

        /// <summary>
        /// ユーザ表示名
        /// </summary>
        [rum.DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// ユーザ種別
        /// </summary>
        [rum.DataMember]
        public LoginUserRoleTypeCode UserRoleType { get; set; }

        /// <summary>
        /// ログインページのShortCutURL
        /// </summary>
        [rum.DataMember]
        public string LoginURL { get; set; }
    }
}
