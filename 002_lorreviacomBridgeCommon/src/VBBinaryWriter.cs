/*
 * Writes byte records to a file through an inner BinaryWriter, putting before each record its
 * length as converted by ConvertMethod.Int2BigEndianBytes. Disposal goes through the release
 * method registered with the base class.
 */
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    public class VBBinaryWriter : VBBinaryWriterBase
    {
        private BinaryWriter m_BinaryWriter;

        public VBBinaryWriter(string inFilePath, FileShare inFileShare, FileMode inFileMode)
        {
            // doRelease checks for null, so running it when no writer exists does nothing.
            this.AddRelease(new ReleaseMethod(doRelease));

            m_BinaryWriter = new BinaryWriter(inFilePath, inFileShare, inFileMode);
        }

        private void doRelease()
        {
            if (m_BinaryWriter != null)
            {
                m_BinaryWriter.Dispose();
                m_BinaryWriter = null;
            }
        }

        public override void Write(byte[] inByteRecord)
        {
            byte[] tByteLength = ConvertMethod.Int2BigEndianBytes(inByteRecord.Length);
            this.m_BinaryWriter.Write(tByteLength);
            this.m_BinaryWriter.Write(inByteRecord);
        }
    }
}
