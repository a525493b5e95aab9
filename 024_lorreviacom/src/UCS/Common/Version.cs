/*
 * Holds the program's version as constants and formats it several ways: dotted, prefixed, and a
 * fixed-width digit string that also parses to an integer.
 */
using System;

namespace lorrevia.com.UCS.Common
{
    public class Version
    {
        private const Int32 c_Major = 1;
        private const Int32 c_Minor = 19;
        private const Int32 c_Build = 0;
        private const Int32 c_Revision = 0;

        private const Int32 c_CopyRight_LastYear = 2021;

        public static Int32 Major { get { return c_Major; } }
        public static Int32 Minor { get { return c_Minor; } }
        public static Int32 Build { get { return c_Build; } }
        public static Int32 Revision { get { return c_Revision; } }

        public static String VersionFixString { get { return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00") + Revision.ToString("00"); } }
        public static String VersionFixShortString { get { return Major.ToString("00") + Minor.ToString("00") + Build.ToString("00"); } }
        /// <summary>
        /// Parsing drops the leading zero: "01190000" becomes 1190000.
        /// </summary>
        public static Int32 VersionInt { get { return Int32.Parse(VersionFixString); } }

        public static String VersionString
        {
            get
            {
                if (Revision == 0)
                {
                    return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString();
                }

                return Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString();
            }
        }

        public static String VersionFullString
        {
            get { return "Version " + Major.ToString() + "." + Minor.ToString() + "." + Build.ToString() + "." + Revision.ToString(); }
        }

        public static String VersionShortString
        {
            // With the current constants this gives "Ver.1.19.0".
            get { return "Ver." + VersionString; }
        }

        public static String CopyRight_LastYear { get { return c_CopyRight_LastYear.ToString(); } }
    }
}
