using System;

using Ionic.Zip;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// File stored in a ZIP file (DotNetZip)
    /// </summary>
    public class IonicEntry : ZIPEntry
    {
        private ZipEntry m_ZipEntry;

        public IonicEntry(ZipEntry inZipEntry)
        {
            m_ZipEntry = inZipEntry;
        }

        /// <summary>
        /// File name including the relative path
        /// </summary>
        public override String FileName { get { return m_ZipEntry.FileName; } }

        /// <summary>
        /// Uncompressed length of the file
        /// </summary>
        public override Int64 UncompressedSize { get { return m_ZipEntry.UncompressedSize; } }
    }
}
