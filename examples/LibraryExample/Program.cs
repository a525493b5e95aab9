/*
 * Runs one library job picked by the first argument: a password archive round trip, an SMTP check
 * and send, an AWS credential string round trip with an endpoint list, or a REST GET with retries.
 * Main matches the command and its exact argument count, and each do-method prints its steps and
 * returns the exit code. An exception from any of them, including int.Parse of a port that is not
 * a number, is caught in Main, printed through doEditException, and gives 1. A command or count
 * that matches no branch falls through to the usage text and 2.
 */
using System;
using System.IO;
using System.Linq;
using lorrevia.com.AWS.Common;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;
using lorrevia.com.LB4.Common;
using lorrevia.com.UCS.Rest;

namespace LibraryExample
{
    /// <summary>
    /// Calls the library jobs that no program of the tree makes, as a caller would: one command per
    /// family, its input from the command line. Exit code 0 done, 1 the call failed, 2 usage.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The counts Main checks include the command itself: archive 4, mail 6 or 7, aws 3, rest
        /// 6.
        /// </summary>
        private const string c_Usage =
            "LibraryExample archive <folder> <work folder> <password>" + "\n" +
            "LibraryExample mail <host> <port> <from> <to>[,<to>...] <subject> [<body>]" + "\n" +
            "LibraryExample aws <access key> <secret access key>" + "\n" +
            "LibraryExample rest <host> <port> <access id> <password> <path>";

        public static int Main(string[] inArgs)
        {
            // No arguments gives an empty command, which matches no branch, so usage is printed
            // without reading inArgs[0].
            string l_Command = inArgs.Length == 0 ? string.Empty : inArgs[0];
            try
            {
                if (l_Command == "archive" && inArgs.Length == 4) return doArchive(inArgs[1], inArgs[2], inArgs[3]);
                // Recipients are split on commas, so "a@x,b@y" gives two addresses; without a
                // seventh argument the body is the fixed text.
                if (l_Command == "mail" && (inArgs.Length == 6 || inArgs.Length == 7)) return doMail(inArgs[1], int.Parse(inArgs[2]), inArgs[3], inArgs[4].Split(','), inArgs[5], inArgs.Length == 7 ? inArgs[6] : "Mail from LibraryExample");
                if (l_Command == "aws" && inArgs.Length == 3) return doAWS(inArgs[1], inArgs[2]);
                if (l_Command == "rest" && inArgs.Length == 6) return doRest(inArgs[1], int.Parse(inArgs[2]), inArgs[3], inArgs[4], inArgs[5]);
            }
            catch (Exception l_Exception)
            {
                // Failures go to standard output, while usage goes to standard error.
                Console.WriteLine("Failed: " + doEditException(l_Exception));
                return 1;
            }
            Console.Error.WriteLine(c_Usage);
            return 2;
        }

        /// <summary>"Type: first line of the message", then the same for the innermost exception in brackets.</summary>
        private static string doEditException(Exception inException)
        {
            // Only the message's first line is kept, and a trailing carriage return is trimmed so
            // CRLF messages print on one line.
            Func<Exception, string> l_Edit = e => e.GetType().Name + ": " + e.Message.Split('\n')[0].TrimEnd('\r');
            Exception l_Base = inException.GetBaseException();
            // GetBaseException returns the exception itself when there is no inner exception, and
            // then no bracket part is added.
            return l_Edit(inException) + (l_Base == inException ? string.Empty : " (" + l_Edit(l_Base) + ")");
        }

        /// <summary>
        /// Archives the folder with a password (ZIP or ORG, as BRGArchive.ini's CreateArchiveType says), extracts it
        /// into the work folder, compares the trees, then tries a wrong password.
        /// </summary>
        private static int doArchive(string inFolderPath, string inWorkFolderPath, string inPassword)
        {
            // The trailing separator is trimmed so GetFileName gives the folder's own name:
            // "/data/docs/" becomes "/data/docs", then "docs"; untrimmed it would give an empty
            // name.
            string l_FolderPath = Path.GetFullPath(inFolderPath).TrimEnd(Path.DirectorySeparatorChar);
            string l_Name = Path.GetFileName(l_FolderPath);
            string l_ArchivePath = Path.Combine(inWorkFolderPath, l_Name + ".archive");
            string l_ExtractPath = Path.Combine(inWorkFolderPath, "extract");
            Directory.CreateDirectory(inWorkFolderPath);

            // The using block disposes the writer before the saved archive is opened again for
            // reading below.
            using (ZIPArchive l_ZIPArchive = ZIPArchive.GetZIPArchive(ZIPArchive.CompatibilityTypeCode.BridgeStandard, ZIPArchive.CompressLevelCode.Default, inPassword))
            {
                l_ZIPArchive.AddFolder(l_FolderPath);
                if (!l_ZIPArchive.SaveAs(l_ArchivePath)) { Console.WriteLine("Archive not saved: " + l_ArchivePath); return 1; }
            }
            // The format shown comes from ORGRec_ID.CheckID on the saved file: true is reported as
            // ORG, anything else as ZIP.
            Console.WriteLine("Archive: " + l_ArchivePath + " (" + (ORGRec_ID.CheckID(l_ArchivePath) ? "ORG" : "ZIP") + " format)");

            using (UnZIPArchive l_UnZIPArchive = UnZIPArchive.GetUnZIPArchive(l_ArchivePath, inPassword))
            {
                // Each entry's name and uncompressed size are listed before extraction.
                foreach (ZIPEntry l_Entry in l_UnZIPArchive.GetZIPEntries()) Console.WriteLine("  " + l_Entry.FileName + " " + l_Entry.UncompressedSize);
                if (!l_UnZIPArchive.UnZIP(l_ExtractPath)) { Console.WriteLine("Archive not extracted: " + l_ExtractPath); return 1; }
            }
            // The comparison looks under extract/<name>, so the archive is expected to hold the
            // folder itself; if that subfolder is missing, doEqualTrees returns false.
            bool l_Equal = doEqualTrees(l_FolderPath, Path.Combine(l_ExtractPath, l_Name));
            Console.WriteLine("Extracted to " + l_ExtractPath + ": " + (l_Equal ? "equal to the original" : "DIFFERENT from the original"));

            // A second reader with the password plus "-wrong": only ZIPArchiveBadPasswordException
            // counts as refusal, a UnZIP that returns returns 1, and other exceptions reach Main,
            // which also returns 1.
            using (UnZIPArchive l_UnZIPArchive = UnZIPArchive.GetUnZIPArchive(l_ArchivePath, inPassword + "-wrong"))
            {
                try
                {
                    l_UnZIPArchive.UnZIP(Path.Combine(inWorkFolderPath, "extract-wrong"));
                    Console.WriteLine("Wrong password NOT refused");
                    return 1;
                }
                catch (ZIPArchiveBadPasswordException l_Exception)
                {
                    Console.WriteLine("Wrong password refused: " + l_Exception.Message);
                }
            }
            // Reached only after the wrong password was refused, so the result rests on the tree
            // comparison.
            return l_Equal ? 0 : 1;
        }

        /// <summary>Same relative file names and same bytes under both folders.</summary>
        private static bool doEqualTrees(string inFolderPath1, string inFolderPath2)
        {
            // A missing second folder means unequal, before any listing is tried.
            if (!Directory.Exists(inFolderPath2)) return false;
            // Cutting the folder prefix leaves relative names that keep their leading separator,
            // so prefix plus name rebuilds the path below; ordinal sorting puts both lists in the
            // same order.
            string[] l_Files1 = Directory.GetFiles(inFolderPath1, "*", SearchOption.AllDirectories).Select(f => f.Substring(inFolderPath1.Length)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            string[] l_Files2 = Directory.GetFiles(inFolderPath2, "*", SearchOption.AllDirectories).Select(f => f.Substring(inFolderPath2.Length)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            // Names are compared first, and && reads file bytes only when they match; two folders
            // without files compare equal, and empty subfolders are not compared.
            return l_Files1.SequenceEqual(l_Files2) && l_Files1.All(f => File.ReadAllBytes(inFolderPath1 + f).SequenceEqual(File.ReadAllBytes(inFolderPath2 + f)));
        }

        /// <summary>Checks the SMTP server's greeting, then sends one mail to the recipients.</summary>
        private static int doMail(string inHost, int inPort, string inFrom, string[] inTos, string inSubject, string inBody)
        {
            SMTPCheck l_SMTPCheck = new SMTPCheck(inHost, inPort);
            // The check's result is printed, but the mail is sent whether it passed or not.
            bool l_Checked = l_SMTPCheck.Check();
            // ResultMessage is the code's text: the server's answers, or on a failure the whole exception.
            Console.WriteLine("SMTPCheck: " + l_Checked + ": " + (l_Checked ? l_SMTPCheck.ResultMessage : l_SMTPCheck.ResultMessage.Split('\n')[0]));

            using (SendMail l_SendMail = new SendMail(SendMail.SendTypeCode.SMTP, inHost, inPort))
            {
                l_SendMail.From = inFrom;
                l_SendMail.Tos = inTos;
                l_SendMail.Subject = inSubject;
                l_SendMail.Body = inBody;
                // A failing Send throws to Main, which prints it and returns 1.
                l_SendMail.Send();
            }
            Console.WriteLine("Sent \"" + inSubject + "\" to " + string.Join(", ", inTos));
            return 0;
        }

        /// <summary>
        /// Builds a credential string and reads it back, shows a damaged string refused, then lists the endpoints of
        /// AWSEnvironments.ini.
        /// </summary>
        private static int doAWS(string inAccessKey, string inSecretAccessKey)
        {
            string l_CredentialString = AWSCredential.GetCredentialString(inAccessKey, inSecretAccessKey);
            Console.WriteLine("Credential string: " + l_CredentialString);
            AWSCredential l_Credential = new AWSCredential(l_CredentialString);
            Console.WriteLine("Read back: " + l_Credential.AccessKey + " / " + l_Credential.SecretAccessKey);
            try
            {
                // The first 44 characters of a valid string must be refused; any exception counts
                // as refusal, and acceptance returns 1.
                new AWSCredential(l_CredentialString.Substring(0, 44));
                Console.WriteLine("Damaged credential string NOT refused");
                return 1;
            }
            catch (Exception l_Exception)
            {
                Console.WriteLine("Damaged credential string refused: " + doEditException(l_Exception));
            }

            // The path shown is built from INIFileFolderPath, while the list itself comes from
            // AWSEndpoint.AWSEndpoints.
            Console.WriteLine("Endpoints of " + Path.Combine(AWSEnvironments.BRGEnvironments.INIFileFolderPath, "AWSEnvironments.ini") + ":");
            foreach (AWSEndpoint l_Endpoint in AWSEndpoint.AWSEndpoints) Console.WriteLine("  " + l_Endpoint.EditedAWSEndpoint + " S3Standard=" + l_Endpoint.S3Standard + " S3Endpoint=" + l_Endpoint.S3Endpoint);
            return 0;
        }

        /// <summary>
        /// One GET through LB4APIControl's retry wrapper; each attempt is printed. LB4API.ini's RetryCount and
        /// RetryIntervalMilliseconds decide how often and how far apart it tries.
        /// </summary>
        private static int doRest(string inHost, int inPort, string inAccessID, string inPassword, string inPath)
        {
            // The LB4 classes log through the process's first BRG log writer: each retry is a warning in
            // <root>/Log/LB4/LibraryExample/.
            new BRGLogWriter(LB4Environments.SystemCD, new LB4Resource("LB4Common"), "LibraryExample");
            // The settings are read here only to be printed before the call.
            INILB4API l_INILB4API = INILB4API.INIInstance;
            Console.WriteLine("LB4API.ini: RetryCount " + l_INILB4API.RetryCount + ", RetryIntervalMilliseconds " + l_INILB4API.RetryIntervalMilliseconds);
            // The lambda captures this counter, so the number of attempts made is still known in
            // the catch below.
            int l_Attempt = 0;
            using (LB4APIControl l_LB4APIControl = new LB4APIControl(inHost, inPort, inAccessID, inPassword))
            {
                try
                {
                    UCSResultInfo l_Result = l_LB4APIControl.CallAPI_RetryControl(inUCSRestClient =>
                    {
                        // Incremented before each GET; the URL is built for display only, and the
                        // request itself uses inPath.
                        Console.WriteLine("Attempt " + (++l_Attempt) + ": GET http://" + inHost + ":" + inPort + inPath);
                        return inUCSRestClient.Get(inPath);
                    });
                    // The cast prints the status number and the enum its name, as in "HTTP 200
                    // OK".
                    Console.WriteLine("HTTP " + (int)l_Result.HttpStatus + " " + l_Result.HttpStatus + ": " + l_Result.Content);
                    return 0;
                }
                catch (LB4APIControlException l_Exception)
                {
                    // Only LB4APIControlException is handled here; any other exception reaches
                    // Main, which also returns 1.
                    Console.WriteLine("Failed after " + l_Attempt + " attempts: " + doEditException(l_Exception));
                    return 1;
                }
            }
        }
    }
}
