// Stand-in for SQL Server's T-SQL parser, as far as this code's statements go: splits a batch into statements and
// rewrites the T-SQL shapes SQLite lacks (table hints, TOP n, TRUNCATE TABLE, N'..', 0x.., [_] LIKE escapes,
// varchar(max), the dbo schema) into SQLite's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    internal enum TokenKind
    {
        Word,
        Quoted,
        String,
        Number,
        Symbol,
    }

    /// <summary>One token of a statement; Text is as SQLite will read it.</summary>
    internal class Token
    {
        public TokenKind Kind;
        public string Text;

        public Token(TokenKind inKind, string inText)
        {
            Kind = inKind;
            Text = inText;
        }

        /// <summary>A word in upper case, or null for other tokens.</summary>
        public string Word
        {
            get { return Kind == TokenKind.Word ? Text.ToUpperInvariant() : null; }
        }

        /// <summary>An identifier without its [ ] or " " quotes.</summary>
        public string Name
        {
            get
            {
                if (Kind == TokenKind.Quoted) return Text.Substring(1, Text.Length - 2).Replace(Text[0] == '[' ? "]]" : "\"\"", Text[0] == '[' ? "]" : "\"");
                return Text;
            }
        }

        /// <summary>The value of a string literal.</summary>
        public string StringValue
        {
            get { return Text.Substring(1, Text.Length - 2).Replace("''", "'"); }
        }

        public bool Is(string inSymbolOrWord)
        {
            return (Kind == TokenKind.Symbol && Text == inSymbolOrWord) || Word == inSymbolOrWord;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    internal static class SqlText
    {
        /// <summary>Words that begin a new statement when no semicolon ends the previous one.</summary>
        private static readonly HashSet<string> s_StatementWords = new HashSet<string>
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "TRUNCATE", "USE", "EXEC", "EXECUTE",
            "DECLARE", "OPEN", "CLOSE", "DEALLOCATE", "FETCH", "SET", "GRANT", "DBCC",
        };

        /// <summary>Table hints (WITH (…)): SQLite locks the whole database, so they are dropped.</summary>
        private static readonly HashSet<string> s_TableHints = new HashSet<string>
        {
            "UPDLOCK", "TABLOCKX", "TABLOCK", "NOLOCK", "ROWLOCK", "HOLDLOCK", "XLOCK", "PAGLOCK", "READPAST", "READCOMMITTED", "SERIALIZABLE",
        };

        public static List<Token> Tokenize(string inSQL)
        {
            List<Token> l_Tokens = new List<Token>();
            int i = 0;
            while (i < inSQL.Length)
            {
                char c = inSQL[i];
                char l_Next = i + 1 < inSQL.Length ? inSQL[i + 1] : '\0';
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && l_Next == '-')
                {
                    while (i < inSQL.Length && inSQL[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && l_Next == '*')
                {
                    int l_End = inSQL.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = l_End < 0 ? inSQL.Length : l_End + 2;
                    continue;
                }
                // N'…' is a Unicode literal in T-SQL; SQLite's texts are all Unicode.
                if ((c == 'N' || c == 'n') && l_Next == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char l_Close = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (true)
                    {
                        if (j >= inSQL.Length) throw new StandInException(105, string.Format("Unclosed quotation mark after the character string '{0}'.", inSQL.Substring(i + 1)));
                        if (inSQL[j] == l_Close)
                        {
                            if (j + 1 < inSQL.Length && inSQL[j + 1] == l_Close) { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    l_Tokens.Add(new Token(c == '\'' ? TokenKind.String : TokenKind.Quoted, inSQL.Substring(i, j + 1 - i)));
                    i = j + 1;
                    continue;
                }
                if (c == '0' && (l_Next == 'x' || l_Next == 'X'))
                {
                    // Binary literal 0x0A1B: SQLite writes it X'0A1B'.
                    int j = i + 2;
                    while (j < inSQL.Length && Uri.IsHexDigit(inSQL[j])) j++;
                    string l_Hex = inSQL.Substring(i + 2, j - i - 2);
                    if (l_Hex.Length % 2 == 1) l_Hex = "0" + l_Hex;
                    l_Tokens.Add(new Token(TokenKind.Number, "X'" + l_Hex + "'"));
                    i = j;
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && char.IsDigit(l_Next)))
                {
                    int j = i;
                    while (j < inSQL.Length && (char.IsDigit(inSQL[j]) || inSQL[j] == '.')) j++;
                    if (j < inSQL.Length && (inSQL[j] == 'e' || inSQL[j] == 'E'))
                    {
                        j++;
                        if (j < inSQL.Length && (inSQL[j] == '+' || inSQL[j] == '-')) j++;
                        while (j < inSQL.Length && char.IsDigit(inSQL[j])) j++;
                    }
                    l_Tokens.Add(new Token(TokenKind.Number, inSQL.Substring(i, j - i)));
                    i = j;
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    int j = i;
                    while (j < inSQL.Length && (char.IsLetterOrDigit(inSQL[j]) || inSQL[j] == '_' || inSQL[j] == '@' || inSQL[j] == '#' || inSQL[j] == '$')) j++;
                    l_Tokens.Add(new Token(TokenKind.Word, inSQL.Substring(i, j - i)));
                    i = j;
                    continue;
                }
                string l_Two = inSQL.Substring(i, Math.Min(2, inSQL.Length - i));
                if (l_Two == "<=" || l_Two == ">=" || l_Two == "<>" || l_Two == "!=" || l_Two == "||")
                {
                    l_Tokens.Add(new Token(TokenKind.Symbol, l_Two));
                    i += 2;
                    continue;
                }
                l_Tokens.Add(new Token(TokenKind.Symbol, c.ToString()));
                i++;
            }
            return l_Tokens;
        }

        /// <summary>
        /// Splits a batch into statements: at semicolons, and where a statement word starts a new statement at
        /// the outer level (T-SQL needs no separator), except where that word continues the statement (SELECT of
        /// INSERT … SELECT, UNION or a cursor, SET of UPDATE, DROP of ALTER TABLE, END of CASE).
        /// </summary>
        public static List<List<Token>> Split(List<Token> inTokens)
        {
            List<List<Token>> l_Statements = new List<List<Token>>();
            List<Token> l_Current = new List<Token>();
            int l_Depth = 0;
            int l_Case = 0;
            foreach (Token l_Token in inTokens)
            {
                if (l_Token.Is("(")) l_Depth++;
                if (l_Token.Is(")")) l_Depth--;
                if (l_Token.Word == "CASE") l_Case++;
                if (l_Token.Word == "END" && l_Case > 0) l_Case--;
                if (l_Depth == 0 && l_Token.Is(";"))
                {
                    if (l_Current.Count > 0) l_Statements.Add(l_Current);
                    l_Current = new List<Token>();
                    continue;
                }
                if (l_Depth == 0 && l_Case == 0 && l_Current.Count > 0 && s_StatementWords.Contains(l_Token.Word ?? string.Empty) && doStartsStatement(l_Token.Word, l_Current))
                {
                    l_Statements.Add(l_Current);
                    l_Current = new List<Token>();
                }
                l_Current.Add(l_Token);
            }
            if (l_Current.Count > 0) l_Statements.Add(l_Current);
            return l_Statements;
        }

        private static bool doStartsStatement(string inWord, List<Token> inCurrent)
        {
            string l_First = inCurrent[0].Word;
            string l_Previous = inCurrent[inCurrent.Count - 1].Word;
            switch (inWord)
            {
                case "SELECT":
                    if (l_Previous == "UNION" || l_Previous == "ALL" || l_Previous == "EXCEPT" || l_Previous == "INTERSECT" || l_Previous == "FOR" || l_Previous == "AS") return false;
                    return l_First != "INSERT" || inCurrent.Exists(t => t.Word == "VALUES");
                case "SET":
                    return l_First != "UPDATE" || inCurrent.Exists(t => t.Word == "SET");
                case "DROP":
                    return l_First != "ALTER";
                case "DELETE":
                case "UPDATE":
                    return l_Previous != "ON";
                default:
                    return true;
            }
        }

        /// <summary>The statement as SQLite reads it.</summary>
        public static string ToSQLite(List<Token> inStatement)
        {
            List<Token> l_Tokens = new List<Token>(inStatement);
            doDropHintsAndSchema(l_Tokens);
            string l_First = l_Tokens.Count > 0 ? l_Tokens[0].Word : null;
            if (l_First == "TRUNCATE" && l_Tokens.Count > 1 && l_Tokens[1].Word == "TABLE")
            {
                // TRUNCATE TABLE becomes a plain DELETE FROM, which in SQLite does not reseed an
                // AUTOINCREMENT counter. SQL Server's TRUNCATE resets an IDENTITY column to its
                // seed.
                l_Tokens[0] = new Token(TokenKind.Word, "DELETE");
                l_Tokens[1] = new Token(TokenKind.Word, "FROM");
            }
            if (l_First == "DELETE" && l_Tokens.Count > 1 && l_Tokens[1].Word != "FROM") l_Tokens.Insert(1, new Token(TokenKind.Word, "FROM"));
            if (l_First == "CREATE" && l_Tokens.Count > 1 && l_Tokens[1].Word == "TABLE") doCreateTable(l_Tokens);
            doTop(l_Tokens);
            doLike(l_Tokens);
            return Join(l_Tokens);
        }

        public static string Join(List<Token> inTokens)
        {
            StringBuilder l_SQL = new StringBuilder();
            foreach (Token l_Token in inTokens)
            {
                if (l_SQL.Length > 0) l_SQL.Append(' ');
                l_SQL.Append(l_Token.Text);
            }
            return l_SQL.ToString();
        }

        /// <summary>Drops WITH (UPDLOCK) style hints and the dbo schema of dbo.Table.</summary>
        private static void doDropHintsAndSchema(List<Token> inTokens)
        {
            for (int i = 0; i < inTokens.Count; i++)
            {
                if (inTokens[i].Word == "WITH" && i + 2 < inTokens.Count && inTokens[i + 1].Is("(") && s_TableHints.Contains(inTokens[i + 2].Word ?? string.Empty))
                {
                    int l_End = doClosing(inTokens, i + 1);
                    inTokens.RemoveRange(i, l_End - i + 1);
                    i--;
                    continue;
                }
                bool l_Dbo = (inTokens[i].Kind == TokenKind.Word || inTokens[i].Kind == TokenKind.Quoted) && string.Equals(inTokens[i].Name, "dbo", StringComparison.OrdinalIgnoreCase);
                if (l_Dbo && i + 2 < inTokens.Count && inTokens[i + 1].Is(".") && (i == 0 || !inTokens[i - 1].Is(".")))
                {
                    inTokens.RemoveRange(i, 2);
                    i--;
                }
            }
        }

        /// <summary>Index of the ) that closes the ( at inOpen.</summary>
        private static int doClosing(List<Token> inTokens, int inOpen)
        {
            int l_Depth = 0;
            for (int i = inOpen; i < inTokens.Count; i++)
            {
                if (inTokens[i].Is("(")) l_Depth++;
                if (inTokens[i].Is(")") && --l_Depth == 0) return i;
            }
            throw new StandInException(102, "Incorrect syntax near '('.");
        }

        /// <summary>SELECT [DISTINCT] TOP n … → SELECT [DISTINCT] … LIMIT n, at the end of that SELECT's level.</summary>
        private static void doTop(List<Token> inTokens)
        {
            for (int i = 0; i < inTokens.Count; i++)
            {
                if (inTokens[i].Word != "SELECT") continue;
                int l_Top = i + 1;
                if (l_Top < inTokens.Count && (inTokens[l_Top].Word == "DISTINCT" || inTokens[l_Top].Word == "ALL")) l_Top++;
                if (l_Top >= inTokens.Count || inTokens[l_Top].Word != "TOP") continue;
                int l_Count = 2;
                string l_Limit = inTokens[l_Top + 1].Text;
                if (inTokens[l_Top + 1].Is("("))
                {
                    int l_Close = doClosing(inTokens, l_Top + 1);
                    l_Limit = Join(inTokens.GetRange(l_Top + 2, l_Close - l_Top - 2));
                    l_Count = l_Close - l_Top + 1;
                }
                if (l_Top + l_Count < inTokens.Count && inTokens[l_Top + l_Count].Word == "PERCENT") throw new StandInException(102, "TOP … PERCENT is not taken by the stand-in.");
                inTokens.RemoveRange(l_Top, l_Count);
                int l_Depth = 0;
                int l_End = i;
                while (l_End < inTokens.Count)
                {
                    if (inTokens[l_End].Is("(")) l_Depth++;
                    if (inTokens[l_End].Is(")") && --l_Depth < 0) break;
                    l_End++;
                }
                inTokens.Insert(l_End, new Token(TokenKind.Word, "LIMIT"));
                inTokens.Insert(l_End + 1, new Token(TokenKind.Number, l_Limit));
            }
        }

        /// <summary>
        /// LIKE 'a[_]b[%]' (T-SQL bracket escapes, as LikeSQL_Escape writes them) → LIKE 'a\_b\%' ESCAPE '\'.
        /// </summary>
        private static void doLike(List<Token> inTokens)
        {
            for (int i = 0; i + 1 < inTokens.Count; i++)
            {
                if (inTokens[i].Word != "LIKE" || inTokens[i + 1].Kind != TokenKind.String) continue;
                string l_Pattern = inTokens[i + 1].StringValue;
                if (l_Pattern.IndexOf('[') < 0) continue;
                StringBuilder l_Escaped = new StringBuilder();
                for (int j = 0; j < l_Pattern.Length; j++)
                {
                    char c = l_Pattern[j];
                    // Only [%], [_] and [[] become escapes; other brackets, such as the range
                    // [a-c], pass through unchanged. SQLite's LIKE then matches them literally,
                    // while SQL Server reads them as character sets. Example: 'a[_]b' becomes
                    // 'a\_b' with ESCAPE '\'.
                    if (c == '[' && j + 2 < l_Pattern.Length && l_Pattern[j + 2] == ']' && "%_[".IndexOf(l_Pattern[j + 1]) >= 0)
                    {
                        l_Escaped.Append('\\').Append(l_Pattern[j + 1]);
                        j += 2;
                        continue;
                    }
                    if (c == '\\') l_Escaped.Append('\\');
                    l_Escaped.Append(c);
                }
                inTokens[i + 1] = new Token(TokenKind.String, "'" + l_Escaped.ToString().Replace("'", "''") + "'");
                inTokens.Insert(i + 2, new Token(TokenKind.Word, "ESCAPE"));
                inTokens.Insert(i + 3, new Token(TokenKind.String, "'\\'"));
            }
        }

        /// <summary>
        /// CREATE TABLE: varchar(max) → varchar; texts compare case-insensitively as under SQL Server's default
        /// collation (COLLATE NOCASE); CLUSTERED and ON [PRIMARY] are dropped.
        /// </summary>
        private static void doCreateTable(List<Token> inTokens)
        {
            inTokens.RemoveAll(t => t.Word == "CLUSTERED" || t.Word == "NONCLUSTERED");
            int l_Open = inTokens.FindIndex(t => t.Is("("));
            if (l_Open < 0) return;
            int l_Close = doClosing(inTokens, l_Open);
            if (l_Close + 1 < inTokens.Count && inTokens[l_Close + 1].Word == "ON") inTokens.RemoveRange(l_Close + 1, Math.Min(2, inTokens.Count - l_Close - 1));
            int l_Column = l_Open + 1;
            while (l_Column < l_Close)
            {
                int l_Type = l_Column + 1;
                int l_AfterType = l_Type + 1;
                if (l_AfterType < l_Close && inTokens[l_AfterType].Is("("))
                {
                    int l_Paren = doClosing(inTokens, l_AfterType);
                    // Only (max) is removed, and other lengths such as varchar(50) stay. SQLite
                    // does not enforce those lengths, so a longer text is stored where SQL Server
                    // fails with a truncation error.
                    if (l_Paren == l_AfterType + 2 && inTokens[l_AfterType + 1].Word == "MAX")
                    {
                        inTokens.RemoveRange(l_AfterType, 3);
                        l_Close -= 3;
                    }
                    else l_AfterType = l_Paren + 1;
                }
                int l_End = l_AfterType;
                int l_Depth = 0;
                while (l_End < l_Close && !(l_Depth == 0 && inTokens[l_End].Is(",")))
                {
                    if (inTokens[l_End].Is("(")) l_Depth++;
                    if (inTokens[l_End].Is(")")) l_Depth--;
                    l_End++;
                }
                string l_TypeName = inTokens[l_Type].Word ?? string.Empty;
                int l_Collate = inTokens.FindIndex(l_AfterType, l_End - l_AfterType, t => t.Word == "COLLATE");
                if (l_Collate >= 0)
                {
                    bool l_CaseSensitive = inTokens[l_Collate + 1].Text.ToUpperInvariant().Contains("_CS");
                    // Any collation whose name contains _CS becomes BINARY, and every other one
                    // becomes NOCASE. SQLite's NOCASE folds only ASCII letters, while SQL Server's
                    // case-insensitive collations also fold accented and other letters. The accent
                    // and kana settings of a collation have no counterpart here.
                    inTokens[l_Collate + 1] = new Token(TokenKind.Word, l_CaseSensitive ? "BINARY" : "NOCASE");
                }
                else if (l_TypeName.Contains("CHAR") || l_TypeName.Contains("TEXT"))
                {
                    inTokens.Insert(l_AfterType, new Token(TokenKind.Word, "COLLATE"));
                    inTokens.Insert(l_AfterType + 1, new Token(TokenKind.Word, "NOCASE"));
                    l_End += 2;
                    l_Close += 2;
                }
                l_Column = l_End + 1;
            }
        }

        /// <summary>Names of the @parameters a statement uses.</summary>
        public static HashSet<string> ParameterNames(List<Token> inStatement)
        {
            HashSet<string> l_Names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Token l_Token in inStatement)
            {
                if (l_Token.Kind == TokenKind.Word && l_Token.Text.StartsWith("@", StringComparison.Ordinal) && !l_Token.Text.StartsWith("@@", StringComparison.Ordinal)) l_Names.Add(l_Token.Text);
            }
            return l_Names;
        }
    }
}
