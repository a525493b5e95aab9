/*
 * Builds a T-SQL batch that wraps the caller's SELECT in a scrollable, read-only cursor. It
 * fetches the row at the start position, then fetches the rows that follow until the end position
 * is reached, and finally closes and frees the cursor.
 */
namespace lorrevia.com.UCS.Central
{
    public class PageControl
    {
        public static string GetPageControlSelectString(
            string inSelect, int inStartRowNumber, int inReadCount)
        {
            int iStart = inStartRowNumber;
            int iEnd = inStartRowNumber + inReadCount;

            // When the read count is below 1, both bounds become 0. After the first fetch @curRow
            // is 1, and 1 < 0 is false, so the loop fetches nothing more. For example, start 11
            // and count 3 give an end of 14: rows 11, 12 and 13 are fetched.
            if (inReadCount < 1) { iStart = 0; iEnd = 0; }

            return
                "DECLARE @curRow int " +
                "DECLARE Select_Cur cursor SCROLL READ_ONLY FOR " +
                " " + inSelect + " " +
                "OPEN Select_Cur " +
                "SET @curRow = " + iStart.ToString() + " " +
                "FETCH ABSOLUTE @curRow FROM Select_Cur " +
                "SET @curRow = @curRow+1 " +
                "WHILE @curRow < " + iEnd.ToString() +
                "  BEGIN" +
                "     FETCH NEXT FROM Select_Cur" +
                "     SET @curRow = @curRow + 1" +
                "     IF @@FETCH_STATUS != 0" +
                "      BREAK" +
                "  END " +
                "CLOSE Select_Cur " +
                "DEALLOCATE Select_Cur ";

        }
    }
}
