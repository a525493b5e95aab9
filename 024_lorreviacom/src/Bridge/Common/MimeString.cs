/*
 * Maps a file name's extension to a MIME type string. On first use MimeDefines loads an embedded
 * CSV whose first column is the extension and second the type, lowercases the extensions and sorts
 * the rows with CompareCSV. GetMimeString then binary-searches that array with the same comparer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common {       
    
    public class MimeString {

        private static CSV[] s_MimeDefines;

        /// <summary>
        /// Compares only column 0, case-sensitively, so lowercasing on both the loaded rows and the
        /// looked-up key is what makes lookups ignore case.
        /// </summary>
        private static int CompareCSV(CSV inX, CSV inY) {
            return string.Compare(inX[0], inY[0], false);
        }

        public static CSV[] MimeDefines {
            get {
                if ( s_MimeDefines == null ) {
                    List<CSV> lDefines = new List<CSV>();
                    using ( TextReader lTextReader = new TextReader(
                                    System.Reflection.Assembly.GetExecutingAssembly(),
                                    "lorrevia.com.Bridge.Common.MimeDefines.csv",
                                    Encoding.UTF8) ) {

                        while ( lTextReader.Read() ) {
                            CSV lCSV = new CSV(lTextReader.Line, CSV.StringStyle.Plain);
                            lCSV[0] = lCSV[0].ToLower();
                            lDefines.Add(lCSV);
                        }
                    }

                    // BinarySearch needs the array sorted with the same comparer it searches with.
                    lDefines.Sort(CompareCSV);

                    s_MimeDefines = lDefines.ToArray();
                }
                return s_MimeDefines;
            }
        }

        public static string GetMimeString(string inFileName) {
            // For example "Report.PDF" gives ".pdf" and returns at once without touching the
            // table.
            string lExtension = Path.GetExtension(inFileName).ToLower();
            if ( lExtension == ".pdf" ) return "application/pdf";
            if ( lExtension == ".zip" ) return "application/zip";

            // Only column 0 matters for CompareCSV, so the second field of the key is left empty.
            CSV lKey = new CSV(2);
            lKey[0] = lExtension;
            lKey[1] = string.Empty;

            CSV lHitCSV;
            if ( SearchMethod.BinarySearch<CSV>(MimeDefines, lKey, CompareCSV, out lHitCSV) )
                return lHitCSV[1];

            // Used when nothing matches, including names without an extension, where GetExtension
            // returns an empty string.
            return "application/octet-stream";
        }
    }
}
