// README example: the database layer on a SQL Server (the stand-in, stubs/SqlServer).
//   mono SqlServerExample.exe <folder for the store database's files>
// Reads BRGCommonDB.ini (store server, login) and BRGDBMasterConnect.ini (the login that creates databases).
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;

namespace SqlServerExample
{
    internal static class Program
    {
        private static int Main(string[] inArguments)
        {
            // 1. The store database, its login and tables, from the library's own scripts.
            StoreDBCreator.CreateDB(inArguments[0]);
            Console.WriteLine("Created database " + INIStoreCentral.StoreDBName);

            // 2. INI store values: the first read saves the defaults as the first generation; a changed value
            //    is saved as the next generation.
            string[] l_Strings = INISystemValues.GetINIStrings();
            l_Strings[Array.IndexOf(l_Strings, "[Mail_SubjectPrefix]") + 1] = "Example:";
            INISystemValues.SaveINIStrings(l_Strings);
            Console.WriteLine("Mail_SubjectPrefix: " + INISystemValues.GetInstance().Mail_SubjectPrefix);
            using (StoreDBConnect l_Connection = new StoreDBConnect("SqlServerExample"))
            {
                TBLINIStore l_Store = TBLINIStore.FindTBLINIStore(l_Connection, Code_OwnerCD.GetID(lorrevia.com.UCS.Common.UCSEnvironments.SystemCD), "SYSTEMVALUES");
                Console.WriteLine("Generations: " + l_Store.GetGenerationINIDatas(l_Connection).Length);
            }

            // 3. A row: insert, read, update (the update count guards it), delete.
            using (StoreDBConnect l_Connection = new StoreDBConnect("SqlServerExample"))
            {
                TBLHoliday l_New = new TBLHoliday { CalendarID = "CAL1", YYYYMM = "202405", Days = new[] { 6, 3 } };
                l_New.Insert(l_Connection);
                TBLHoliday l_Read = TBLHoliday.GetTBLHoliday(l_New.HolidayID, l_Connection);
                TBLHoliday l_Stale = TBLHoliday.GetTBLHoliday(l_New.HolidayID, l_Connection);
                Console.WriteLine("Read: " + string.Join(",", l_Read.Days) + " count " + l_Read.UpdateCount);
                l_Read.Days = new[] { 3, 6, 20 };
                l_Read.Update(l_Connection);
                Console.WriteLine("Updated: count " + TBLHoliday.GetTBLHoliday(l_New.HolidayID, l_Connection).UpdateCount);
                try
                {
                    l_Stale.Update(l_Connection);
                }
                catch (SQLNonQueryException l_Error)
                {
                    Console.WriteLine("Stale update refused: " + l_Error.Message);
                }
                l_Read.Delete(l_Connection);
                Console.WriteLine("Deleted: " + (TBLHoliday.GetTBLHoliday(l_New.HolidayID, l_Connection) == null));
            }
            return 0;
        }
    }
}
