/*
 * Writes strings as UTF-8 bytes through an abstract byte-array Write, and provides a writer that
 * keeps everything in memory. VBBinaryWriter_Memory stores each record as a length prefix from
 * ConvertMethod.Int2BigEndianBytes followed by the bytes. Binary joins all stored pieces, in write
 * order, into one new array.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// バイナリ書き込みを行うクラスを抽象化します。
    /// 外部からは、このクラスのリファレンス変数を宣言し、
    /// インスタンスを作成します。
    /// </summary>
    /// <remarks>
    /// 文字列はUTF-8のバイト配列に変換して記録されます。
    /// </remarks>
    public abstract class VBBinaryWriterBase : Common.DisposeBase
    {
        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        public VBBinaryWriterBase()
        {
        }
        /// <summary>
        /// 文字列を記録します。
        /// </summary>
        /// <param name="inStringRecord">書き込む文字列（UTF-8のバイト配列に変換されます）</param>
        public void Write(string inStringRecord)
        {
            //--- バイナリ書き込み ---//
            Write(ConvertMethod.String2UTF8Byte(inStringRecord));
        }

        /// <summary>
        /// バイナリ配列として値を記録します。
        /// </summary>
        /// <param name="inByteRecord">バイナリ配列</param>
        public abstract void Write(byte[] inByteRecord);
    }

    /// <summary>
    /// バイナリ情報をメモリ上に記録します。
    /// 書き込みのたびに、データ長（ビッグエンディアンのint値）に続けてデータを記録します。
    /// </summary>
    public class VBBinaryWriter_Memory : VBBinaryWriterBase
    {
        /// <summary>
        /// 現在有効のバイナリリスト
        /// </summary>
        private List<byte[]> m_BinaryList;
        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        public VBBinaryWriter_Memory()
            : base()
        {
            m_BinaryList = new List<byte[]>();
        }
        
        /// <summary>
        /// 有効なバイナリレコード配列。
        /// </summary>
        public byte[] Binary
        {
            // Recomputed on every read: the first loop sums the sizes, and the second copies each
            // piece at its running offset. Writing "ab", for example, yields the prefix for 2
            // followed by the two UTF-8 bytes.
            get
            {
                int vSize = 0;
                foreach (byte[] vBytes in m_BinaryList) vSize += vBytes.Length;
                byte[] vReturn = new byte[vSize];
                long vIndex = 0;
                foreach (byte[] vBytes in m_BinaryList)
                {
                    Array.Copy(vBytes, 0, vReturn, vIndex, vBytes.Length);
                    vIndex += vBytes.Length;
                }
                return vReturn;
            }
        }
        /// <summary>
        /// バイナリ配列として値を記録します。
        /// </summary>
        /// <param name="inByteRecord">バイナリ配列</param>
        public override void Write(byte[] inByteRecord)
        {
            // The length is read before anything is added, so a null array throws without leaving
            // a lone prefix in the list. The record array is stored by reference, not copied.
            m_BinaryList.Add(ConvertMethod.Int2BigEndianBytes(inByteRecord.Length));
            m_BinaryList.Add(inByteRecord);
        }

    }
}
