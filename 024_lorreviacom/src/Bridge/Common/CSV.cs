using System;
using System.Collections.Generic;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// One CSV row as a StringTable, the counterpart of BSTRX for comma-separated text.
    /// Plain joins the items with the separator (',' unless given) in the RFC 4180 way: an item
    /// holding the separator, a double quote, CR or LF is written in double quotes with its
    /// quotes doubled. Reading undoes exactly that; nothing is trimmed. An empty string is a row
    /// with no items, so a single empty item does not survive a round trip.
    /// For example the items {a,b} {say "hi"} {} {x} are written as "a,b","say ""hi""",,x
    /// </summary>
    public class CSV : StringTable
    {
        /// <summary>
        /// Separator between items; ',' for every constructor but CSV(string, char).
        /// </summary>
        private char m_Separator = ',';

        #region Constructors
        /// <summary>
        /// A row of inEntry empty items.
        /// </summary>
        public CSV(int inEntry) : base(inEntry)
        {
        }

        /// <summary>
        /// A row over the given array (the array itself is kept, as in StringTable).
        /// </summary>
        public CSV(string[] inItems) : base(inItems)
        {
        }

        /// <summary>
        /// A row read from comma-separated text.
        /// </summary>
        public CSV(string inString) : this(inString, StringStyle.Plain)
        {
        }

        /// <summary>
        /// A row read from text whose items are separated by inSeparator (e.g. ':').
        /// </summary>
        public CSV(string inString, char inSeparator)
        {
            m_Separator = inSeparator;
            Plain = inString;
        }

        /// <summary>
        /// A row read from comma-separated text in the given style.
        /// </summary>
        public CSV(string inString, StringStyle inStyle)
        {
            Plain = inString;
        }

        /// <summary>
        /// Styles of the text given to the constructor. Both are read the same way: the only
        /// caller of Standard (020 BackupFile) reads text written by Plain.
        /// </summary>
        public enum StringStyle
        {
            /// <summary>
            /// RFC 4180 text as written by Plain
            /// </summary>
            Standard = 1,
            /// <summary>
            /// Text as written by Plain
            /// </summary>
            Plain = 9
        }
        #endregion

        #region Plain
        /// <summary>
        /// The row as separated text (see the class summary). A null item is written as an
        /// empty one.
        /// </summary>
        public string Plain
        {
            get { return doExportString(Items, m_Separator); }
            set { Items = doImportString(value, m_Separator); }
        }
        #endregion

        #region Export / Import
        private static string doExportString(string[] inItems, char inSeparator)
        {
            char[] l_QuoteChars = new char[] { inSeparator, '"', '\r', '\n' };
            StringBuilder l_Builder = new StringBuilder();
            for (int l_Index = 0; l_Index < inItems.Length; l_Index++)
            {
                if (l_Index > 0) l_Builder.Append(inSeparator);
                string l_Item = inItems[l_Index] ?? string.Empty;
                if (l_Item.IndexOfAny(l_QuoteChars) < 0)
                {
                    l_Builder.Append(l_Item);
                }
                else
                {
                    l_Builder.Append('"');
                    l_Builder.Append(l_Item.Replace("\"", "\"\""));
                    l_Builder.Append('"');
                }
            }
            return l_Builder.ToString();
        }

        /// <summary>
        /// An item starting with a double quote runs to the next single quote ("" stands for
        /// one quote); anything after that closing quote up to the separator is kept as it is.
        /// An item not starting with a quote is taken literally up to the separator. A
        /// separator at the end gives a last empty item; an unclosed quote runs to the end.
        /// </summary>
        private static string[] doImportString(string inString, char inSeparator)
        {
            List<string> l_Items = new List<string>();
            if (inString.Length == 0) return l_Items.ToArray();

            StringBuilder l_Item = new StringBuilder();
            int l_Pos = 0;
            while (true)
            {
                l_Item.Length = 0;
                if (l_Pos < inString.Length && inString[l_Pos] == '"')
                {
                    l_Pos++;
                    while (l_Pos < inString.Length)
                    {
                        if (inString[l_Pos] != '"')
                        {
                            l_Item.Append(inString[l_Pos]);
                            l_Pos++;
                        }
                        else if (l_Pos + 1 < inString.Length && inString[l_Pos + 1] == '"')
                        {
                            l_Item.Append('"');
                            l_Pos += 2;
                        }
                        else
                        {
                            l_Pos++;
                            break;
                        }
                    }
                }
                while (l_Pos < inString.Length && inString[l_Pos] != inSeparator)
                {
                    l_Item.Append(inString[l_Pos]);
                    l_Pos++;
                }
                l_Items.Add(l_Item.ToString());
                if (l_Pos >= inString.Length) break;
                // Skip the separator; one at the very end leaves an empty last item.
                l_Pos++;
            }
            return l_Items.ToArray();
        }
        #endregion
    }
}
