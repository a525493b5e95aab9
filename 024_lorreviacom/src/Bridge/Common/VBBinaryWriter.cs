/*
 * Writes byte records to a file, each preceded by the length bytes from
 * ConvertMethod.Int2BigEndianBytes, so a reader can split the file back into records. The
 * constructor registers doRelease with the base class before opening the wrapped BinaryWriter.
 * doRelease disposes that writer and sets it to null.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// VBBinaryWriterクラス
    /// </summary>
    public class VBBinaryWriter : VBBinaryWriterBase
    {
        /// <summary>
        /// 書込み用ストリームオブジェクト
        /// </summary>
        private BinaryWriter m_BinaryWriter;

        #region コンストラクタ
        /// <summary>
        /// VBBinaryWriterの初期化
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="inFileShare"></param>
        /// <param name="inFileMode"></param>
        public VBBinaryWriter(string inFilePath, System.IO.FileShare inFileShare, System.IO.FileMode inFileMode)
        {
            //リリース先を登録する
            AddRelease(new ReleaseMethod(doRelease));
            //オブジェクトを作る
            m_BinaryWriter = new BinaryWriter(inFilePath, inFileShare, inFileMode);
        }
        #endregion

        #region リソースの解放
        /// <summary>
        /// リソースの解放
        /// </summary>
        private void doRelease()
        {
            // The null check lets release run more than once without disposing twice.
            if (m_BinaryWriter != null)
            {
                m_BinaryWriter.Dispose();
                m_BinaryWriter = null;
            }
        }
        #endregion

        #region レコードの書込み
        /// <summary>
        /// 入力レコードを書込む
        /// </summary>
        /// <param name="inByteRecord">入力レコード</param>
        public override void Write(byte[] inByteRecord)
        {
            //4バイトの長さを示すストリームを書く
            byte[] wkBytes = ConvertMethod.Int2BigEndianBytes(inByteRecord.Length);
            // The length prefix goes first, so a reader knows how many record bytes follow. A null
            // record throws at its Length before anything is written.
            m_BinaryWriter.Write(wkBytes);
            //レコードを書く
            m_BinaryWriter.Write(inByteRecord);
        }
        #endregion
    }
}
