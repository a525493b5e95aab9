using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBConnectionSQLOwner
    /// <summary>
    /// Table names of an owner in a shared owner database, where each owner's tables carry
    /// the owner code as a prefix (A01T of owner X1 is X1_A01T).
    /// </summary>
    public static class DBConnectionSQLOwner
    {
        /// <summary>
        /// Replaces every table name of inMapping in inSQL by its qualified name. Only whole
        /// names are replaced (A01T and A01T.* but not column A01000), each in one pass, so a
        /// replaced name is not replaced again.
        /// </summary>
        /// <param name="inSQL">SQL</param>
        /// <param name="inMapping">pairs {table name, qualified table name}</param>
        public static string ConvertSQL_TableNames(string inSQL, string[][] inMapping)
        {
            Dictionary<string, string> l_Map = new Dictionary<string, string>();
            List<string> l_Names = new List<string>();
            foreach (string[] l_Pair in inMapping)
            {
                l_Map[l_Pair[0]] = l_Pair[1];
                l_Names.Add(Regex.Escape(l_Pair[0]));
            }
            if (l_Names.Count == 0)
                return inSQL;

            Regex l_Regex = new Regex(@"\b(" + string.Join("|", l_Names) + @")\b");
            return l_Regex.Replace(inSQL, l_Match => l_Map[l_Match.Value]);
        }
    }
}
