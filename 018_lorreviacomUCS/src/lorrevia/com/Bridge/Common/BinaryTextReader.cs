/*
 * Reads a text file in chunks of at most BufferSize bytes and returns only whole lines, carrying
 * the bytes of an unfinished last line into the next chunk. The constructor opens the file and,
 * when the file is missing, sets FileNotFound and EOF instead of throwing. Seek must run before
 * Read: it detects the BOM and encoding, picks the delimiter bytes and split routine, and sets the
 * start position. Each successful Read leaves at least one line in Lines. Reading stops at
 * TargetFileSize rather than the physical end of the file. CurrentPosition tracks the offset just
 * after the last whole line returned, so a caller can later Seek back to it and resume.
 */
using System;
using System.Text;
//
using System.IO;
//
namespace lorrevia.com.Bridge.Common
{
    //
    /// <summary>
    /// バイナリファイルのテキストリーダです。
    /// 一度に大量のデータを読み込まないことで、メモリの使用量を下げることを目的としています。
    /// </summary>
    public class BinaryTextReader : DisposeBase
    {
        //
        /// <summary>
        /// 開始位置より前のバッファの分割処理デリゲートです。
        /// </summary>
        /// <param name="inString">入力文字列です。</param>
        /// <returns>文字列配列を返却値とします。</returns>
        private delegate string[] SplitString(string inString);

        //  ファイルのBOM値です。
        private static readonly byte[] s_FileBOM_UTF8 = { 0xEF, 0xBB, 0xBF };
        private static readonly byte[] s_FileBOM_Unicode_BE = { 0xFE, 0xFF };
        private static readonly byte[] s_FileBOM_Unicode_LE = { 0xFF, 0xFE };
        /// <summary>
        /// 改行記号です。
        /// </summary>
        private static readonly string[] s_LineDelimiterCRLF = new string[] { "\r\n" };
        /// <summary>
        /// The CR and LF delimiters are char arrays so they suit both string.Split and
        /// Encoding.GetBytes, while CRLF is a string array because a two-character separator needs
        /// the string overload of Split.
        /// </summary>
        private static readonly char[] s_LineDelimiterCR = new char[] { '\r' };
        private static readonly char[] s_LineDelimiterLF = new char[] { '\n' };
        //
        /// <summary>
        /// 行の分割処理です。
        /// </summary>
        private SplitString m_SplitString;
        /// <summary>
        /// 前回の読み込みで行にならなかったバイト列です。
        /// </summary>
        private byte[] m_BeforeBuffer;
        /// <summary>
        /// バイナリファイル読み込み用のリーダです。
        /// </summary>
        private BinaryReader m_BinaryReader;
        //
        /// <summary>
        /// ファイルパスを取得します。
        /// </summary>
        public string FilePath
        {
            get;
            private set;
        }   //  FilePath
        /// <summary>
        /// ファイルの対象バイト数(BOMを含まない)を取得します。
        /// </summary>
        public long TargetFileSize
        {
            get;
            private set;
        }   //  TargetFileSize
        /// <summary>
        /// ファイルの文字コードを取得します。
        /// </summary>
        public Encoding FileEncoding
        {
            get;
            private set;
        }   //  FileEncoding
        /// <summary>
        /// BOMがなく、ファイルの文字コードが不明の場合に適用する既定の文字コードです。
        /// </summary>
        public Encoding DefaultEncoding
        {
            get;
            private set;
        }   //  DefaultEncoding
        /// <summary>
        /// 行終端種類を取得します。
        /// </summary>
        public LineDelimiterTypeCode LineDelimiterType
        {
            get;
            private set;
        }   //  LineDelimiterType
        /// <summary>
        /// 文字コードに応じた行終端文字列のバイト列を取得します。
        /// </summary>
        public byte[] LineDelimiterBytes
        {
            get;
            private set;
        }   //  LineDelimiterBytes
        /// <summary>
        /// バッファサイズを取得します。
        /// </summary>
        public int BufferSize
        {
            get;
            private set;
        }   //  BufferSize
        /// <summary>
        /// 現在のファイルポジションを取得します。
        /// </summary>
        public long CurrentPosition
        {
            get;
            private set;
        }   //  CurrentPosition
        /// <summary>
        /// BOM(Byte Order Mark)タイプコードを取得します。
        /// </summary>
        public FileBOMTypeCode FileBOMType
        {
            get;
            private set;
        }   //  FileBOMType
        /// <summary>
        /// [静的]ファイルのBOM(Byte Order Mark)を取得します。UTF8
        /// </summary>
        public static byte[] FileBOM_UTF8
        {
            get
            {
                return s_FileBOM_UTF8;
            }   //  getter
        }   //  FileBOM_UTF8
        /// <summary>
        /// [静的]ファイルのBOM(Byte Order Mark)を取得します。Unicode_BE
        /// </summary>
        public static byte[] FileBOM_Unicode_BE
        {
            get
            {
                return s_FileBOM_Unicode_BE;
            }   //  getter
        }   //  FileBOM_Unicode_BE
        /// <summary>
        /// [静的]ファイルのBOM(Byte Order Mark)を取得します。Unicode_LE
        /// </summary>
        public static byte[] FileBOM_Unicode_LE
        {
            get
            {
                return s_FileBOM_Unicode_LE;
            }   //  getter
        }   //  FileBOM_Unicode_LE

        /// <summary>
        /// ファイルのBOM(Byte Order Mark)を取得します。
        /// </summary>
        public byte[] FileBOMBytes
        {
            get
            {
                // FileBOMType is set by doGetFileBOM during Seek; the returned length is how many
                // leading bytes Seek skips, and it is zero when there is no BOM.
                if (this.FileBOMType == FileBOMTypeCode.UTF8)
                {
                    return BinaryTextReader.FileBOM_UTF8;
                }
                //
                if (this.FileBOMType == FileBOMTypeCode.Unicode_BE)
                {
                    return BinaryTextReader.FileBOM_Unicode_BE;
                }
                //
                if (this.FileBOMType == FileBOMTypeCode.Unicode_LE)
                {
                    return BinaryTextReader.FileBOM_Unicode_LE;
                }
                //
                //  NoBOM
                return new byte[0];
            }   //  getter
        }   //  FileBOMBytes

        /// <summary>
        /// 分割された行の配列を取得します。
        /// </summary>
        public string[] Lines
        {
            get;
            private set;
        }   //  Lines
        /// <summary>
        /// ファイルが終端したか否かを取得します。
        /// </summary>
        public bool EOF
        {
            get;
            private set;
        }   //  EOF

        /// <summary>
        /// ファイルが存在しないか否かを取得します。
        /// </summary>
        public bool FileNotFound
        {
            get;
            private set;
        }   //  FileNotFound

        //
        /// <summary>
        /// 「指定のファイルへのパス」に対するバッファ付き読み込みリーダとして初期化する.
        /// </summary>
        /// <param name="inFilePath">ファイルへのパスです。</param>
        /// <param name="inTargetFileSize">ファイルの対象バイト数を指定します。(BOM不要)</param>
        /// <param name="inDefaultEncoding">BOMがなく、ファイルの文字コードが不明の時の既定の文字コードを指定します。</param>
        /// <param name="inLineDelimiterType">行終端種類を指定します。</param>
        /// <param name="inBufferSize">バッファサイズを指定します。</param>
        public BinaryTextReader(string inFilePath, long inTargetFileSize, Encoding inDefaultEncoding, LineDelimiterTypeCode inLineDelimiterType, int inBufferSize)
        {
            // doRelease is registered with DisposeBase before the file is opened, so disposing
            // this object closes the reader.
            this.AddRelease(this.doRelease);
            //
            this.FilePath = inFilePath;
            this.TargetFileSize = inTargetFileSize;
            this.DefaultEncoding = inDefaultEncoding;
            this.LineDelimiterType = inLineDelimiterType;
            this.BufferSize = inBufferSize;
            //
            //  バイナリファイル読み込み用のストリームを初期化します。
            try
            {
                // The share flags let other processes keep writing to, or deleting, the file while
                // it is open here.
                this.m_BinaryReader = new BinaryReader(this.FilePath, FileShare.Read | FileShare.Write | FileShare.Delete);
            }
            catch (FileNotFoundException)
            {
                // A missing file is not an error. With EOF set and no reader, Seek returns false
                // and doRead returns before touching the null reader.
                this.FileNotFound = true;
                this.EOF = true;
                this.m_BinaryReader = null;
                return;
            }
            catch
            {
                // Any other failure to open is rethrown unchanged.
                throw;      //  上位スローします。
            }
            //
            this.FileNotFound = false;
            this.EOF = false;
        }   //  BinaryTextReader(System.String, System.Int64, System.Text.Encoding, LineDelimiterTypeCode, System.Int32)

        /// <summary>
        /// リソースの開放を行います。
        /// </summary>
        private void doRelease()
        {
            // The reader is null when the file was missing or already released, so releasing twice
            // does nothing.
            if (this.m_BinaryReader == null) return;
            //
            //  バイナリファイル読み込み用のストリームをクローズします。
            this.m_BinaryReader.Dispose();
            this.m_BinaryReader = null;
            this.m_BeforeBuffer = null;
        }   //  doRelease()

        //
        /// <summary>
        /// 指定の「ファイルポジション」で、テキストの読み取りを開始します。
        /// </summary>
        /// <param name="inPostision">ファイルポジションを指定します。</param>
        /// <returns>成功したら真、失敗したら偽を返却します。</returns>
        /// <exception cref="ObjectDisposedException"></exception>
        /// <exception cref="ArgumentOutOfRangeException">引数がファイルの範囲を越えている場合に発生します。</exception>
        public bool Seek(long inPostision)
        {
            if (this.FileNotFound == true)
            {
                this.EOF = true;
                return false;
            }
            //
            if (this.TargetFileSize > this.m_BinaryReader.FileLength)
            {
                // A file now shorter than the requested target size fails the seek instead of
                // reading past its end.
                this.EOF = true;
                return false;
            }
            //
            this.doGetFileBOM();
            //
            if (inPostision < this.FileBOMBytes.Length)
            {
                // A start inside the BOM is moved to just after it; for example, Seek(0) on a file
                // with a three-byte BOM starts at 3.
                this.CurrentPosition = this.FileBOMBytes.Length;
            }
            else
            {
                this.CurrentPosition = inPostision;
            }
            //
            if (this.TargetFileSize < this.CurrentPosition)
            {
                // A start beyond the target fails; a start exactly at the target succeeds, but the
                // first Read then returns false.
                this.EOF = true;
                return false;
            }
            //
            this.m_BinaryReader.Position = this.CurrentPosition;
            //
            this.m_BeforeBuffer = new byte[0];
            // Clearing the carried bytes and Lines means nothing from a previous seek leaks into
            // the new read.
            this.Lines = new string[0];
            this.EOF = false;
            //
            if (this.LineDelimiterType == LineDelimiterTypeCode.CRLF)
            {
                // Delimiter bytes are encoded in the detected encoding, which is why this comes
                // after doGetFileBOM; CRLF is 2 bytes in UTF-8 and 4 in UTF-16.
                this.LineDelimiterBytes = this.FileEncoding.GetBytes(BinaryTextReader.s_LineDelimiterCRLF[0]);
                this.m_SplitString = this.doSplit_CRLF;
            }
            else if (this.LineDelimiterType == LineDelimiterTypeCode.CR)
            {
                this.LineDelimiterBytes = this.FileEncoding.GetBytes(BinaryTextReader.s_LineDelimiterCR);
                this.m_SplitString = this.doSplit_CR;
            }
            else
            {
                // Any delimiter type other than CRLF or CR is handled as LF.
                this.LineDelimiterBytes = this.FileEncoding.GetBytes(BinaryTextReader.s_LineDelimiterLF);
                this.m_SplitString = this.doSplit_LF;
            }
            //
            return true;
        }   //  Seek(long)
        /// <summary>
        /// ファイルの先頭部分のBOMを調査します。
        /// </summary>
        private void doGetFileBOM()
        {
            // The BOM is always read from offset 0, whatever the seek target; Seek resets Position
            // afterwards.
            this.m_BinaryReader.Position = 0;
            //
            if (this.m_BinaryReader.Read(3) == false)
            {
                // When the three-byte read fails, no BOM is assumed and DefaultEncoding applies.
                this.FileBOMType = FileBOMTypeCode.NoBOM;
                this.FileEncoding = this.DefaultEncoding;
                return;
            }
            //
            if (this.doCheckFileBOM(this.m_BinaryReader.Binary, BinaryTextReader.FileBOM_UTF8) == true)
            {
                // UTF-8 is tested first; the two-byte patterns are then compared against only the
                // start of the three bytes read.
                this.FileBOMType = FileBOMTypeCode.UTF8;
                this.FileEncoding = Encoding.UTF8;
                return;
            }
            //
            if (this.doCheckFileBOM(this.m_BinaryReader.Binary, BinaryTextReader.FileBOM_Unicode_BE) == true)
            {
                this.FileBOMType = FileBOMTypeCode.Unicode_BE;
                this.FileEncoding = Encoding.BigEndianUnicode;
                return;
            }
            //
            if (this.doCheckFileBOM(this.m_BinaryReader.Binary, BinaryTextReader.FileBOM_Unicode_LE) == true)
            {
                this.FileBOMType = FileBOMTypeCode.Unicode_LE;
                this.FileEncoding = Encoding.Unicode;
                return;
            }
            //
            this.FileBOMType = FileBOMTypeCode.NoBOM;
            this.FileEncoding = this.DefaultEncoding;
        }   //  doGetFileBOM()
        /// <summary>
        /// ファイルの先頭部分に指定のバイト列が存在するかを調査します。
        /// </summary>
        /// <param name="inFile">ファイルの先頭のバイト列を指定します。</param>
        /// <param name="inBOM">BOM文字で表現される指定のバイト列を指定します。</param>
        /// <returns>ファイルの先頭部分に指定のバイト列が存在する場合は真、違う場合は偽を返却します。</returns>
        private bool doCheckFileBOM(byte[] inFile, byte[] inBOM)
        {
            // Guards against fewer bytes read than the pattern needs.
            if (inFile.Length < inBOM.Length) return false;
            //
            for (int i = 0; i < inBOM.Length; i++)
            {
                if (inFile[i] != inBOM[i]) return false;
            }   //  next i
            return true;
        }   //  doCheckFileBOM(byte[], byte[])

        /// <summary>
        /// 「指定の文字数」を読み込み、改行記号で分割し、分割されたデータが存在しなくなる最後の分割データの後を「ファイルポジション」とし、
        /// 分割された各行を<see cref="BinaryTextReader.Lines">プロパティ</see>へ格納します。
        /// 以下の状況に備え、指定の文字数(バイト数)は「バイトシーケンスの最長の長さ」以上であること。
        /// ・２回目以降の実データが存在しなくなる場合。
        /// </summary>
        /// <returns>データが読み込めない場合は偽、読み込めた場合は真を返却します。</returns>
        /// <exception cref="ObjectDisposedException"></exception>
        /// <exception cref="ArgumentOutOfRangeException">引数に対象ファイルの文字位置を越えた値が設定された場合に発生します。</exception>
        public bool Read()
        {
            // Read repeats doRead until at least one whole line is found, so chunks that only
            // extend the carried bytes are consumed silently.
            do
            {
                if (this.doRead() == false)
                {
                    // After a false result, Lines is null rather than empty.
                    this.Lines = null;
                    return false;
                }
            } while (this.Lines.Length == 0);   //  終了
            //
            return true;
        }   //  Read()
        private bool doRead()
        {
            if (this.EOF == true)
            {
                this.Lines = new string[0];
                return false;
            }
            //
            //  対象ファイルのサイズの終端に達しているか検査する。
            long vReadByteCount = this.TargetFileSize - this.m_BinaryReader.Position;
            // The remaining size is measured from the reader's position, not CurrentPosition,
            // because carried bytes have already been read from the file.
            if (vReadByteCount < 1)
            {
                //  ファイルの終端に達している。
                this.Lines = new string[0];
                return false;
            }
            //
            if (vReadByteCount > this.BufferSize)
            {
                // For example, a target of 10000 with the reader at 9000 and a BufferSize of 4096
                // reads 1000 bytes.
                vReadByteCount = this.BufferSize;
            }
            //
            //  対象のバイナリファイルにより、バッファに指定の文字数(バイト数)を読み込む。
            if (this.m_BinaryReader.Read((int)vReadByteCount) == false)
            {
                this.EOF = true;
                this.Lines = new string[0];
                // A failed read ends the stream and marks the whole target as consumed.
                this.CurrentPosition = this.TargetFileSize;
                return false;
            }
            //
            if (this.TargetFileSize == this.m_BinaryReader.Position)
            {
                // EOF is set on reaching the target, but this last chunk is still split and
                // returned below.
                this.EOF = true;
            }
            //
            //  バイナリファイルより読み込まれたバイナリデータを文字列に変換し、改行文字で分割する。
            byte[] vBinaryData;
            if (this.m_BeforeBuffer.Length == 0)
            {
                vBinaryData = this.m_BinaryReader.Binary;
            }
            else
            {
                // Carried bytes go in front of the new chunk, so a line, or a multi-byte
                // character, cut at the chunk edge decodes whole.
                vBinaryData = new byte[this.m_BeforeBuffer.Length + this.m_BinaryReader.Binary.Length];
                Array.Copy(this.m_BeforeBuffer, 0, vBinaryData, 0, this.m_BeforeBuffer.Length);
                Array.Copy(this.m_BinaryReader.Binary, 0, vBinaryData, this.m_BeforeBuffer.Length, this.m_BinaryReader.Binary.Length);
            }
            // The combined bytes are decoded once and split on the delimiter text; the pieces
            // become lines.
            string[] vLines = this.m_SplitString(this.FileEncoding.GetString(vBinaryData));
            //
            //  改行文字で分割された配列の最後のデータ文字数が０であれば、最後のデータを削除して、Linesプロパティへ格納する。
            int vIndex;
            // An empty last piece means the buffer ended exactly on a delimiter, so every earlier
            // piece is a complete line and nothing is carried over; for example, "a\nb\n" splits
            // into "a", "b" and "" and yields a and b.
            if (vLines[vLines.Length - 1].Length == 0)
            {
                this.m_BeforeBuffer = new byte[0];
                this.Lines = new string[vLines.Length - 1];
                for (vIndex = 0; vIndex < this.Lines.Length; vIndex++)
                {
                    this.Lines[vIndex] = vLines[vIndex];
                }
                this.CurrentPosition = this.m_BinaryReader.Position;
                return true;
            }
            else if (this.EOF == true)
            {
                // At the target end, a trailing piece with no delimiter is still returned as the
                // final line.
                this.m_BeforeBuffer = new byte[0];
                this.Lines = vLines;
                this.CurrentPosition = this.TargetFileSize;
                return true;
            }
            //  この時点で、EOF＝偽
            else if (vLines.Length == 1)
            {
                //  対象文字数(バイナリ)が指定のバッファサイズに達していない。で、改行文字が存在しない。
                this.m_BeforeBuffer = vBinaryData;
                // With only one piece and more data left, no delimiter has been seen yet, so all
                // the bytes are kept and Read fetches another chunk.
                this.Lines = new string[0];
                return true;
            }
            //  この時点で、行は複数存在する。そして、行番号分の改行データの位置で行の切り取りをコピーする。
            this.Lines = new string[vLines.Length - 1];
            // Several pieces remain, and the last is unfinished; vCutLen counts the bytes of the
            // complete lines in the raw data.
            int vCutLen = 0;
            for (vIndex = 0; vIndex < vLines.Length - 1; vIndex++)
            {
                this.Lines[vIndex] = vLines[vIndex];
                // The byte length of each full line is found by locating its delimiter in the file
                // bytes, so bytes that do not decode cleanly still count as they are in the file.
                // For example, lines "ab" and "c" with LF in UTF-8 use 3 + 2 = 5 bytes.
                vCutLen = this.doFindDelimiter(vBinaryData, vCutLen) + this.LineDelimiterBytes.Length;
            }   //  next vIndex
            //
            int vBeforeLen = vBinaryData.Length - vCutLen;
            // The bytes after the last delimiter are carried over; for example, "ab\nc\nde" in
            // UTF-8 has 7 bytes, a cut of 5 and 2 carried bytes.
            this.m_BeforeBuffer = new byte[vBeforeLen];
            Array.Copy(vBinaryData, vCutLen, this.m_BeforeBuffer, 0, vBeforeLen);
            // Steps back over the carried bytes so CurrentPosition sits just after the last whole
            // line; a reader at 107 carrying 2 bytes gives 105.
            this.CurrentPosition = this.m_BinaryReader.Position - vBeforeLen;
            //
            return true;
        }   //  doRead()
        /// <summary>
        /// 指定位置以降で最初の行終端バイト列の位置を検索します。
        /// </summary>
        /// <param name="inData">バイト列を指定します。</param>
        /// <param name="inStart">検索開始位置を指定します。</param>
        /// <returns>行終端バイト列の位置、見つからない場合は-1を返却します。</returns>
        private int doFindDelimiter(byte[] inData, int inStart)
        {
            // The step is the byte width of one LF in the file's encoding, 1 for UTF-8 and 2 for
            // UTF-16, so matches start only on character boundaries and never across two
            // characters.
            int vStep = this.FileEncoding.GetByteCount(BinaryTextReader.s_LineDelimiterLF);
            // A step below 1 would stop the loop from advancing.
            if (vStep < 1) vStep = 1;
            // The search stops once fewer bytes remain than the delimiter needs, and then returns
            // -1.
            for (int i = inStart; i + this.LineDelimiterBytes.Length <= inData.Length; i += vStep)
            {
                int j = 0;
                while (j < this.LineDelimiterBytes.Length && inData[i + j] == this.LineDelimiterBytes[j]) j++;
                if (j == this.LineDelimiterBytes.Length) return i;
            }
            return -1;
        }   //  doFindDelimiter(byte[], int)
        /// <summary>
        /// CRLFで分割する処理です。
        /// </summary>
        /// <param name="inString">文字列を指定します。</param>
        /// <returns>文字列の配列を返します。</returns>
        private string[] doSplit_CRLF(string inString)
        {
            // StringSplitOptions.None keeps empty pieces, which doRead relies on to spot a
            // trailing delimiter and to keep blank lines.
            return inString.Split(BinaryTextReader.s_LineDelimiterCRLF, StringSplitOptions.None);
        }   //  doSplit_CRLF(string)
        /// <summary>
        /// CRで分割する処理です。
        /// </summary>
        /// <param name="inString">文字列を指定します。</param>
        /// <returns>文字列の配列を返します。</returns>
        private string[] doSplit_CR(string inString)
        {
            return inString.Split(BinaryTextReader.s_LineDelimiterCR, StringSplitOptions.None);
        }   //  doSplit_CR(string)
        /// <summary>
        /// LFで分割する処理です。
        /// </summary>
        /// <param name="inString">文字列を指定します。</param>
        /// <returns>文字列の配列を返します。</returns>
        private string[] doSplit_LF(string inString)
        {
            return inString.Split(BinaryTextReader.s_LineDelimiterLF, StringSplitOptions.None);
        }   //  doSplit_LF(string)
    }   //  class BinaryTextReader
}   //  namespace
