/*
 * Represents one queued mail stored as a text file in the mail folder. It is either built in
 * memory from addresses and content or read back from an existing file. The file holds a header
 * line of encoded fields, one line each for To, CC and BCC, then one line per attachment with its
 * name and Base64 chunks. Save writes a temporary file and moves it into place under a named
 * mutex, which the reading constructor also takes. Rename2FailFile gives a file the error
 * extension.
 */
using System;
using System.IO;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using TextReader = lorrevia.com.Bridge.Common.TextReader;
using TextWriter = lorrevia.com.Bridge.Common.TextWriter;
using BinaryReader = lorrevia.com.Bridge.Common.BinaryReader;
using BinaryWriter = lorrevia.com.Bridge.Common.BinaryWriter;

namespace lorrevia.com.UCS.Common
{
    public class MailFile
    {
        public const string c_FileExtension = ".ucsmail";
        public const string c_FailExtension = ".ucsmail_error";

        public static string GetMailFileName(string inMailID)
        {
            return inMailID + c_FileExtension;
        }

        public string MailFolderPath
        {
            get { return this.m_MailFolderPath; }
        }
        /// <summary>
        /// Either the mail root or an owner subfolder for a new mail, or the given path minus the
        /// file name for a mail read from disk.
        /// </summary>
        private string m_MailFolderPath;

        public string MailFileName
        {
            get { return this.m_MailFileName; }
        }
        private string m_MailFileName;
        
        public string MailFilePath
        {
            get { return Path.Combine(this.m_MailFolderPath, this.m_MailFileName); }
        }

        public bool TroubleMail
        {
            get { return this.m_TroubleMail; }
        }
        private bool m_TroubleMail;

        public string MailID
        {
            get { return this.m_MailID; }
        }
        private string m_MailID;

        public string From
        {
            get { return this.m_From; }
            set { this.m_From = value; }
        }
        private string m_From;

        /// <summary>
        /// False for new mails and for files whose header has fewer than six fields.
        /// </summary>
        public bool UseReplyTos { get; set; }

        public string[] Tos
        {
            get { return this.m_Tos; }
        }
        private string[] m_Tos;

        public string[] CCs
        {
            get { return this.m_CCs; }
        }
        private string[] m_CCs;

        public string[] BCCs
        {
            get { return this.m_BCCs; }
        }
        private string[] m_BCCs;

        public string Subject
        {
            get { return this.m_Subject; }
        }
        private string m_Subject;

        public string Body
        {
            get { return this.m_Body; }
        }
        private string m_Body;

        public string[] AttachFilePaths
        {
            get { return this.m_AttachFilePaths; }
            set { this.m_AttachFilePaths = value; }
        }
        private string[] m_AttachFilePaths;

        public MailFile ( string inOwnerCD, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody )
            : this ( inOwnerCD, false, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, new string[0] )
        {
        }

        public MailFile ( string inOwnerCD, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody, string[] inAttachFilePaths )
            : this ( inOwnerCD, false, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, inAttachFilePaths )
        {
        }

        public MailFile ( string inOwnerCD, bool inTroubleMail, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody )
            : this ( inOwnerCD, inTroubleMail, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, new string[0] )
        {
        }

        /// <summary>
        /// Each new mail gets a fresh GUID as its ID and file name. An empty owner code puts it
        /// straight in the mail root; otherwise it goes in a subfolder named by the owner code,
        /// which is created if missing.
        /// </summary>
        public MailFile ( string inOwnerCD, bool inTroubleMail, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody, string[] inAttachFilePaths )
        {
            m_TroubleMail   = inTroubleMail;

            m_MailID        = GUID.GetGUID();
            m_MailFileName  = GetMailFileName(m_MailID);

            if (inOwnerCD.Length == 0 )
            {
                m_MailFolderPath = INISystem.MailFolderPath;
            }
            else
            {
                m_MailFolderPath = Path.Combine(INISystem.MailFolderPath, inOwnerCD);
                if ( Directory.Exists ( m_MailFolderPath ) == false )
                {
                    Directory.CreateDirectory ( m_MailFolderPath );
                }
            }

            m_From = inFrom;
            UseReplyTos = false;
            // Empty address strings are dropped here. Semicolon-separated lists stay as one entry
            // until Save splits them.
            m_Tos = SetMailAddr(inTos);
            m_CCs = SetMailAddr(inCCs);
            m_BCCs = SetMailAddr(inBCCs);
            m_Subject = inSubject;
            m_Body = inBody;
            // Stored as given; the files are only read, checked against the size limit and encoded
            // during Save.
            m_AttachFilePaths = inAttachFilePaths;
        }

        /// <summary>
        /// Copies the array without zero-length entries, so {"a@x", "", "b@y"} becomes {"a@x",
        /// "b@y"}. The array and its entries must be non-null.
        /// </summary>
        private string[] SetMailAddr(string[] inAddrs)
        {
            var lMailAddrs = new List<string>();
            foreach (var lAddr in inAddrs)
            {
                if (lAddr.Length != 0)
                {
                    lMailAddrs.Add(lAddr);
                }
            }

            return lMailAddrs.ToArray();
        }

        /// <summary>
        /// Reads a saved mail file. The folder keeps its trailing separator: D:\mail\abc.ucsmail
        /// gives folder D:\mail\ and name abc.ucsmail.
        /// </summary>
        public MailFile ( string inFilePath )
        {
            m_MailFileName   =   Path.GetFileName(inFilePath);
            m_MailFolderPath =   inFilePath.Substring(0, inFilePath.Length - m_MailFileName.Length);

            // Save uses the same mutex name for this file name, so a read and a write of one mail
            // file do not overlap.
            using (new WaitMutex(GetMutexName()))
            {
                using (var lReader = new TextReader(inFilePath, FileShare.Read, System.Text.Encoding.UTF8))
                {
                    if (lReader.Read() == false)
                    {
                        throw new UserException("MailFile Format Error");
                    }
                    // The header fields come in a fixed order: ID, From, Subject, Body, then the
                    // optional TroubleMail and UseReplyTos.
                    var lBSTRX = new BSTRX(lReader.Line, BSTRX.StringStyle.Base64Extension);
                    m_MailID      = lBSTRX[0];
                    m_From        = lBSTRX[1];
                    m_Subject     = lBSTRX[2];
                    m_Body        = lBSTRX[3];

                    // Headers with only four or five fields are accepted, and the missing flags
                    // default to false. bool.Parse throws on any text other than True or False.
                    if (lBSTRX.Items.Length < 5)
                    {
                        this.m_TroubleMail = false;
                    }
                    else
                    {
                        this.m_TroubleMail = bool.Parse(lBSTRX[4]);
                    }

                    if (lBSTRX.Items.Length < 6)
                    {
                        this.UseReplyTos = false;
                    }
                    else
                    {
                        this.UseReplyTos = bool.Parse(lBSTRX[5]);
                    }

                    // The three address lines are required, and a missing one aborts with a format
                    // error.
                    if (lReader.Read() == false)
                    {
                        throw new UserException("MailFile Format Error in Tos");
                    }
                    m_Tos = SetMultiLine(lReader.Line);

                    if (lReader.Read() == false)
                    {
                        throw new UserException("MailFile Format Error in CCs");
                    }
                    m_CCs = SetMultiLine(lReader.Line);

                    if (lReader.Read() == false)
                    {
                        throw new UserException("MailFile Format Error in BCCs");
                    }
                    m_BCCs = SetMultiLine(lReader.Line);

                    var lAttachFileList = new List<string>();
                    // Every remaining line is an attachment, decoded into a new temp file.
                    // AttachFilePaths therefore points at copies, not the files originally
                    // attached.
                    while (lReader.Read() == true)
                    {
                        lAttachFileList.Add(SetAttachFile(lReader.Line));
                    }
                    m_AttachFilePaths = lAttachFileList.ToArray();
                }
            }
        }

        /// <summary>
        /// Lower-cased so that file names differing only in case map to one mutex.
        /// </summary>
        private string GetMutexName() { return GetType().ToString() + "." + m_MailFileName.ToLower(); }

        public void Save()
        {
            using (new WaitMutex(GetMutexName()))
            {
                // Writing to MailID.tmp first means the .ucsmail name appears only once the
                // content is complete. File.Move throws if the target already exists.
                string lFilePath = Path.Combine(MailFolderPath, MailID + ".tmp");
                using (var lWriter = new TextWriter(lFilePath, FileShare.None, FileMode.Create, System.Text.Encoding.UTF8))
                {
                    // Always six fields, so files written here carry both flags.
                    var lBSTRX = new BSTRX(6);
                    lBSTRX[0] = m_MailID;
                    lBSTRX[1] = m_From;
                    lBSTRX[2] = m_Subject;
                    lBSTRX[3] = m_Body;
                    lBSTRX[4] = m_TroubleMail.ToString();
                    lBSTRX[5] = UseReplyTos.ToString();
                    lWriter.Write(lBSTRX.Base64Extension);

                    // Must stay in the order the reading constructor expects: To, then CC, then
                    // BCC, then attachments.
                    lWriter.Write(doGetMailAddrString(m_Tos));
                    lWriter.Write(doGetMailAddrString(m_CCs));
                    lWriter.Write(doGetMailAddrString(m_BCCs));

                    foreach (string lAttachFile in m_AttachFilePaths)
                    {
                        lWriter.Write(GetAttachFile(lAttachFile));
                    }
                }

                File.Move(lFilePath, MailFilePath);
            }
        }

        private string[] SetMultiLine(string inString)
        {
            var lBSTRX = new BSTRX(inString, BSTRX.StringStyle.Base64Extension);
            return SetMailAddr(lBSTRX.Items);
        }

        /// <summary>
        /// Splits every entry on semicolons, trims each part and drops blanks before encoding. For
        /// example, {" a@x; b@y", ""} is stored as the two items a@x and b@y.
        /// </summary>
        private string doGetMailAddrString(string[] inMailAddrs)
        {
            var lMailAddrList = new List<string>();
            foreach (var lMailAddrs in inMailAddrs)
            {
                var lMailAddrArray = lMailAddrs.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var lMailAddr in lMailAddrArray)
                {
                    var lTrimAddr = lMailAddr.Trim();
                    if (lTrimAddr.Length != 0)
                    {
                        lMailAddrList.Add(lTrimAddr);
                    }
                }
            }

            var lBSTRX = new BSTRX(lMailAddrList);

            return lBSTRX.Base64Extension;
        }

        /// <summary>
        /// Decodes one attachment line: item 0 is the file name, and items 1 onward are Base64
        /// chunks written in order. A new GUID-named folder under the bridge temp folder keeps the
        /// original file name without clashing with other attachments.
        /// </summary>
        private string SetAttachFile(string inString)
        {
            var lBSTRX  = new BSTRX(inString, BSTRX.StringStyle.Base64Extension);
            // A line with no items has no file name, so it is rejected.
            if (lBSTRX.Items.Length == 0)
            {
                throw new UserException("MailFile Format Error in AttachFile");
            }
            string lFolderPath = Path.Combine(UCSEnvironments.BRGEnvironments.TempFolderPath, GUID.GetGUID());
            Directory.CreateDirectory(lFolderPath);
            string lFilePath   = Path.Combine(lFolderPath, lBSTRX[0]);
            using (var lWriter = new BinaryWriter(lFilePath, FileShare.None, FileMode.Create))
            {
                for (int i = 1; i < lBSTRX.Items.Length; i++)
                {
                    lWriter.Write(ConvertMethod.Base642Byte(lBSTRX[i]));
                }
            }
            return lFilePath;
        }

        /// <summary>
        /// Encodes an attachment as its file name followed by Base64 chunks of
        /// AttachFileSeparateSizeBytes each. With the defaults, a 600 KB file gives chunks of 256,
        /// 256 and 88 KB, so the line has four items.
        /// </summary>
        private string GetAttachFile(string inFilePath)
        {
            var lBSTRX = new BSTRX();
            lBSTRX.ItemList.Add(Path.GetFileName(inFilePath));
            using (var lReader = new BinaryReader(inFilePath, FileShare.Read))
            {
                // The size is checked before any data is read. With the defaults, a file over
                // 10,485,760 bytes throws here, and the move at the end of Save is never reached.
                if (lReader.FileLength > INIUCSMail.AttachFileMaximumSizeBytes)
                {
                    throw new UserException("MailFile Error --- Attachment File Maximum Size Error");
                }

                while (lReader.Read(INIUCSMail.AttachFileSeparateSizeBytes))
                {
                    lBSTRX.ItemList.Add(ConvertMethod.Byte2Base64(lReader.Binary));
                }
            }
            return lBSTRX.Base64Extension;
        }

        /// <summary>
        /// The old path must be captured before the name changes, because MailFilePath is computed
        /// from m_MailFileName. The file then moves to MailID plus the error extension in the same
        /// folder.
        /// </summary>
        public void Rename2FailFile()
        {
            FileInfo lFileInfo = new FileInfo(MailFilePath);
            m_MailFileName = m_MailID + c_FailExtension;
            lFileInfo.MoveTo(MailFilePath);
        }
    }
}
