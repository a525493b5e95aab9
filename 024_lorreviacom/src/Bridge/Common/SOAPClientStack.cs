/*
 * Pools SOAP web service client objects per URL so they can be reused instead of being built
 * again. A static dictionary keyed by the lower-cased URL holds one SOAPClientStack per URL, and
 * each stack keeps a list of idle clients. GetSOAPClient takes an idle client or builds one
 * through the caller's delegate, and SetSOAPClient puts a client back. A WaitMutex on a shared
 * name is held while dictionary entries are added or the dictionary is cleared, and each stack
 * uses its own mutex name for its list. Proxy, URL and User-Agent are set only when a client is
 * first built.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Web.Services.Description;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// SOAPClientStack
    /// ---Client側
    /// LeveServerを使用しているとき（通常)、得に指定しなくても以下を実行しておけばProxy設定の変更は即反映されます。
    /// ＜第1引数＞に、実行する「ウェブサービスクラスを作成するデリゲート」を指定します。
    /// ＜第2引数＞に、実行する「ウェブサービスの完全URL」を指定します。
    ///     →SOAPClientStack.GetSOAPClient(AddressOf MyWebService.CreateWSProxyClient, URL, WebProxy.WebProxyInfo)
    /// LeveUser、LevelOJを使用しているとき（通常)は、これだけでは、即反映されません。
    /// 1回目で反映されないのでちゃんと設定していたら再実行すれば2回目から反映されます。
    /// Proxy設定の反映を即行いたいのであれば、Proxy設定を変えた直後に、ClearSOAPClientを1回実行しておけば
    /// 以後反映されます。
    /// </summary>
    public class SOAPClientStack
    {
        /// <summary>
        /// ウェブサービスクラスを作成するデリゲート
        /// </summary>
        public delegate SoapHttpClientProtocol CreateSOAPClientDelegate();

        /// <summary>
        /// ClearSOAPClient replaces this dictionary as a whole instead of emptying it.
        /// </summary>
        private static Dictionary<string, SOAPClientStack> s_SOAPClientStackDictionary;
        private const string c_MutexString = @"lorrevia.com.Bridge.Common.SOAPClientStack";

        private string m_URL;
        private string m_MutexString;
        private WebProxyInfoBase m_WebProxyInfo;
        private List<SoapHttpClientProtocol> m_SOAPClientList;

        static SOAPClientStack()
        {
            s_SOAPClientStackDictionary = new Dictionary<string, SOAPClientStack>();
        }

        /// <summary>
        /// ウェブサービスクラスインスタンス情報を全破棄
        /// Proxy変更時に設定ファイル簿保存完了直後などにだけ、呼ばれることを想定
        /// <para>LeveServerを使用している場合、実行直後からProxyの設定が反映されますが、</para>
        /// <para>LeveUser、LevelOJを使用している場合、実行直後に、EXEから再度再実行しても以後の接続には</para>
        /// <para>Proxy設定の変更は反映されません、該当処理の高速化のために、EXEの開始時につねに実行しても</para>
        /// <para>大きな問題はない・・・もしくは、ProxyServerInfo変更時に即反映したいときにのみ現在の設定が</para>
        /// <para>インスタンスに反映されるようになるので、ProxyServerInfo.Save後などにも実行しておけばOKになる。</para>
        /// </summary>
        public static void ClearSOAPClient()
        {
            //Mutex
            using (new WaitMutex(c_MutexString))
            {
                // Assigning a new dictionary drops every stack together with its idle clients.
                s_SOAPClientStackDictionary = new Dictionary<string, SOAPClientStack>();
            }
        }

        /// <summary>
        /// ウェブサービスクラスインスタンス
        /// ＜第1引数＞に、実行する「ウェブサービスクラスを作成するデリゲート」を指定します。
        /// ＜第2引数＞に、実行する「ウェブサービスの完全URL」を指定します。
        /// </summary>
        public static SoapHttpClientProtocol GetSOAPClient(CreateSOAPClientDelegate inCreateSOAPClientDelegate, string inURL, WebProxyInfoBase inWebProxyInfo)
        {
            // Two URLs that differ only in letter case share one stack, and that stack keeps the
            // spelling from the first call's URL.
            string l_Key = inURL.ToLower();
            // The first check runs without the mutex, so a URL that already has a stack skips
            // locking. The second check inside the mutex stops two callers from both adding the
            // same key.
            if (!s_SOAPClientStackDictionary.ContainsKey(l_Key))
            {
                //存在しない場合のみ排他ロックをかける
                using (new WaitMutex(c_MutexString))
                {
                    if (!s_SOAPClientStackDictionary.ContainsKey(l_Key))
                    {
                        s_SOAPClientStackDictionary.Add(l_Key, new SOAPClientStack(inURL, inWebProxyInfo));
                    }
                }
            }
            return s_SOAPClientStackDictionary[l_Key].GetSOAPClient_Instance(inCreateSOAPClientDelegate);
        }

        /// <summary>
        /// ウェブサービスクラスインスタンスを保管庫に返却
        /// ＜引数＞に、実行する「ウェブサービスクラスのインスタンス」を指定します。
        /// </summary>
        public static void SetSOAPClient(SoapHttpClientProtocol inSOAPClient)
        {
            // Looked up by the client's current Url, which must still match the URL the client was
            // handed out with.
            // A client whose stack was dropped by ClearSOAPClient is not pooled again.
            SOAPClientStack l_Stack;
            if (s_SOAPClientStackDictionary.TryGetValue(inSOAPClient.Url.ToLower(), out l_Stack))
            {
                l_Stack.SetSOAPClient_Instance(inSOAPClient);
            }
        }

        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get { return m_URL; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal SOAPClientStack(string inURL, WebProxyInfoBase inWebProxyInfo)
        {
            m_URL = inURL;
            m_WebProxyInfo = inWebProxyInfo;
            // The GUID suffix gives each stack its own mutex name, so work on one URL's list does
            // not wait on another URL's list.
            m_MutexString = c_MutexString + "." + GUID.GetGUID();
            m_SOAPClientList = new List<SoapHttpClientProtocol>();
        }

        /// <summary>
        /// SOAPClient取得
        /// </summary>
        internal SoapHttpClientProtocol GetSOAPClient_Instance(CreateSOAPClientDelegate inCreateSOAPClientDelegate)
        {
            using (new WaitMutex(m_MutexString))
            {
                // When no idle client exists, a new one is built and configured. It is not added
                // to the list here, only when it comes back through SetSOAPClient.
                if (m_SOAPClientList.Count == 0)
                {
                    SoapHttpClientProtocol l_SOAPClient = inCreateSOAPClientDelegate();
                    // These settings are applied only to newly built clients. A pooled client
                    // keeps the proxy it had when it was built.
                    l_SOAPClient.UserAgent = INIResource.HTTP_UserAgent;
                    l_SOAPClient.Url = m_URL;
                    l_SOAPClient.Proxy = m_WebProxyInfo.GetWebProxy();
                    return l_SOAPClient;
                }
                else
                {
                    // Idle clients are handed out from the front of the list.
                    SoapHttpClientProtocol l_SOAPClient = m_SOAPClientList[0];
                    m_SOAPClientList.Remove(l_SOAPClient);
                    return l_SOAPClient;
                }
            }
        }

        /// <summary>
        /// SOAPClient返却
        /// </summary>
        internal void SetSOAPClient_Instance(SoapHttpClientProtocol inSOAPClient)
        {
            using (new WaitMutex(m_MutexString))
            {
                // The list does not check for duplicates, so returning the same instance twice
                // lists it twice.
                m_SOAPClientList.Add(inSOAPClient);
            }
        }
    }
}
