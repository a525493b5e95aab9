/*
 * Deletes a folder named on the command line along with everything beneath it, and asks the user
 * at the console what to do whenever a single delete fails. Main checks that the folder exists,
 * then doRemove walks the tree depth first. It recurses into each subfolder, removes that
 * subfolder once it reports Complete, and then deletes the folder's own files. doRemoveFile and
 * doRemoveFolder each retry one delete until it succeeds or the user picks Abort or Ignore through
 * doGetConsoleResultType. Results pass upward as RemoveResultCode: Abort stops everything at once,
 * while Ignore is remembered and the walk carries on.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace BRGFolderRemove
{
    class Program
    {
        /// <summary>
        /// The choice the user types after a failed delete. Its numeric values do not line up with
        /// RemoveResultCode, and the two enums are only ever compared by member name.
        /// </summary>
        enum ConsoleResultTypeCode
        {
            Abort = 0,
            Retry = 1,
            Ignore = 2,
        }
        /// <summary>
        /// The outcome of removing one file or one folder tree. When results are combined, Abort
        /// takes precedence over Ignore, and Ignore over Complete.
        /// </summary>
        enum RemoveResultCode
        {
            Complete = 0,
            Ignore = 1,
            Abort = 2,
        }
        static void Main(string[] args)
        {
            try
            {
                ConsoleCommon.WriteLine(INIResource.ReplaceResourceString("*** App Bridge System Data Folder Remove ***"), ConsoleColor.Magenta);
                Console.WriteLine();
                // Takes the folder path from the -f switch. DirectoryInfo resolves a relative
                // value against the current directory, and FullName shows the resolved path in the
                // error message.
                EXEArguments l_EXEArguments = new EXEArguments(new string[] { "-f" }, new string[1]);
                System.IO.DirectoryInfo l_DirectoryInfo = new System.IO.DirectoryInfo(l_EXEArguments["-f"]);
                // A missing folder is raised as a UserException, whose message the first catch
                // below prints unchanged in red.
                if (l_DirectoryInfo.Exists == false)
                {
                    throw new UserException("Not Found Folder Path : " + l_DirectoryInfo.FullName);
                }
                // Pauses for one second before the first delete is attempted.
                System.Threading.Thread.Sleep(1000);
                RemoveResultCode l_RemoveResultCode = RemoveResultCode.Complete;
                // Empties the folder first and deletes the folder itself only if nothing was
                // ignored. After an Ignore the folder still holds something, and a non-recursive
                // DirectoryInfo.Delete fails on a folder that is not empty.
                l_RemoveResultCode = doRemove(l_DirectoryInfo);
                if (l_RemoveResultCode == RemoveResultCode.Complete)
                {
                    l_RemoveResultCode = doRemoveFolder(l_DirectoryInfo);
                }
                Console.WriteLine();
                // Each of Complete, Ignore and Abort gets its own closing message and colour.
                if (l_RemoveResultCode == RemoveResultCode.Complete)
                {
                    ConsoleCommon.WriteLine("Complete!", ConsoleColor.Cyan);
                }
                else if (l_RemoveResultCode == RemoveResultCode.Ignore)
                {
                    ConsoleCommon.WriteLine("Complete! (Occurred Ignore)", ConsoleColor.Yellow);
                }
                else
                {
                    ConsoleCommon.WriteLine("Abort Accepted!", ConsoleColor.DarkRed);
                }
            }
            catch (UserException e)
            {
                // A UserException message is meant for the user and is shown as is; any other
                // exception is formatted through UserException.GetExceptionMessage first.
                ConsoleCommon.WriteLine(e.Message, ConsoleColor.Red);
            }
            catch (Exception e)
            {
                ConsoleCommon.WriteLine(UserException.GetExceptionMessage(e), ConsoleColor.Red);
            }
            finally
            {
                // This runs on success and failure alike, so the console always waits for a key
                // before the program ends.
                Console.WriteLine();
                Console.WriteLine("Please Enter Any Key...");
                Console.ReadKey();
            }
        }
        /// <summary>
        /// Deletes everything inside inInputFolder but not the folder itself. Subfolders come
        /// first: each is emptied by recursion and then removed, except that a subfolder that came
        /// back Ignore is left in place because it is not empty. Files are deleted after that.
        /// Example: for a\b\x.txt where the user ignores x.txt, b returns Ignore, b is not removed,
        /// and the result for a becomes Ignore.
        /// </summary>
        private static RemoveResultCode doRemove(System.IO.DirectoryInfo inInputFolder)
        {
            RemoveResultCode l_Result = RemoveResultCode.Complete;

            //フォルダー
            foreach (System.IO.DirectoryInfo l_ChildDirectoryInfo in inInputFolder.GetDirectories())
            {
                RemoveResultCode l_ChildResultCode = doRemove(l_ChildDirectoryInfo);
                if (l_ChildResultCode == RemoveResultCode.Abort)
                {
                    // Abort returns immediately, so any remaining sibling folders and all files of
                    // this folder are left untouched.
                    return RemoveResultCode.Abort;
                }
                else if (l_ChildResultCode == RemoveResultCode.Ignore)
                {
                    l_Result = RemoveResultCode.Ignore;
                }
                else
                {
                    l_ChildResultCode = doRemoveFolder(l_ChildDirectoryInfo);
                    if (l_ChildResultCode == RemoveResultCode.Abort)
                    {
                        return RemoveResultCode.Abort;
                    }
                    else if (l_ChildResultCode == RemoveResultCode.Ignore)
                    {
                        l_Result = RemoveResultCode.Ignore;
                    }
                }
            }
            //ファイル
            foreach (System.IO.FileInfo l_FileInfo in inInputFolder.GetFiles())
            {
                RemoveResultCode l_ChildResultCode = doRemoveFile(l_FileInfo);
                if (l_ChildResultCode == RemoveResultCode.Abort)
                {
                    return RemoveResultCode.Abort;
                }
                else if (l_ChildResultCode == RemoveResultCode.Ignore)
                {
                    l_Result = RemoveResultCode.Ignore;
                }
            }

            return l_Result;
        }
        /// <summary>
        /// Tries to delete one file until the delete succeeds or the user gives up on it. Retry
        /// loops straight back to Delete, while Abort and Ignore leave the loop carrying that
        /// result.
        /// </summary>
        private static RemoveResultCode doRemoveFile(System.IO.FileInfo inFileInfo)
        {
            RemoveResultCode l_Result = RemoveResultCode.Complete;
            while (true)
            {
                //削除
                try
                {
                    inFileInfo.Delete();
                    l_Result = RemoveResultCode.Complete;
                }
                catch (Exception e)
                {
                    Console.WriteLine();
                    ConsoleCommon.WriteLine("File Remove Occurd Exception!", ConsoleColor.Yellow);
                    ConsoleCommon.WriteLine(inFileInfo.FullName, ConsoleColor.Yellow);
                    ConsoleCommon.WriteLine(e.Message, ConsoleColor.Red);
                    ConsoleResultTypeCode l_ConsoleResultType = doGetConsoleResultType();
                    if (l_ConsoleResultType == ConsoleResultTypeCode.Abort)
                    {
                        l_Result = RemoveResultCode.Abort;
                        break;
                    }
                    else if (l_ConsoleResultType == ConsoleResultTypeCode.Ignore)
                    {
                        l_Result = RemoveResultCode.Ignore;
                        break;
                    }
                    else//Retry
                    {
                        continue;
                    }
                }
                break;//Retryならここまでこない
            }
            return l_Result;
        }
        /// <summary>
        /// The same retry loop as doRemoveFile, applied to one folder. A parameterless
        /// DirectoryInfo.Delete only removes an empty folder, so callers empty it through doRemove
        /// beforehand.
        /// </summary>
        private static RemoveResultCode doRemoveFolder(System.IO.DirectoryInfo inDirectoryInfo)
        {
            RemoveResultCode l_Result = RemoveResultCode.Complete;
            while (true)
            {
                //削除
                try
                {
                    inDirectoryInfo.Delete();
                    l_Result = RemoveResultCode.Complete;
                }
                catch (Exception e)
                {
                    Console.WriteLine();
                    ConsoleCommon.WriteLine("Folder Remove Occurd Exception!", ConsoleColor.Yellow);
                    ConsoleCommon.WriteLine(inDirectoryInfo.FullName, ConsoleColor.Yellow);
                    ConsoleCommon.WriteLine(e.Message, ConsoleColor.Red);
                    ConsoleResultTypeCode l_ConsoleResultType = doGetConsoleResultType();
                    if (l_ConsoleResultType == ConsoleResultTypeCode.Abort)
                    {
                        l_Result = RemoveResultCode.Abort;
                        break;
                    }
                    else if (l_ConsoleResultType == ConsoleResultTypeCode.Ignore)
                    {
                        l_Result = RemoveResultCode.Ignore;
                        break;
                    }
                    else//Retry
                    {
                        continue;
                    }
                }
                break;//Retryならここまでこない
            }
            return l_Result;
        }
        /// <summary>
        /// Blocks until a, r or i is typed, in either upper or lower case; any other key just
        /// repeats the prompt. The WriteLine after each accepted key moves the cursor past the
        /// character ReadKey echoed.
        /// </summary>
        private static ConsoleResultTypeCode doGetConsoleResultType()
        {
            while (true)
            {
                Console.WriteLine();
                ConsoleCommon.WriteLine("Please Enter Abort/Retry/Ignore [A/R/I]", ConsoleColor.Cyan);
                ConsoleKeyInfo l_ConsoleKeyInfo = Console.ReadKey();
                if (l_ConsoleKeyInfo.KeyChar == 'a')
                {
                    Console.WriteLine();
                    return ConsoleResultTypeCode.Abort;
                }
                if (l_ConsoleKeyInfo.KeyChar == 'A')
                {
                    Console.WriteLine();
                    return ConsoleResultTypeCode.Abort;
                }
                if (l_ConsoleKeyInfo.KeyChar == 'r')
                {
                    Console.WriteLine();
                    return ConsoleResultTypeCode.Retry;
                }
                if (l_ConsoleKeyInfo.KeyChar == 'R')
                {
                    Console.WriteLine();
                    return ConsoleResultTypeCode.Retry;
                }
                if (l_ConsoleKeyInfo.KeyChar == 'i')
                {
                    Console.WriteLine();
                    return ConsoleResultTypeCode.Ignore;
                }
                if (l_ConsoleKeyInfo.KeyChar == 'I')
                {
                    Console.WriteLine();
                    return ConsoleResultTypeCode.Ignore;
                }
            }
        }
    }
}
