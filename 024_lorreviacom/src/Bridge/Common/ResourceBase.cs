/*
 * Looks up localized message templates in embedded .resources files and fills in their
 * placeholders. The assembly and namespace come from the runtime type of the instance, resolved
 * lazily on the first read. The resource name comes from the constructor: an object's assembly
 * name, an assembly's name, or a given string. Every GetMessage overload builds a resource full
 * name and a message key and calls GetMessage_Static. GetMessage_Static reports failure as a false
 * result plus diagnostic text, never as an exception. A static helper also lists the resource
 * files under a type's namespace.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text;

namespace lorrevia.com.Bridge.Common {
	/// <summary>リソースを使用する基底になるクラス</summary>
	public class ResourceBase {
		/// <summary>
		/// Returns the part of each manifest resource name between the type's namespace prefix and
		/// the .resources suffix. It returns an empty array when the assembly has no such
		/// resources.
		/// </summary>
		public static string[] GetEventSources(Type inType) {
			// ---------- ---------- ---------- ----------
			var wList = new List<string>();
			var wResourceNameHeader = inType.Namespace + ".";
			var wSuffix = ".resources";
			foreach(var wResourceName in inType.Assembly.GetManifestResourceNames()) {
				if (wResourceName.StartsWith(wResourceNameHeader) &&
					wResourceName.EndsWith(wSuffix)
				) {
					// For example, with namespace "A.B" and resource "A.B.Foo.resources", the
					// header is 4 characters, the whole name 17 and the suffix 10. Substring(4, 3)
					// then gives "Foo". A nested name such as "A.B.X.Foo.resources" gives "X.Foo".
					var wEventSource = wResourceName.Substring(wResourceNameHeader.Length, 
						wResourceName.Length - wResourceNameHeader.Length - wSuffix.Length);
					wList.Add(wEventSource);
				}
			}

			// ---------- ---------- ---------- ----------
			return wList.ToArray();
		}

		/// <summary>ＡＳＳＥＭＢＬＹ</summary>
		private Assembly m_ResourceAssembly;
		/// <summary>ＡＳＳＥＭＢＬＹ</summary>
		public Assembly ResourceAssembly {
			get {
				// All three lazy getters call SetResourceInfo, which fills every field at once.
				// The first getter read therefore initializes the others as well.
				if ( m_ResourceAssembly == null ) SetResourceInfo();
				return m_ResourceAssembly;
			}
		}
		/// <summary>ＡＳＳＥＭＢＬＹ情報の設定</summary>
		private void SetResourceInfo() {
			// ---------- ---------- ---------- ----------
			Type wType = this.GetType();
			// this.GetType() is the runtime type, so a subclass declared in another assembly looks
			// up resources in its own assembly and namespace, not in this one.
			m_ResourceAssembly = wType.Assembly;
			m_ResourceNameSpace = wType.Namespace;
			m_ResourceAssemblyName = m_ResourceAssembly.GetName().Name;
		}

		/// <summary>リソースの名前空間名</summary>
		private string m_ResourceNameSpace;
		/// <summary>リソースの名前空間名</summary>
		public string ResourceNameSpace {
			get {
				if ( m_ResourceNameSpace == null ) SetResourceInfo();
				return m_ResourceNameSpace;
			}
		}
		/// <summary>リソースのＡＳＳＥＭＢＬＹ名</summary>
		private string m_ResourceAssemblyName;
		/// <summary>リソースのＡＳＳＥＭＢＬＹ名</summary>
		public string ResourceAssemblyName {
			get {
				if ( m_ResourceAssemblyName == null ) SetResourceInfo();
				return m_ResourceAssemblyName;
			}
		}
		/// <summary>リソース名</summary>
		private string m_ResourceName;
		/// <summary>リソース名</summary>
		public string ResourceName {
			get {
				return m_ResourceName;
			}
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="inCallingObject">Ｔｉｍｅｒ_Ｔｉｃｋ( Ｔｈｉｓ )と記述する</param>
		public ResourceBase(object inCallingObject) {
			// ---------- ---------- ---------- ----------
			// Thisの指定がなかった場合 
			if ( inCallingObject == null ) {
				// With no calling object, lookups use this placeholder name. They then fail and
				// return diagnostic text until a real name is supplied.
				m_ResourceName = "ResourceName_Nothing___Use_SetResourceName";

			// ---------- ----------
			// 名前空間名とリソース名を設定
			} else {
				// ASSEMBLY名とリソース名は同じ文字列に設定されている
				m_ResourceName = inCallingObject.GetType().Assembly.GetName().Name;
			}
		}
		/// <summary>コンストラクタ</summary>
		/// <param name="inCallingAssembly">ＡＳＳＥＭＢＬＹ</param>
		public ResourceBase(Assembly inCallingAssembly) {
			// ---------- ---------- ---------- ----------
			m_ResourceName = inCallingAssembly.GetName().Name;
		}
		/// <summary>コンストラクタ</summary>
		/// <param name="inResourceName">リソース名</param>
		public ResourceBase(string inResourceName) {
			// ---------- ---------- ---------- ----------
			m_ResourceName = inResourceName;
		}

		/// <summary>メッセージの取得</summary>
		/// <param name="inMessageCD">メッセージのＣＤ</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <returns>メッセージ</returns>
		public string GetMessage(int inMessageCD, params string[] inMessageValues) {
			string wMessage;
			// The success flag is discarded, so on failure the caller receives the diagnostic text
			// as if it were the message.
			GetMessage_Static(out wMessage, ResourceAssembly, GetResourceFullName(), GetMessageKey(inMessageCD), inMessageValues);
			return wMessage;
		}
		/// <summary>ＦｕｌｌＮａｍｅ</summary>
		/// <returns></returns>
		private string GetResourceFullName() {
			// For example, namespace "X.Y" and resource name "Msg" give "X.Y.Msg". ResourceManager
			// treats this as the base name of the embedded "X.Y.Msg.resources".
			return ResourceNameSpace + "." + ResourceName;
		}

		/// <summary>メッセージの取得</summary>
		/// <param name="inMessageCD">メッセージのＣＤ</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <param name="outMessage">取得したメッセージ</param>
		/// <returns>正常か否か</returns>
		public bool GetMessage(out string outMessage, int inMessageCD, params string[] inMessageValues) {
			// Same lookup as the overload above, but the caller receives the success flag and can
			// tell a real message from diagnostic text.
			return (GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(), GetMessageKey(inMessageCD), inMessageValues));
		}
		/// <summary>メッセージの取得</summary>
		/// <param name="inResourceName">リソース（名前空間名以下）</param>
		/// <param name="inMessageCD">メッセージのＣＤ</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <returns>メッセージ</returns>
		public string GetMessage(string inResourceName, int inMessageCD, params string[] inMessageValues) {
			string wMessage;
			// The resource name given here replaces ResourceName; only the namespace part still
			// comes from this instance.
			GetMessage_Static(out wMessage, ResourceAssembly, GetResourceFullName(inResourceName), GetMessageKey(inMessageCD), inMessageValues);
			return wMessage;

		}
		/// <summary>ＦｕｌｌＮａｍｅ</summary>
		/// <param name="inResourceName">ＲＥＳＯＵＲＣＥ　ＮＡＭＥ</param>
		/// <returns></returns>
		private string GetResourceFullName(string inResourceName) {
			return ResourceNameSpace + "." + inResourceName;
		}
		/// <summary>ＭＥＳＳＡＧＥ　ＫＥＹを取得</summary>
		/// <param name="inMessageCD">メッセージのＣＤ</param>
		/// <returns>ＭＥＳＳＡＧＥ　ＫＥＹ</returns>
		public static string GetMessageKey(int inMessageCD) {
			// Numeric codes map to keys by prefix, so code 12 looks up "msg12".
			return "msg" + inMessageCD.ToString();
		}

		/// <summary>メッセージの取得</summary>
		/// <param name="inResourceName">リソース（名前空間名以下）</param>
		/// <param name="inMessageCD">メッセージのＣＤ</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <param name="outMessage">取得したメッセージ</param>
		/// <returns>正常か否か</returns>
		public bool GetMessage(out string outMessage, string inResourceName, int inMessageCD, params string[] inMessageValues) {
			return (GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(inResourceName), GetMessageKey(inMessageCD), inMessageValues));
		}
		/// <summary>メッセージの取得</summary>
		/// <param name="inMessageKey">メッセージキー</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <returns>メッセージ</returns>
		public string GetMessage(string inMessageKey, params string[] inMessageValues) {
			string wMessage;
			// The key is used exactly as given, so it does not need to follow the "msg" plus
			// number pattern.
			GetMessage_Static(out wMessage, ResourceAssembly, GetResourceFullName(), inMessageKey, inMessageValues);
			return wMessage;
		}

		/// <summary>メッセージの取得</summary>
		/// <param name="inMessageKey">メッセージキー</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <param name="outMessage">取得したメッセージ</param>
		/// <returns>正常か否か</returns>
		public bool GetMessage(out string outMessage, string inMessageKey, params string[] inMessageValues) {
			return (GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(), inMessageKey, inMessageValues));
		}
		/// <summary>メッセージの取得</summary>
		/// <param name="inResourceName">リソース（名前空間名以下）</param>
		/// <param name="inMessageKey">メッセージのＣＤ</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <param name="outMessage">取得したメッセージ</param>
		/// <returns>正常か否か</returns>
		public bool GetMessage(out string outMessage, string inResourceName, string inMessageKey, params string[] inMessageValues) {
			return (GetMessage_Static(out outMessage, ResourceAssembly, GetResourceFullName(inResourceName), inMessageKey, inMessageValues));
		}

		/// <summary>メッセージの取得</summary>
		/// <param name="outMessage">取得したメッセージ</param>
		/// <param name="inResourceAssembly">リソースのあるアセンブリ</param>
		/// <param name="inResourceFullName">リソースのフルネーム</param>
		/// <param name="inMessageKey">メッセージのキー</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <returns>正常か否か</returns>
		public static bool GetMessage_Static(out string outMessage, Assembly inResourceAssembly, string inResourceFullName, string inMessageKey, params string[] inMessageValues) {
			// A new ResourceManager is built on every call. GetString returns null when the
			// resource set is found but lacks the key, and throws MissingManifestResourceException
			// when the resource set itself cannot be located. Both paths return false with
			// diagnostic text.
			try {
				// ---------- ---------- ---------- ----------
				// 指定されたリソースを開く
				string wMessageFormat = new ResourceManager(inResourceFullName, inResourceAssembly).GetString(inMessageKey);
				if ( wMessageFormat == null ) {
					outMessage = "Assembly Not Found" 
						+ GetThrowMessage( inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues );
					return false;
				}

				// ---------- ---------- ---------- ----------
				// INIResourceのファイルならば "\\n" を改行文字に置換え
				wMessageFormat = INIResource.ReplaceResourceString(wMessageFormat);

				// ---------- ---------- ---------- ----------
				// メッセージ中のパラメータ指定子"{0}"等の対応付け
				string[] wAllMessageValues = new string[inMessageValues.Length + 1];
				// { 0 }には改行文字を設定する
				wAllMessageValues[0] = Environment.NewLine;
				// { 1 }以降は、個々のメッセージで使用するパラメータ
				Array.Copy(inMessageValues, 0, wAllMessageValues, 1, inMessageValues.Length);
				// メッセージの作成
				outMessage = string.Format(wMessageFormat, wAllMessageValues);
				// Caller values are shifted up by one before formatting, because {0} is reserved
				// for Environment.NewLine. For example, the template "Failed{0}file {1}" with
				// values ["a.txt"] gives "Failed", a line break, then "file a.txt".
				return true;
			// ---------- ---------- ----------
			// ＦｉｌｅまたはＫｅｙが見つからない時は渡した値をそのまま出力する。
			} catch(MissingManifestResourceException) {
				outMessage = "MessageKey Not Found" 
					+ GetThrowMessage(inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues);
				return false;
			// ---------- ---------- ----------
			// プレースホルダー設定ミス
			} catch(FormatException) {
				// Raised by string.Format when the template is malformed or uses an index past the
				// supplied values. For example, {2} with one caller value has only indices 0 and 1
				// available.
				outMessage = "Message Format Error" 
					+ GetThrowMessage(inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues);
				return false;
			// ---------- ---------- ----------
			// その他の例外
			} catch( Exception wException ) {
				// Any other failure still produces text rather than propagating, with the
				// exception message placed in front of the same parameter summary.
				outMessage = wException.Message 
					+ GetThrowMessage(inResourceAssembly, inResourceFullName, inMessageKey, inMessageValues);
				return false;
			}
		}
		/// <summary>メッセージを作成する為に使用したパラメータの概要を作成</summary>
		/// <param name="inResourceAssembly">リソースのあるアセンブリ</param>
		/// <param name="inResourceFullName">リソースのフルネーム</param>
		/// <param name="inMessageKey">メッセージのキー</param>
		/// <param name="inMessageValues">メッセージ中に埋め込む文字列</param>
		/// <returns>概要</returns>
		private static string GetThrowMessage(Assembly inResourceAssembly, string inResourceFullName, string inMessageKey, params string[] inMessageValues) {
			// Each section starts on a new line with a bracketed heading, and each value is listed
			// with its index. This lets a failed lookup show exactly which assembly, resource, key
			// and arguments were used.
			StringBuilder wStringBuilder = new StringBuilder();
			wStringBuilder.Append(Environment.NewLine + "【AssemblyName】" + Environment.NewLine + inResourceAssembly.GetName().Name);
			wStringBuilder.Append(Environment.NewLine + "【FullName】"     + Environment.NewLine + inResourceFullName);
			wStringBuilder.Append(Environment.NewLine + "【MessageKey】"   + Environment.NewLine + inMessageKey);
			wStringBuilder.Append(Environment.NewLine + "【MessageValues】");
			for ( int wCounter = 0 ; wCounter < inMessageValues.Length ; wCounter++ ) {
				wStringBuilder.Append(Environment.NewLine + "MessageValues[" + wCounter.ToString() + "]" + Environment.NewLine + inMessageValues[wCounter]);
			}
			return wStringBuilder.ToString();
		}

	}
}
