/*
 * Loads the mail attachment size limits from an INI file in the folder given by
 * INISystem.INIFileFolderPath. The first use therefore also initialises INISystem and may create
 * that folder. Setters record changes in memory, and Save writes only the changed keys.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class INIUCSMail
    {
        private const string c_INIFileName = "UCSMail.ini";
        private static INIFile s_INIFile;

        private const string c_AttachFileMaximumSizeKB = "AttachFileMaximumSizeKB";

        /// <summary>
        /// Defaults to 10240 KB, which AttachFileMaximumSizeBytes turns into 10,485,760 bytes.
        /// </summary>
        private static long s_AttachFileMaximumSizeKB;
        private static bool s_UpdateAttachFileMaximumSizeKB;

        private const string c_AttachFileSeparateSizeKB = "AttachFileSeparateSizeKB";

        /// <summary>
        /// Chunk size for encoding attachments. It defaults to 256 KB, which is 262,144 bytes per
        /// chunk.
        /// </summary>
        private static int s_AttachFileSeparateSizeKB;
        private static bool s_UpdateAttachFileSeparateSizeKB;

        static INIUCSMail()
        {
            Reload();
        }

        public static void Reload()
        {
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_INIFileName, false, false);

            doLoad();
        }

        private static void doLoad()
        {
            s_AttachFileMaximumSizeKB   = s_INIFile[c_AttachFileMaximumSizeKB].GetLongSingleValue(10240);
            s_AttachFileSeparateSizeKB  = s_INIFile[c_AttachFileSeparateSizeKB].GetIntSingleValue(256);
        }

        /// <summary>
        /// Writes just the changed keys, saves under UCSEnvironments.SystemCD, and then clears both
        /// flags.
        /// </summary>
        public static void Save()
        {
            if (s_UpdateAttachFileMaximumSizeKB == true) s_INIFile[c_AttachFileMaximumSizeKB].SetLongSingleValue(s_AttachFileMaximumSizeKB);
            if (s_UpdateAttachFileSeparateSizeKB == true) s_INIFile[c_AttachFileSeparateSizeKB].SetIntSingleValue(s_AttachFileSeparateSizeKB);

            s_INIFile.Save(UCSEnvironments.SystemCD);

            s_UpdateAttachFileMaximumSizeKB = false;
            s_UpdateAttachFileSeparateSizeKB = false;
        }

        public static long AttachFileMaximumSizeKB
        {
            get { return s_AttachFileMaximumSizeKB; }

            set
            {
                // Assigning the current value leaves nothing to save.
                if (s_AttachFileMaximumSizeKB != value)
                {
                    s_UpdateAttachFileMaximumSizeKB = true;
                    s_AttachFileMaximumSizeKB = value;
                }
            }
        }

        public static long AttachFileMaximumSizeBytes
        {
            get { return s_AttachFileMaximumSizeKB * 1024; }
        }

        public static int AttachFileSeparateSizeKB
        {
            get { return s_AttachFileSeparateSizeKB; }

            set
            {
                if (s_AttachFileSeparateSizeKB != value)
                {
                    s_UpdateAttachFileSeparateSizeKB = true;
                    s_AttachFileSeparateSizeKB = value;
                }
            }
        }

        public static int AttachFileSeparateSizeBytes
        {
            // This product is computed in int, so it stays in range only for KB values up to
            // 2,097,151.
            get { return s_AttachFileSeparateSizeKB * 1024; }
        }
    }
}
