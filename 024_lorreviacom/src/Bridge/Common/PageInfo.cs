/*
 * Describes one linked page: it keeps the file name, the query-string codes to pass on and a class
 * ID, and builds links to that page. The display name is found lazily: reading PageResourceName
 * first resolves PageResourceCD through the owning form, then looks up the message text.
 * GetHyperLink fills in that text and wraps the URL from GetURL, which copies the listed arguments
 * from the current request.
 */
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    // 返信データを受け取る専用のページの情報クラス
    public class PageInfo
    {
        private WebFormBase m_WebFormBase;
        private ResourceBase m_Resource;
        private string m_PageFileName;
        private string m_PageResourceCD;
        private string m_PageResourceName;

        // 参照時に引き渡すべき引数(自身＋親階層の引数)
        private string[] m_ArgumentCDs;

        // ナビゲーションパス表示用
        private string[] m_ParentPageFileNames;

        private string m_ClassID;

        public string PageFileName
        {
            get { return m_PageFileName; }
        }


        public string PageResourceCD
        {
            get
            {
                // Looked up once and cached. A code assigned through the setter is used instead,
                // so it must be set before the first read of PageResourceName to take effect.
                if (m_PageResourceCD == null)
                    m_PageResourceCD = m_WebFormBase.GetPageResourceCD(PageFileName);

                return m_PageResourceCD;
            }
            set { m_PageResourceCD = value; }
        }

        public string PageResourceName
        {
            get
            {
                // The name is built from PageResourceCD, which may trigger its own lookup, with no
                // message arguments. It is then cached.
                if (m_PageResourceName == null)
                    m_PageResourceName = m_Resource.GetMessage(PageResourceCD, new string[0]);

                return m_PageResourceName;
            }
        }

        public string[] ArgumentCDs
        {
            get { return m_ArgumentCDs; }
        }

        public string[] ParentPageFileNames
        {
            get { return m_ParentPageFileNames; }
        }

        public string ClassID
        {
            get { return m_ClassID; }
        }



        public PageInfo(WebFormBase inWebFormBase, string inPageFileName, string[] inArgumentCDs, string[] inParentPageFileNames, string  inClassID)
        {
            m_WebFormBase = inWebFormBase;
            // The resource object is taken from the form here, so inWebFormBase must not be null.
            m_Resource = m_WebFormBase.MyResource;

            m_PageFileName = inPageFileName;

            m_ArgumentCDs = inArgumentCDs;
            m_ParentPageFileNames = inParentPageFileNames;
            m_ClassID = inClassID;
        }

        internal string GetHyperLink(WebFormBase inPage, Dictionary<string, string> inDictionary)
        {
            string myText = PageResourceName;
            // Placeholders are replaced in the dictionary's enumeration order before HTML
            // escaping; for example, the name "Edit {0}" with the pair "{0}"→"Memo" becomes "Edit
            // Memo".
            foreach (string key in inDictionary.Keys)
                myText = myText.Replace(key, inDictionary[key]);

            string myXHTMLClassID = string.Empty;
            // An empty class ID leaves the attribute out. m_ClassID must not be null.
            if (m_ClassID.Length != 0)
                myXHTMLClassID = "ID=\"" + m_ClassID + "\"";

            return string.Format("<a {2} href=\"{0}\">{1}</a>", GetURL(inPage), WebFormBase.String2WebString(myText), myXHTMLClassID);
        }

        internal string GetURL(WebFormBase inPage)
        {
            Dictionary<string, string> myData = new Dictionary<string, string>();
            // Each argument code is read from the current page's query string, and a missing value
            // calls ErrorQueryString. A code listed twice makes Dictionary.Add throw.
            foreach (string code in m_ArgumentCDs)
            {
                string val = inPage.GetQueryString(code);
                if (val == null)
                    inPage.ErrorQueryString();
                myData.Add(code, val);
            }

            return inPage.GetURL(m_PageFileName, myData);
        }
    }
}
