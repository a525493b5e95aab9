using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// INIデバッグクラス
    /// </summary>
    public class INIDebug
    {
        /// <summary>
        /// INIアプリ名。
        /// </summary>
        private const string c_AppName = "UCSINIStore";
        /// <summary>
        /// INIストア名
        /// </summary>
        private const string c_StoreName = "DEBUGVALUES";
        /// <summary>
        /// INIストア
        /// </summary>
        private INIStore m_INIStore;

        /// <summary>
        /// リダイレクトURLS
        /// </summary>
        private const string c_Redirect_URL = "Redirect_URLs";
        /// <summary>
        /// リダイレクトURLS
        /// </summary>
        public string[] Redirect_URLs { get; private set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public INIDebug()
        {
            // The store has to exist before doLoad runs, because doLoad reads from it.
            m_INIStore = doINIStoreCreate();
            doLoad();
        }

        /// <summary>
        /// INIストアの作成
        /// </summary>
        private INIStore doINIStoreCreate()
        {
            // The store is keyed by the owner ID for the current system code, so each system reads
            // its own debug values.
            return new INIStore(c_AppName, Code_OwnerCD.GetID(UCSEnvironments.SystemCD), c_StoreName, false, false);
        }

        /// <summary>
        /// リロード
        /// </summary>
        public void Reload()
        {
            // Reload builds a new store and loads it again whether or not anything changed, unlike
            // Refresh.
            m_INIStore = doINIStoreCreate();
            doLoad();
        }

        /// <summary>
        /// リフレッシュ
        /// </summary>
        public void Refresh()
        {
            // The redirect list is read again only when the store reports a change; otherwise the
            // current list stays in place.
            if (m_INIStore.Refresh() == false)
            {
                return;
            }

            // 変更されている場合
            doLoad();
        }


        /// <summary>
        /// 読込
        /// </summary>
        private void doLoad()
        {
            // The list is replaced as a whole array, never merged with the previous one.
            Redirect_URLs = m_INIStore[c_Redirect_URL].Params;

        }



    }
}
