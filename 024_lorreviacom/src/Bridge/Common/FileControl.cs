/*
 * Static helpers for the file system: formatting and converting file sizes, reading and setting
 * attribute flags on FileInfo and DirectoryInfo, listing files and folders with filters and
 * sorting, copying and moving files in blocks with an abort callback, copying, moving and deleting
 * folder trees, granting Everyone full control on a folder, comparing file contents, and checking
 * paths with a CheckPathResultCode. Size text is built by GetFileUnit, which picks a unit, then
 * GetFileUnitSize, which scales the size, then doMath, which rounds at 0, 1 or 2 decimals. Most
 * file listing overloads pass through doGetFilesWithWildCard into GetFilesWithRefresh, which
 * filters names with a regular expression and then sorts with one of the public comparison
 * methods. Copy and move share doCopyFile and doFileDelete, and MoveFolder combines doCopyFolder
 * with DeleteFolder. The class holds only constants, so calls share no state and each one works
 * directly on the disk.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.AccessControl; //FileSystemRights
using System.Security.Principal;     //IdentityReference

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// ファイル・フォルダ制御クラス
    /// </summary>
    public class FileControl
    {
        #region "サイズ"

        /// <summary>
        /// ファイルサイズ : KB
        /// </summary>
        public const long c_UnitKB = 1024;

        /// <summary>
        /// ファイルサイズ : MB
        /// </summary>
        public const long c_UnitMB = 1048576;

        /// <summary>
        /// ファイルサイズ : GB
        /// </summary>
        public const long c_UnitGB = 1073741824;

        /// <summary>
        /// ファイルサイズ : TB
        /// </summary>
        public const long c_UnitTB = 1099511627776;

        /// <summary>
        /// ファイルサイズ : PB
        /// </summary>
        public const long c_UnitPB = 1125899906842624;

        /// <summary>
        /// ファイルサイズ単位
        /// </summary>
        public enum SizeUnit : int
        {
            /// <summary>
            /// ファイルサイズ単位 : Byte
            /// </summary>
            B = 0,

            /// <summary>
            /// ファイルサイズ単位 : KByte
            /// </summary>
            KB = 1,

            /// <summary>
            /// ファイルサイズ単位 : MByte
            /// </summary>
            MB = 2,

            /// <summary>
            /// ファイルサイズ単位 : GByte
            /// </summary>
            GB = 3,

            /// <summary>
            /// ファイルサイズ単位 : TByte
            /// </summary>
            TB = 4,

            /// <summary>
            /// ファイルサイズ単位 : PByte
            /// </summary>
            PB = 5,
        }

        #endregion

        /// <summary>
        /// 既定のファイルマスク
        /// </summary>
        private const string c_DefaultFileMask = "*.*";

        /// <summary>
        /// 既定のフォルダマスク
        /// </summary>
        private const string c_DefaultFolderMask = "*";

        /// <summary>
        /// 指定ファイルサイズから、単位を取得する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <returns>単位</returns>
        /// <remarks>
        /// ファイルサイズがマイナスの場合は、プラスに変換してから、単位を比較する
        /// </remarks>
        public static SizeUnit GetFileUnit(long inSize)
        {
            // A negative size is flipped to its magnitude, so the unit depends only on how large
            // the value is. For example, -2048 becomes 2048 and gives KB.
            if (inSize < 0)
                inSize *= -1;

            // Each threshold is exclusive at the top, so a value picks the largest unit it has
            // reached in full. For example, 1023 gives B, 1024 gives KB, 1,048,575 is still KB and
            // 1,048,576 gives MB. Anything from one PB up stays at PB.
            if (inSize < c_UnitKB)
                return SizeUnit.B;
            else if (inSize < c_UnitMB)
                return SizeUnit.KB;
            else if (inSize < c_UnitGB)
                return SizeUnit.MB;
            else if (inSize < c_UnitTB)
                return SizeUnit.GB;
            else if (inSize < c_UnitPB)
                return SizeUnit.TB;
            else
                return SizeUnit.PB;
        }

        /// <summary>
        /// ファイルサイズを単位別にdoubleで取得する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <param name="inUnit">単位</param>
        /// <returns>ファイルサイズ</returns>
        /// <remarks>
        /// 単位に「B」は指定できない
        /// </remarks>
        public static double GetFileUnitSize(long inSize, SizeUnit inUnit)
        {
            // The divisor is cast to double so the result keeps its fraction: 1536 bytes in KB
            // gives 1.5, not 1. Any unit outside KB to PB, including B, returns the raw byte count
            // unchanged. A negative input gives a negative result here, and callers strip the sign
            // afterwards.
            if (inUnit == SizeUnit.KB)
                return inSize / (double)c_UnitKB;
            else if (inUnit == SizeUnit.MB)
                return inSize / (double)c_UnitMB;
            else if (inUnit == SizeUnit.GB)
                return inSize / (double)c_UnitGB;
            else if (inUnit == SizeUnit.TB)
                return inSize / (double)c_UnitTB;
            else if (inUnit == SizeUnit.PB)
                return inSize / (double)c_UnitPB;
            else
                return inSize;
        }

        /// <summary>
        /// 数値 / 数値
        /// </summary>
        /// <param name="inNumerator">inNumerator</param>
        /// <param name="inDenominator">inDenominator</param>
        /// <param name="outNumeratorString">outNumeratorString</param>
        /// <param name="outDenominatorString">outDenominatorString</param>
        public static void EditFileSize_FractionalNumber(long inNumerator, long inDenominator, out string outNumeratorString, out string outDenominatorString)
        {
            // The denominator is always rounded to the nearest value, and each of the two sizes
            // picks its own unit through EditFileSize. As a result, "1,023 B / 2.00 KB" can come
            // out of this method.
            outDenominatorString = EditFileSize(inDenominator, EditMathTypeCode.Round);
            // Equal values reuse the denominator text, so the two strings are exactly the same,
            // with no second rounding that could differ.
            if (inNumerator == inDenominator)
            {//分子 == 分母
                outNumeratorString = outDenominatorString;
            }
            else if (inNumerator < inDenominator)
            {//分子 < 分母
                // A smaller numerator is rounded down so its text can never reach the
                // denominator's. For 2047 of 2048 bytes, 2047/1024 is 1.999, which rounds to "2.00
                // KB" but is floored to "1.99 KB".
                outNumeratorString = EditFileSize(inNumerator, EditMathTypeCode.Floor);
            }
            else
            {//分子 > 分母
                // A larger numerator is rounded up so its text never drops to the denominator's.
                // For 2049 of 2048 bytes, 2.0009 KB becomes "2.01 KB" rather than "2.00 KB".
                outNumeratorString = EditFileSize(inNumerator, EditMathTypeCode.Ceiling);
            }
        }

        /// <summary>
        /// ファイルサイズを見やすく編集する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <returns>ファイルサイズ</returns>
        public static string EditFileSize(long inSize)
        {
            // Picks the unit from the size itself and rounds to the nearest value. For example,
            // 1536 gives "1.50 KB".
            return EditFileSize(inSize, GetFileUnit(inSize), EditMathTypeCode.Round);
        }

        /// <summary>
        /// ファイルサイズを見やすく編集する。計算方法を指定する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <param name="inEditMathType">編集時の計算方法</param>
        /// <returns>ファイルサイズ</returns>
        public static string EditFileSize(long inSize, EditMathTypeCode inEditMathType)
        {
            // Same automatic unit choice as the overload above, but the caller chooses floor,
            // ceiling or round. EditFileSize_FractionalNumber relies on this overload.
            return EditFileSize(inSize, GetFileUnit(inSize), inEditMathType);
        }

        /// <summary>
        /// 指定したファイルサイズ・単位で、ファイルサイズを見やすく編集する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <param name="inUnit">単位</param>
        /// <param name="inEditMathType">編集時の計算方法</param>
        /// <remarks>inSizeは、inUnitでサイズを変換した値にすること</remarks>
        /// <returns>ファイルサイズ</returns>
        public static string EditFileSize(long inSize, SizeUnit inUnit, EditMathTypeCode inEditMathType)
        {
            //ファイルサイズを選択単位で取得する
            double _FileOrgSize = GetFileUnitSize(inSize, inUnit);
            // The sign is removed here and added back as a "-" prefix when the text is built.
            // Floor and Ceiling therefore act on the magnitude, so floor moves a negative value
            // toward zero.
            if (_FileOrgSize < 0) _FileOrgSize *= -1;

            //小数点以下の表示桁数 : 0 桁
            int pRound = 0;

            //単位区分が B 以外の場合
            if (inUnit != SizeUnit.B)
            {
                //単位区分が KB の場合
                if (inUnit == SizeUnit.KB)
                {
                    // For KB, decimals are shown only below 30: two decimals below 10, one from 10
                    // to under 30, none from 30 on. For example, 25.6 KB shows "25.6 KB" and 45.6
                    // KB shows "46 KB".
                    if (_FileOrgSize < 30)
                    {
                        if (_FileOrgSize < 10)
                            pRound = 2;
                        else
                            pRound = 1;
                    }
                }
                else if (_FileOrgSize < 100)
                {
                    // MB and larger units allow decimals up to 100 instead of 30. For example,
                    // 12.34 MB shows one decimal, "12.3 MB", while 150.7 MB shows "151 MB". Plain
                    // bytes never reach this branch and stay at zero decimals.
                    if (_FileOrgSize < 10)
                        pRound = 2;
                    else
                        pRound = 1;
                }
            }

            //返却値を初期化する
            string outResult;

            // Zero decimals: the value is rounded whole and shown with group separators, for
            // example 1,536 B as "1,536 B".
            if (pRound == 0)
            {
                _FileOrgSize = doMath(_FileOrgSize, inEditMathType);
                outResult = "#,##0";
            }
            else if (pRound == 1)
            {
                // To round at one decimal, the value is scaled by 10, rounded as a whole number,
                // then scaled back. For 12.34 MB: 123.4 rounds to 123, giving 12.3. With Ceiling
                // it becomes 124, giving 12.4.
                _FileOrgSize = _FileOrgSize * 10;
                _FileOrgSize = doMath(_FileOrgSize, inEditMathType);
                _FileOrgSize = _FileOrgSize / 10;
                outResult = "#,##0.0";
            }
            else
            {
                // Same scaling at two decimals. For 1536 bytes in KB: 1.5 × 100 = 150, rounded to
                // 150, divided by 100 gives 1.5, which the "#,##0.00" format shows as "1.50".
                _FileOrgSize = _FileOrgSize * 100;
                _FileOrgSize = doMath(_FileOrgSize, inEditMathType);
                _FileOrgSize = _FileOrgSize / 100;
                outResult = "#,##0.00";
            }

            // The test uses the original inSize, because _FileOrgSize has already been made
            // positive. The unit suffix is the enum member name, for example "KB".
            if (inSize < 0)
                return "-" + _FileOrgSize.ToString(outResult) + " " + inUnit.ToString();
            else
                return _FileOrgSize.ToString(outResult) + " " + inUnit.ToString();
        }

        /// <summary>
        /// doubleの数値を計算して返す
        /// </summary>
        /// <param name="inDouble">数値</param>
        /// <param name="inEditMathType">編集時の計算方法</param>
        /// <returns>結果</returns>
        private static double doMath(double inDouble, EditMathTypeCode inEditMathType)
        {
            // Math.Round without a MidpointRounding argument rounds halves to even, so 2.5 becomes
            // 2 and 3.5 becomes 4. Any code other than Round or Floor falls through to Ceiling.
            if (inEditMathType == EditMathTypeCode.Round)
                return Math.Round(inDouble);
            else if (inEditMathType == EditMathTypeCode.Floor)
                return Math.Floor(inDouble);
            else
                return Math.Ceiling(inDouble);
        }

        /// <summary>
        /// 編集時の計算方法
        /// </summary>
        public enum EditMathTypeCode : int
        {
            /// <summary>
            /// 現在の値を切り捨てる
            /// </summary>
            Floor = 100,

            /// <summary>
            /// 現在の値を切り上げる
            /// </summary>
            Ceiling = 200,

            /// <summary>
            /// 現在の値を四捨五入する
            /// </summary>
            Round = 300
        }

        /// <summary>
        /// ファイルサイズを見やすく編集する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <returns>ファイルサイズ</returns>
        public static string EditFileSizeExtension(long inSize)
        {
            // Same output as EditFileSize, plus the exact byte count in brackets when the unit is
            // not B, for example "1.50 KB (1,536)".
            return EditFileSizeExtension(inSize, GetFileUnit(inSize), EditMathTypeCode.Round);
        }

        /// <summary>
        /// ファイルサイズを見やすく編集する。計算方法を指定する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <param name="inEditMathType">編集時の計算方法</param>
        /// <returns>ファイルサイズ</returns>
        public static string EditFileSizeExtension(long inSize, EditMathTypeCode inEditMathType)
        {
            // The unit comes from the size, and the rounding mode is applied only to the scaled
            // part, not to the byte count in brackets.
            return EditFileSizeExtension(inSize, GetFileUnit(inSize), inEditMathType);
        }

        /// <summary>
        /// 指定したファイルサイズ・単位で、ファイルサイズを見やすく編集する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <param name="inUnit">単位</param>
        /// <param name="inEditMathType">編集時の計算方法</param>
        /// <remarks>inSizeは、inUnitでサイズを変換した値にすること</remarks>
        /// <returns>ファイルサイズ</returns>
        public static string EditFileSizeExtension(long inSize, SizeUnit inUnit, EditMathTypeCode inEditMathType)
        {
            // For plain bytes, the scaled text and the byte count would be the same number. So the
            // bracket is left out and rounding is fixed to Round, which has no effect on a whole
            // byte count.
            if (inUnit == SizeUnit.B) return EditFileSize(inSize, inUnit, EditMathTypeCode.Round);

            //ファイルサイズを見やすく編集する
            StringBuilder sb = new StringBuilder();
            // The scaled and rounded text comes first, for example "1.50 KB".
            sb.Append(EditFileSize(inSize, inUnit, inEditMathType));

            //サイズをBで確認できるようにバイト数も付ける
            sb.Append(" (");
            // The raw byte count is formatted with group separators and no decimals, using the
            // current culture, so the exact size stays visible next to the rounded one.
            sb.Append(inSize.ToString("#,##0"));
            sb.Append(")");

            //ファイルサイズ編集結果を返す
            return sb.ToString();
        }

        /// <summary>
        /// 指定したファイルサイズ・単位で、ファイルサイズ取得する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <param name="inUnit">単位</param>
        /// <returns>ファイルサイズ</returns>
        public static long GetFileSize(double inSize, SizeUnit inUnit)
        {
            // This is the inverse of GetFileUnitSize: it multiplies by the unit constant and
            // truncates toward zero. For example, 1.5 KB gives 1536, and 1.0001 KB (1024.1 bytes)
            // gives 1024. Because the casts are checked, a product outside the long range, or NaN,
            // throws OverflowException.
            if (inUnit == SizeUnit.KB)
                return checked((long)(inSize * (double)c_UnitKB));
            else if (inUnit == SizeUnit.MB)
                return checked((long)(inSize * (double)c_UnitMB));
            else if (inUnit == SizeUnit.GB)
                return checked((long)(inSize * (double)c_UnitGB));
            else if (inUnit == SizeUnit.TB)
                return checked((long)(inSize * (double)c_UnitTB));
            else if (inUnit == SizeUnit.PB)
                return checked((long)(inSize * (double)c_UnitPB));
            else
                return checked((long)inSize);
        }

        /// <summary>
        /// 指定したファイルサイズ・単位で、ファイルサイズ取得する
        /// </summary>
        /// <param name="inSize">ファイルサイズ</param>
        /// <param name="inUnit">単位</param>
        /// <param name="outLong">ファイルサイズ</param>
        /// <returns>取得ステータス = true : 成功</returns>
        /// <exception cref="OverflowException">inSizeが桁数オーバー</exception>
        public static bool GetFileSize_Overflow(double inSize, SizeUnit inUnit, out long outLong)
        {
            // A non-throwing wrapper around GetFileSize that turns an overflow into a false
            // result.
            try
            {
                outLong = GetFileSize(inSize, inUnit);
                return true;
            }
            catch(OverflowException)
            {
                // On overflow, the out value is 0 and the result is false. Callers must test the
                // bool, because 0 is also a valid size.
                outLong = 0;
                return false;
            }
        }

        #region "ファイル属性"

        /// <summary>
        /// システム属性をチェック
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        /// <returns>チェックしたファイルの属性</returns>
        public static bool SystemAttribute(FileInfo fi1)
        {
            // Masks out the System flag and ignores all other attribute bits.
            if ((fi1.Attributes & FileAttributes.System) == FileAttributes.System)
                return true;
            else
                return false;
        }

        /// <summary>
        /// システム属性を解除
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        public static void ClearSystemAttribute(FileInfo fi1)
        {
            // XOR toggles the bit. It runs only when the bit is set, so in this method it always
            // clears. Assigning Attributes writes to the file on disk right away.
            if (SystemAttribute(fi1))
                fi1.Attributes = fi1.Attributes ^ FileAttributes.System;
        }

        /// <summary>
        /// システム属性を設定
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        public static void SetSystemAttribute(FileInfo fi1)
        {
            // XOR runs only when the bit is clear, so here it sets the flag. Calling the method
            // again does nothing.
            if (!SystemAttribute(fi1))
                fi1.Attributes = fi1.Attributes ^ FileAttributes.System;
        }

        /// <summary>
        /// 読み取り専用属性をチェック
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        /// <returns>チェックしたファイルの属性</returns>
        public static bool ReadOnlyAttribute(FileInfo fi1)
        {
            // Tests only the ReadOnly bit. doDeleteFolder uses this through ClearReadOnlyAttribute
            // before it deletes a file.
            if ((fi1.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 非表示属性をチェック
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        /// <returns>チェックしたファイルの属性</returns>
        public static bool HiddenAttribute(FileInfo fi1)
        {
            // Tests only the Hidden bit of the file's current Attributes value.
            if ((fi1.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 読み取り専用属性を解除
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        public static void ClearReadOnlyAttribute(FileInfo fi1)
        {
            // Clears ReadOnly by toggling, and only when it is present, so calling this on a
            // writable file does nothing.
            if (ReadOnlyAttribute(fi1))
                fi1.Attributes = fi1.Attributes ^ FileAttributes.ReadOnly;
        }

        /// <summary>
        /// 読み取り専用属性を設定
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        public static void SetReadOnlyAttribute(FileInfo fi1)
        {
            // Sets ReadOnly by toggling, and only when it is absent. Other attribute bits keep
            // their current values.
            if (!ReadOnlyAttribute(fi1))
                fi1.Attributes = fi1.Attributes ^ FileAttributes.ReadOnly;
        }

        /// <summary>
        /// 非表示属性を解除
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        public static void ClearHiddenAttribute(FileInfo fi1)
        {
            // Clears Hidden through the same guarded XOR as the other Clear methods.
            if (HiddenAttribute(fi1))
                fi1.Attributes = fi1.Attributes ^ FileAttributes.Hidden;
        }

        /// <summary>
        /// 非表示属性を設定
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        public static void SetHiddenAttribute(FileInfo fi1)
        {
            // Sets Hidden through the same guarded XOR as the other Set methods.
            if (!HiddenAttribute(fi1))
                fi1.Attributes = fi1.Attributes ^ FileAttributes.Hidden;
        }

        /// <summary>
        /// 属性比較
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        /// <param name="fi2">FileInfo</param>
        public static bool CompareAttribute(FileInfo fi1, FileInfo fi2)
        {
            // Each of the three flags must be on in both files or off in both. The first mismatch
            // returns false. Only System, ReadOnly and Hidden are compared, so other differences
            // such as Archive don't matter.
            if (SystemAttribute(fi1))
            {
                if (!SystemAttribute(fi2))
                    return false;
            }
            else if (SystemAttribute(fi2))
                return false;

            // Same both-or-neither rule for ReadOnly.
            if (ReadOnlyAttribute(fi1))
            {
                if (!ReadOnlyAttribute(fi2))
                    return false;
            }
            else if (ReadOnlyAttribute(fi2))
                return false;

            // Same both-or-neither rule for Hidden.
            if (HiddenAttribute(fi1))
            {
                if (!HiddenAttribute(fi2))
                    return false;
            }
            else if (HiddenAttribute(fi2))
                return false;

            // Reached only when all three flags agree.
            return true;
        }

        /// <summary>
        /// 属性コピー
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        /// <param name="fi2">FileInfo</param>
        public static void CopyAttribute(FileInfo fi1, FileInfo fi2)
        {
            // Copies the three flags one at a time from fi1 onto fi2. Each call writes to fi2 on
            // disk, and fi2's other attribute bits are kept.
            if (SystemAttribute(fi1))
                SetSystemAttribute(fi2);
            else
                ClearSystemAttribute(fi2);

            // ReadOnly is copied only for files. The DirectoryInfo overloads have no ReadOnly
            // counterpart.
            if (ReadOnlyAttribute(fi1))
                SetReadOnlyAttribute(fi2);
            else
                ClearReadOnlyAttribute(fi2);

            // Hidden is copied last. Each step reads fi2's Attributes again, so it sees the
            // changes made by the steps before it.
            if (HiddenAttribute(fi1))
                SetHiddenAttribute(fi2);
            else
                ClearHiddenAttribute(fi2);
        }

        /// <summary>
        /// 属性クリア
        /// </summary>
        /// <param name="fi1">FileInfo</param>
        public static void ClearAttribute(FileInfo fi1)
        {
            // Removes System, ReadOnly and Hidden from the file. Each step does nothing if its
            // flag is already off.
            ClearSystemAttribute(fi1);
            ClearReadOnlyAttribute(fi1);
            ClearHiddenAttribute(fi1);
        }

        /// <summary>
        /// システム属性をチェック
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        /// <returns>チェックしたファイルの属性</returns>
        public static bool SystemAttribute(DirectoryInfo di1)
        {
            // This and the following DirectoryInfo overloads mirror the file versions, but handle
            // only System and Hidden.
            if ((di1.Attributes & FileAttributes.System) == FileAttributes.System)
                return true;
            else
                return false;
        }

        /// <summary>
        /// システム属性を解除
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        public static void ClearSystemAttribute(DirectoryInfo di1)
        {
            // Guarded XOR, so this only clears System on the folder.
            if (SystemAttribute(di1))
                di1.Attributes = di1.Attributes ^ FileAttributes.System;
        }

        /// <summary>
        /// システム属性を設定
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        public static void SetSystemAttribute(DirectoryInfo di1)
        {
            // Guarded XOR, so this only sets System on the folder.
            if (!SystemAttribute(di1))
                di1.Attributes = di1.Attributes ^ FileAttributes.System;
        }

        /// <summary>
        /// 非表示属性をチェック
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        /// <returns>チェックしたファイルの属性</returns>
        public static bool HiddenAttribute(DirectoryInfo di1)
        {
            // Tests the Hidden bit of the folder's Attributes.
            if ((di1.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 非表示属性を解除
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        public static void ClearHiddenAttribute(DirectoryInfo di1)
        {
            // Clears Hidden on the folder only when it is set.
            if (HiddenAttribute(di1))
                di1.Attributes = di1.Attributes ^ FileAttributes.Hidden;
        }

        /// <summary>
        /// 非表示属性を設定
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        public static void SetHiddenAttribute(DirectoryInfo di1)
        {
            // Sets Hidden on the folder only when it is clear.
            if (!HiddenAttribute(di1))
                di1.Attributes = di1.Attributes ^ FileAttributes.Hidden;
        }

        /// <summary>
        /// 属性比較
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        /// <param name="di2">DirectoryInfo</param>
        public static bool CompareAttribute(DirectoryInfo di1, DirectoryInfo di2)
        {
            // Folders are compared on System and Hidden only. ReadOnly is not examined.
            if (SystemAttribute(di1))
            {
                if (!SystemAttribute(di2))
                    return false;
            }
            else if (SystemAttribute(di2))
                return false;

            // Both-or-neither rule for Hidden on the two folders.
            if (HiddenAttribute(di1))
            {
                if (!HiddenAttribute(di2))
                    return false;
            }
            else if (HiddenAttribute(di2))
                return false;

            // Both folder flags agree.
            return true;
        }

        /// <summary>
        /// 属性コピー
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        /// <param name="di2">DirectoryInfo</param>
        public static void CopyAttribute(DirectoryInfo di1, DirectoryInfo di2)
        {
            // Copies System from di1 to di2 on disk.
            if (SystemAttribute(di1))
                SetSystemAttribute(di2);
            else
                ClearSystemAttribute(di2);

            // Copies Hidden from di1 to di2 on disk.
            if (HiddenAttribute(di1))
                SetHiddenAttribute(di2);
            else
                ClearHiddenAttribute(di2);
        }

        /// <summary>
        /// 属性クリア
        /// </summary>
        /// <param name="di1">DirectoryInfo</param>
        public static void ClearAttribute(DirectoryInfo di1)
        {
            // Clears the two folder flags this class handles. ReadOnly on a folder stays as it is.
            ClearSystemAttribute(di1);
            ClearHiddenAttribute(di1);
        }

        #endregion

        /// <summary>
        /// フォルダパスをバックスラッシュ付きにフォーマットする
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <returns>フォルダパス</returns>
        public static string FormatFolderPath(string inFolderPath)
        {
            // Appends the separator only when it is missing, so the result always ends with
            // exactly one more separator than an unterminated input. For example, "C:\data"
            // becomes "C:\data\" and "C:\data\" is returned unchanged.
            if (inFolderPath.EndsWith(Constants.DirectorySeparator) == true)
                return inFolderPath;
            else
                return inFolderPath + Constants.DirectorySeparator;
        }

        /// <summary>
        /// フォルダパスをバックスラッシュ無しにフォーマットする
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <returns>フォルダパス</returns>
        public static string FormatFolderPath_NoSeparator(string inFolderPath)
        {
            // Removes one trailing character only, the separator. For example, "C:\data\" becomes
            // "C:\data", while "C:\data\\" keeps one separator at the end.
            if (inFolderPath.EndsWith(Constants.DirectorySeparator) == true)
                return inFolderPath.Substring(0, inFolderPath.Length - 1);
            else
                return inFolderPath;
        }

        /// <summary>
        /// フォルダを作成する
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        public static void CreateFolder(string inFolderPath)
        {
            // Returns early when the folder exists. Directory.CreateDirectory does not fail on an
            // existing folder and also creates any missing parent folders.
            if (Directory.Exists(inFolderPath) == true)
                return;

            // Creates the whole chain of missing folders in one call.
            Directory.CreateDirectory(inFolderPath);
        }

        /// <summary>
        /// フォルダパス比較
        /// </summary>
        /// <param name="inFolderPath1">フォルダパス</param>
        /// <param name="inFolderPath2">フォルダパス</param>
        /// <returns>比較結果</returns>
        public static bool CompareFolderPath(string inFolderPath1, string inFolderPath2)
        {
            // Both paths get a trailing separator first, so "C:\data" and "C:\data\" compare as
            // the same folder.
            string path1 = FormatFolderPath(inFolderPath1);
            string path2 = FormatFolderPath(inFolderPath2);

            // The third argument makes the comparison ignore case, so "C:\Data\" equals
            // "c:\data\". Only the trailing separator and letter case are evened out. Relative
            // segments and alternate path forms are not resolved.
            if (string.Compare(path1, path2, true) == 0)
                return true;
            else
                return false;
        }

        #region "ファイル情報取得"

        #region "ファイル情報を対象フォルダから取得"

        /// <summary>
        /// 対象フォルダのファイルハンドル取得
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(string inFolderPath)
        {
            // Overloads named GetSortingFiles sort by last write time, not by name. The default
            // mask and ascending order mean oldest first.
            return GetSortingFiles(inFolderPath, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo)
        {
            // The DirectoryInfo overloads forward to the string path versions through FullName.
            return GetSortingFiles(inDirectoryInfo, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(string inFolderPath, SortOrder inSortOrder)
        {
            // Default mask, caller-chosen order by last write time.
            return GetSortingFiles(inFolderPath, c_DefaultFileMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            // DirectoryInfo form with the default mask and a caller-chosen order.
            return GetSortingFiles(inDirectoryInfo, c_DefaultFileMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileMask">ファイルマスク</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(string inFolderPath, string inFileMask)
        {
            // Caller-chosen mask, oldest first by default.
            return GetSortingFiles(inFolderPath, inFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFileMask">ファイルマスク</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo, string inFileMask)
        {
            // DirectoryInfo form with a caller-chosen mask, oldest first.
            return GetSortingFiles(inDirectoryInfo, inFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(string inFolderPath, string inFileMask, SortOrder inSortOrder)
        {
            // Every GetSortingFiles overload ends here with LastWriteTime as the sort key.
            return doGetFilesWithWildCard(inFolderPath, inFileMask, FileSortTypeCode.LastWriteTime, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFileMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFiles(DirectoryInfo inDirectoryInfo, string inFileMask, SortOrder inSortOrder)
        {
            // Uses the folder's full path so the string overload can check that the folder exists
            // and list it again.
            return GetSortingFiles(inDirectoryInfo.FullName, inFileMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（ワイルドカード指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileMask">ワイルドカード</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetFileInfosWithWildCard(string inFolderPath, string inFileMask)
        {
            // No sorting: results come in the order returned by Directory.GetFiles, which the file
            // system decides.
            return doGetFilesWithWildCard(inFolderPath, inFileMask, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（ワイルドカード指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFileMask">ワイルドカード</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetFileInfosWithWildCard(DirectoryInfo inDirectoryInfo, string inFileMask)
        {
            // DirectoryInfo form of the unsorted wildcard listing.
            return doGetFilesWithWildCard(inDirectoryInfo.FullName, inFileMask, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（ワイルドカード指定）（順番指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileMask">ワイルドカード</param>
        /// <param name="inFileSortType">順番指定</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        private static FileInfo[] doGetFilesWithWildCard(string inFolderPath, string inFileMask, FileSortTypeCode inFileSortType, SortOrder inSortOrder)
        {
            // Only the exact text "*.*" counts as the default mask. It skips the wildcard
            // conversion and goes to the overload that passes an empty pattern. Any other mask,
            // including "*", is converted.
            if (inFileMask == c_DefaultFileMask)
                return GetFilesWithRefresh(inFolderPath, inFileSortType, inSortOrder);
            else
            {
                // CheckMethod.GetWildCard2Regular turns the mask into the pattern that
                // GetFilesWithRefresh matches against each file name.
                string fileRegular = CheckMethod.GetWildCard2Regular(inFileMask);
                return GetFilesWithRefresh(inFolderPath, fileRegular, inFileSortType, inSortOrder);
            }
        }

        #endregion

        #region "ファイル情報を対象フォルダから、ファイルの更新日時でソート"

        /// <summary>
        /// ソートメソッド - 昇順
        /// </summary>
        /// <param name="inX">FileInfo</param>
        /// <param name="inY">FileInfo</param>
        /// <returns>ソート順</returns>
        public static int FileCompareAscending(FileInfo inX, FileInfo inY)
        {
            // Compares UTC write times, so a shift in local time, such as a daylight saving
            // change, doesn't change the order. Earlier times sort first.
            return DateTime.Compare(inX.LastWriteTimeUtc, inY.LastWriteTimeUtc);
        }

        /// <summary>
        /// ソートメソッド - 降順
        /// </summary>
        /// <param name="inX">FileInfo</param>
        /// <param name="inY">FileInfo</param>
        /// <returns>ソート順</returns>
        public static int FileCompareDescending(FileInfo inX, FileInfo inY)
        {
            // Swapping the arguments reverses the order, so newest comes first.
            return DateTime.Compare(inY.LastWriteTimeUtc, inX.LastWriteTimeUtc);
        }

        #endregion

        #region "ファイル情報を対象フォルダから、ファイル名でソート"

        /// <summary>
        /// 対象フォルダのファイルハンドル取得
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <returns>FileInfo</returns>
        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath)
        {
            // The ByFileName overloads use the same listing path as GetSortingFiles but sort on
            // Name. The defaults are "*.*" and A to Z.
            return GetSortingFilesByFileName(inFolderPath, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo)
        {
            // DirectoryInfo form, all files, A to Z.
            return GetSortingFilesByFileName(inDirectoryInfo, c_DefaultFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath, SortOrder inSortOrder)
        {
            // All files, caller-chosen name order.
            return GetSortingFilesByFileName(inFolderPath, c_DefaultFileMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            // DirectoryInfo form, all files, caller-chosen name order.
            return GetSortingFilesByFileName(inDirectoryInfo, c_DefaultFileMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileMask">ファイルマスク</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath, string inFileMask)
        {
            // Caller-chosen mask, A to Z.
            return GetSortingFilesByFileName(inFolderPath, inFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFileMask">ファイルマスク</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo, string inFileMask)
        {
            // DirectoryInfo form with a caller-chosen mask, A to Z.
            return GetSortingFilesByFileName(inDirectoryInfo, inFileMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFilesByFileName(string inFolderPath, string inFileMask, SortOrder inSortOrder)
        {
            // All ByFileName overloads end here with FileName as the sort key.
            return doGetFilesWithWildCard(inFolderPath, inFileMask, FileSortTypeCode.FileName, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFileMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetSortingFilesByFileName(DirectoryInfo inDirectoryInfo, string inFileMask, SortOrder inSortOrder)
        {
            // Forwards the folder's full path to the string overload.
            return GetSortingFilesByFileName(inDirectoryInfo.FullName, inFileMask, inSortOrder);
        }

        /// <summary>
        /// ソートメソッド - 昇順
        /// </summary>
        /// <param name="inX">FileInfo</param>
        /// <param name="inY">FileInfo</param>
        /// <returns>ソート順</returns>
        public static int FileNameCompareAscending(FileInfo inX, FileInfo inY)
        {
            // Name comparison ignores case, so "a.txt" and "A.TXT" compare equal, and their
            // relative order after List.Sort is not fixed.
            return string.Compare(inX.Name, inY.Name, true);
        }

        /// <summary>
        /// ソートメソッド - 降順
        /// </summary>
        /// <param name="inX">FileInfo</param>
        /// <param name="inY">FileInfo</param>
        /// <returns>ソート順</returns>
        public static int FileNameCompareDescending(FileInfo inX, FileInfo inY)
        {
            // Swapped arguments give Z to A, still ignoring case.
            return string.Compare(inY.Name, inX.Name, true);
        }

        #endregion

        #region "対象ファイル名をソートせずに、ファイル名を取得"

        /// <summary>
        /// 指定したフォルダからファイル一覧を取得する
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetFilesWithRefresh(string inFolderPath)
        {
            // Lists every file in the folder without sorting, using an empty pattern.
            return GetFilesWithRefresh(inFolderPath, string.Empty, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 指定したフォルダからファイル一覧を取得する（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileSortType">順番指定</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetFilesWithRefresh(string inFolderPath, FileSortTypeCode inFileSortType, SortOrder inSortOrder)
        {
            // Empty pattern with a caller-chosen sort. doGetFilesWithWildCard uses this for the
            // "*.*" mask.
            return GetFilesWithRefresh(inFolderPath, string.Empty, inFileSortType, inSortOrder);
        }

        /// <summary>
        /// 指定したフォルダからファイル一覧を取得する
        /// </summary>
        /// <param name="inFilePath">フォルダパス</param>
        /// <param name="inFileNameRegular">対象ファイルの正規表現</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetFilesWithRefresh(string inFilePath, string inFileNameRegular)
        {
            // Caller-supplied regular expression, unsorted. Despite its name, inFilePath is used
            // as the folder to list.
            return GetFilesWithRefresh(inFilePath, inFileNameRegular, FileSortTypeCode.None, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 指定したフォルダからファイル一覧を取得する（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileNameRegular">正規表現</param>
        /// <param name="inSortOrder">取得順</param>
        /// <param name="inFileSortType">順番指定</param>
        /// <returns>ファイル情報</returns>
        public static FileInfo[] GetFilesWithRefresh(string inFolderPath, string inFileNameRegular, FileSortTypeCode inFileSortType, SortOrder inSortOrder)
        {
            // A missing folder gives an empty array instead of an exception. Directory.Exists also
            // returns false for null or malformed paths, so those end here too.
            if (!Directory.Exists(inFolderPath))
                return new FileInfo[0];

            // 処理に使用する各種変数
            List<FileInfo> _Lists = new List<FileInfo>();

            // ファイル情報の取得
            string[] _Files = Directory.GetFiles(inFolderPath);

            // Directory.GetFiles lists only the top level of the folder. Subfolders are not
            // searched.
            foreach (string pName in _Files)
            {
                FileInfo pFileInfo = new FileInfo(pName);
                // Refresh loads the file's metadata now, so the LastWriteTimeUtc values used for
                // sorting all come from the time of this listing.
                pFileInfo.Refresh();

                // Only the file name, not the full path, is matched against the pattern.
                if (CheckMethod.RegularExpression(pFileInfo.Name, inFileNameRegular, true))
                    _Lists.Add(pFileInfo);
            }

            // ファイルを指定順に並び変える
            if (inFileSortType == FileSortTypeCode.FileName)
            {
                // Sorting by name, ascending or descending. Any SortOrder other than
                // AscendingOrder counts as descending.
                if (inSortOrder == SortOrder.AscendingOrder)
                    _Lists.Sort(FileNameCompareAscending);
                else
                    _Lists.Sort(FileNameCompareDescending);
            }
            else if (inFileSortType == FileSortTypeCode.LastWriteTime)
            {
                // Sorting by write time. FileSortTypeCode.None skips both branches and keeps the
                // file system order.
                if (inSortOrder == SortOrder.AscendingOrder)
                    _Lists.Sort(FileCompareAscending);
                else
                    _Lists.Sort(FileCompareDescending);
            }

            // 戻り値に ファイル情報のArray を設定
            return _Lists.ToArray();
        }

        #endregion

        #endregion

        #region "指定フォルダ以下のフォルダハンドルの取得"

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(string inFolderPath)
        {
            // Folder overloads named GetSortingFolders sort by creation time. The default mask "*"
            // matches every subfolder.
            return GetSortingFolders(inFolderPath, c_DefaultFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo)
        {
            // DirectoryInfo form, every subfolder, oldest created first.
            return GetSortingFolders(inDirectoryInfo, c_DefaultFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(string inFolderPath, SortOrder inSortOrder)
        {
            // Every subfolder, caller-chosen order by creation time.
            return GetSortingFolders(inFolderPath, c_DefaultFolderMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            // DirectoryInfo form with a caller-chosen order.
            return GetSortingFolders(inDirectoryInfo, c_DefaultFolderMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFolderMask">マスク</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(string inFolderPath, string inFolderMask)
        {
            // Caller-chosen mask, oldest created first.
            return GetSortingFolders(inFolderPath, inFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFolderMask">マスク</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo, string inFolderMask)
        {
            // DirectoryInfo form with a caller-chosen mask.
            return GetSortingFolders(inDirectoryInfo, inFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFolderMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(string inFolderPath, string inFolderMask, SortOrder inSortOrder)
        {
            // Wraps the path in a DirectoryInfo and continues in the overload that does the work.
            return GetSortingFolders(new DirectoryInfo(inFolderPath), inFolderMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのファイルハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFolderMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFolders(DirectoryInfo inDirectoryInfo, string inFolderMask, SortOrder inSortOrder)
        {
            // A missing folder gives an empty array.
            if (!inDirectoryInfo.Exists)
                return new DirectoryInfo[0];

            // 処理に使用する各種変数
            List<DirectoryInfo> _Lists = new List<DirectoryInfo>(inDirectoryInfo.GetDirectories(inFolderMask));

            // Unlike the file listing, the folder mask goes straight to GetDirectories as a file
            // system wildcard, with no regular expression conversion. Only direct subfolders are
            // returned.
            if (inSortOrder == SortOrder.AscendingOrder)
                _Lists.Sort(FolderCompareAscending);
            else
                _Lists.Sort(FolderCompareDescending);

            // 戻り値に フォルダ情報のArray を設定
            return _Lists.ToArray();
        }

        /// <summary>
        /// ソートメソッド - 昇順
        /// </summary>
        /// <param name="inX">DirectoryInfo</param>
        /// <param name="inY">DirectoryInfo</param>
        /// <returns>ソート順</returns>
        public static int FolderCompareAscending(DirectoryInfo inX, DirectoryInfo inY)
        {
            // Compares UTC creation times, oldest first.
            return DateTime.Compare(inX.CreationTimeUtc, inY.CreationTimeUtc);
        }

        /// <summary>
        /// ソートメソッド - 降順
        /// </summary>
        /// <param name="inX">DirectoryInfo</param>
        /// <param name="inY">DirectoryInfo</param>
        /// <returns>ソート順</returns>
        public static int FolderCompareDescending(DirectoryInfo inX, DirectoryInfo inY)
        {
            // Reversed arguments give newest created first.
            return DateTime.Compare(inY.CreationTimeUtc, inX.CreationTimeUtc);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath)
        {
            // Name-sorted folder listing: every subfolder, A to Z.
            return GetSortingFoldersByFolderName(inFolderPath, c_DefaultFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo)
        {
            // DirectoryInfo form, A to Z.
            return GetSortingFoldersByFolderName(inDirectoryInfo, c_DefaultFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath, SortOrder inSortOrder)
        {
            // Every subfolder, caller-chosen name order.
            return GetSortingFoldersByFolderName(inFolderPath, c_DefaultFolderMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo, SortOrder inSortOrder)
        {
            // DirectoryInfo form, caller-chosen name order.
            return GetSortingFoldersByFolderName(inDirectoryInfo, c_DefaultFolderMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFolderMask">マスク</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath, string inFolderMask)
        {
            // Caller-chosen mask, A to Z.
            return GetSortingFoldersByFolderName(inFolderPath, inFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（マスク指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFolderMask">マスク</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo, string inFolderMask)
        {
            // DirectoryInfo form with a caller-chosen mask.
            return GetSortingFoldersByFolderName(inDirectoryInfo, inFolderMask, SortOrder.AscendingOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFolderMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(string inFolderPath, string inFolderMask, SortOrder inSortOrder)
        {
            // Wraps the path in a DirectoryInfo for the overload that does the work.
            return GetSortingFoldersByFolderName(new DirectoryInfo(inFolderPath), inFolderMask, inSortOrder);
        }

        /// <summary>
        /// 対象フォルダのフォルダハンドル取得（マスク指定）（取得順指定）
        /// </summary>
        /// <param name="inDirectoryInfo">対象フォルダ</param>
        /// <param name="inFolderMask">マスク</param>
        /// <param name="inSortOrder">取得順</param>
        /// <returns>ディレクトリ情報</returns>
        public static DirectoryInfo[] GetSortingFoldersByFolderName(DirectoryInfo inDirectoryInfo, string inFolderMask, SortOrder inSortOrder)
        {
            // Same structure as GetSortingFolders, with the name comparisons in place of the
            // creation time comparisons.
            if (!inDirectoryInfo.Exists)
                return new DirectoryInfo[0];

            // 処理に使用する各種変数
            List<DirectoryInfo> _Lists = new List<DirectoryInfo>(inDirectoryInfo.GetDirectories(inFolderMask));

            // Any SortOrder other than AscendingOrder gives Z to A.
            if (inSortOrder == SortOrder.AscendingOrder)
                _Lists.Sort(FolderNameCompareAscending);
            else
                _Lists.Sort(FolderNameCompareDescending);

            // 戻り値に フォルダ情報のArray を設定
            return _Lists.ToArray();
        }

        /// <summary>
        /// ソートメソッド - 昇順
        /// </summary>
        /// <param name="inX">DirectoryInfo</param>
        /// <param name="inY">DirectoryInfo</param>
        /// <returns>ソート順</returns>
        public static int FolderNameCompareAscending(DirectoryInfo inX, DirectoryInfo inY)
        {
            // Case-insensitive name order for folders, used by doCopyFolder when it walks a tree.
            return string.Compare(inX.Name, inY.Name, true);
        }

        /// <summary>
        /// ソートメソッド - 降順
        /// </summary>
        /// <param name="inX">DirectoryInfo</param>
        /// <param name="inY">DirectoryInfo</param>
        /// <returns>ソート順</returns>
        public static int FolderNameCompareDescending(DirectoryInfo inX, DirectoryInfo inY)
        {
            // Reversed, case-insensitive name order.
            return string.Compare(inY.Name, inX.Name, true);
        }

        #endregion

        #region "ファイルコピー 移動"

        #region "Copy File"

        /// <summary>
        /// 継続確認処理用デリゲート
        /// </summary>
        /// <param name="CurrentSize">処理済みサイズ</param>
        /// <param name="MaximumSize">最大サイズ</param>
        /// <returns>処理継続の場合はTrue、中止の場合はFalse</returns>
        public delegate bool FileContinueCheck(long CurrentSize, long MaximumSize);

        /// <summary>
        /// 継続確認処理用デリゲート2
        /// </summary>
        /// <param name="CurrentSize">処理済みサイズ</param>
        /// <param name="MaximumSize">最大サイズ</param>
        /// <param name="CopySize">今回コピーしたサイズ</param>
        /// <returns>処理継続の場合はTrue、中止の場合はFalse</returns>
        public delegate bool FileContinueCheck2(long CurrentSize, long MaximumSize, int CopySize);

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="inFromPath">コピー元</param>
        /// <param name="inToPath">コピー先</param>
        /// <param name="inCopyBlockKbytes">コピー単位(KBytes)</param>
        /// <param name="inContinueCheck">継続確認イベント 継続の場合はTrue、中止の場合はFalse</param>
        /// <param name="inOverWrite">上書きフラグ</param>
        /// <returns>コピーしたかどうか</returns>
        public static bool CopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes, FileContinueCheck inContinueCheck, bool inOverWrite)
        {
            // Copies with the two-argument progress callback. The three-argument slot is null.
            return doCopyFile(inFromPath, inToPath, inCopyBlockKbytes, inContinueCheck, null, inOverWrite);
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="inFromPath">コピー元</param>
        /// <param name="inToPath">コピー先</param>
        /// <param name="inCopyBlockKbytes">コピー単位(KBytes)</param>
        /// <param name="inContinueCheck2">継続確認イベント 継続の場合はTrue、中止の場合はFalse</param>
        /// <param name="inOverWrite">上書きフラグ</param>
        /// <returns>コピーしたかどうか</returns>
        public static bool CopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes, FileContinueCheck2 inContinueCheck2, bool inOverWrite)
        {
            // Copies with the three-argument callback, which also receives the size of the block
            // just read.
            return doCopyFile(inFromPath, inToPath, inCopyBlockKbytes, null, inContinueCheck2, inOverWrite);
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="inFromPath">コピー元</param>
        /// <param name="inToPath">コピー先</param>
        /// <param name="inCopyBlockKbytes">コピー単位(KBytes)</param>
        /// <param name="inContinueCheck">継続確認イベント</param>
        /// <param name="inContinueCheck2">継続確認イベント</param>
        /// <param name="inOverWrite">上書きフラグ</param>
        /// <returns>コピーしたかどうか</returns>
        private static bool doCopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes,
          FileContinueCheck inContinueCheck, FileContinueCheck2 inContinueCheck2, bool inOverWrite)
        {
            // The source must exist before anything is touched. Otherwise UserException is thrown
            // and the destination is left alone.
            FileInfo _FromFI = new FileInfo(inFromPath);
            // The message includes the path that was not found.
            if (!_FromFI.Exists) throw new UserException("File Not Found(FromPath) : " + inFromPath);

            FileInfo _ToFI = new FileInfo(inToPath);
            // An existing destination is deleted up front when overwriting is allowed, and causes
            // a UserException otherwise. The new file is always created from empty.
            if (_ToFI.Exists)
                if (inOverWrite)
                    _ToFI.Delete();
                else
                    throw new UserException("File Found(ToPath) : " + inToPath);

            // The flag starts as true and is cleared only after the whole loop finishes. Every
            // early exit, whether a callback abort or an exception, leaves it true, so the finally
            // block deletes the partial destination.
            bool _ErrorFlg = true;
            try
            {
                // The block size is given in KB. For example, the default of 5 gives 5120 bytes
                // per read.
                int _CopyBlockBytes = inCopyBlockKbytes * 1024;

                // Both streams are opened with FileShare.None. The using blocks sit inside the
                // try, so both are closed before the finally runs, and the delete there doesn't
                // run against an open writer.
                using (BinaryReader _BReader = new BinaryReader(inFromPath, FileShare.None))
                using (BinaryWriter _BWriter = new BinaryWriter(inToPath, FileShare.None, FileMode.Create))
                {
                    // The full length is read once and passed to the callbacks as the maximum, so
                    // a caller can compute progress as Position divided by that length.
                    long _MaximumSize = _BReader.FileLength;

                    // The loop continues while the reader reports a block and stops at the end of
                    // the file. An empty source never enters the loop and produces an empty
                    // destination.
                    while (_BReader.Read(_CopyBlockBytes))
                    {
                        // The callback runs after a block is read but before it is written.
                        // Returning false aborts, and the finally block deletes the partial file.
                        // Because of this, an abort returns false instead of throwing.
                        if (inContinueCheck != null && !inContinueCheck(_BReader.Position, _MaximumSize))
                            return false;

                        // The second callback also receives the byte count of the current block.
                        // The public overloads pass only one of the two callbacks.
                        if (inContinueCheck2 != null && !inContinueCheck2(_BReader.Position, _MaximumSize, _BReader.Binary.Length))
                            return false;

                        // Writes exactly the bytes of the block just read, so the last, shorter
                        // block is not padded.
                        _BWriter.Write(_BReader.Binary);
                    }
                }
                // Reached only after the loop ends normally and both streams are closed, which
                // marks the copy as complete.
                _ErrorFlg = false;
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged. The finally block still runs first and removes
                // the partial destination.
                throw; //エラー処理不要
            }
            finally
            {
                // Removes the destination on any early exit. doFileDelete does nothing if the file
                // was never created.
                if (_ErrorFlg)
                    doFileDelete(inToPath);
            }

            // True means every block was copied without an abort.
            return true;
        }

        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="inFilePath">ファイルパス</param>
        private static void doFileDelete(string inFilePath)
        {
            // Deletes only when the file exists, so it can be called for a destination that was
            // never created.
            FileInfo _FileInfo = new FileInfo(inFilePath);
            if (_FileInfo.Exists)
                _FileInfo.Delete();
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="inFromPath">コピー元</param>
        /// <param name="inToPath">コピー先</param>
        /// <returns>コピーしたかどうか</returns>
        public static bool CopyFile(string inFromPath, string inToPath)
        {
            // 5 KB blocks, no callback, and an existing destination throws UserException.
            return doCopyFile(inFromPath, inToPath, 5, null, null, false);
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="inFromPath">コピー元</param>
        /// <param name="inToPath">コピー先</param>
        /// <param name="InOverWrite">上書きフラグ</param>
        /// <returns>コピーしたかどうか</returns>
        public static bool CopyFile(string inFromPath, string inToPath, bool InOverWrite)
        {
            // 5 KB blocks, no callback, caller-chosen overwrite.
            return doCopyFile(inFromPath, inToPath, 5, null, null, InOverWrite);
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="inFromPath">コピー元</param>
        /// <param name="inToPath">コピー先</param>
        /// <param name="inCopyBlockKbytes">コピー単位(KBytes)</param>
        /// <param name="InOverWrite">上書きフラグ</param>
        /// <returns>コピーしたかどうか</returns>
        public static bool CopyFile(string inFromPath, string inToPath, int inCopyBlockKbytes, bool InOverWrite)
        {
            // Caller-chosen block size and overwrite, no callback.
            return doCopyFile(inFromPath, inToPath, inCopyBlockKbytes, null, null, InOverWrite);
        }

        #endregion

        #region "Move File"

        /// <summary>
        /// ファイル移動
        /// </summary>
        /// <param name="inFromPath">移動元</param>
        /// <param name="inToPath">移動先</param>
        /// <param name="inBlockSizeKbytes">分割コピー単位(KBytes)</param>
        /// <param name="inContinueCheck">継続確認イベント 継続の場合はTrue、中止の場合はFalse</param>
        /// <param name="inOverWrite">上書きフラグ</param>
        /// <returns>移動したかどうか</returns>
        public static bool MoveFile(string inFromPath, string inToPath, int inBlockSizeKbytes, FileContinueCheck inContinueCheck, bool inOverWrite)
        {
            // This move is a copy followed by a delete. A callback abort makes CopyFile return
            // false, and the source stays where it was.
            if (CopyFile(inFromPath, inToPath, inBlockSizeKbytes, inContinueCheck, inOverWrite))
            {
                try
                {
                    // Deletes the source only after a complete copy.
                    doFileDelete(inFromPath);
                }
                catch
                {
                    // If the source can't be deleted, the new copy is removed and the original
                    // exception rethrown, so the file exists only at the source.
                    doFileDelete(inToPath);
                    throw;
                }
                return true;
            }
            // False means the copy was aborted by the callback. Other failures surface as
            // exceptions.
            return false;
        }

        /// <summary>
        /// ファイル移動
        /// </summary>
        /// <param name="inFromPath">移動元</param>
        /// <param name="inToPath">移動先</param>
        /// <returns>移動したかどうか</returns>
        public static bool MoveFile(string inFromPath, string inToPath)
        {
            // 5 KB blocks, no callback, and an existing destination throws UserException.
            return MoveFile(inFromPath, inToPath, 5, null, false);
        }

        /// <summary>
        /// ファイル移動
        /// </summary>
        /// <param name="inFromPath">移動元</param>
        /// <param name="inToPath">移動先</param>
        /// <param name="inOverWrite">上書きフラグ</param>
        /// <returns>移動したかどうか</returns>
        public static bool MoveFile(string inFromPath, string inToPath, bool inOverWrite)
        {
            // 5 KB blocks, no callback, caller-chosen overwrite.
            return MoveFile(inFromPath, inToPath, 5, null, inOverWrite);
        }

        /// <summary>
        /// ファイル移動 - 同一ドライブ
        /// </summary>
        /// <param name="inFromPath">移動元パス</param>
        /// <param name="inToPath">移動先パス</param>
        /// <param name="inOverWrite">上書きフラグ</param>
        public static void MoveFile_SameDrive_ErrorException(string inFromPath, string inToPath, bool inOverWrite)
        {
            // Moves with a single FileInfo.MoveTo instead of copying blocks. A missing source
            // throws UserException.
            FileInfo _FromFi = new FileInfo(inFromPath);
            if (!_FromFi.Exists)
                throw new UserException("File Not Found(FromPath) : " + inFromPath); //エラー処理は実装側で

            FileInfo _NewFi = new FileInfo(inToPath);
            // An existing destination is deleted when overwrite is set, otherwise UserException is
            // thrown. MoveTo itself fails if the destination still exists.
            if (_NewFi.Exists)
                if (inOverWrite)
                    _NewFi.Delete();
                else
                    throw new UserException("File Found(ToPath) : " + inToPath);

            // Exceptions from MoveTo are not caught and reach the caller.
            _FromFi.MoveTo(inToPath);
        }

        /// <summary>
        /// ファイル移動 - 同一ドライブ
        /// </summary>
        /// <param name="inFromPath">移動元パス</param>
        /// <param name="inToPath">移動先パス</param>
        public static void MoveFile_SameDrive_ErrorException(string inFromPath, string inToPath)
        {
            // Never overwrites: an existing destination throws UserException.
            MoveFile_SameDrive_ErrorException(inFromPath, inToPath, false);
        }

        /// <summary>
        /// ファイル移動 - 同一ドライブ
        /// </summary>
        /// <param name="inFromPath">移動元パス</param>
        /// <param name="inToPath">移動先パス</param>
        /// <param name="inOverWrite">上書きフラグ</param>
        public static bool MoveFile_SameDrive(string inFromPath, string inToPath, bool inOverWrite)
        {
            // Returns false instead of throwing for a missing source, for an existing destination
            // without overwrite, and for any IOException.
            try
            {
                FileInfo _FromFi = new FileInfo(inFromPath);
                if (!_FromFi.Exists)
                    return false;

                FileInfo _NewFi = new FileInfo(inToPath);
                // With overwrite, the old destination is deleted before MoveTo, which fails when
                // its target exists.
                if (_NewFi.Exists)
                    if (inOverWrite)
                        _NewFi.Delete();
                    else
                        return false;

                _FromFi.MoveTo(inToPath);
            }
            catch (IOException)
            {
                // IOException, such as a file in use, maps to false so the caller can try again
                // later.
                return false; //After Delete pause, ok!
            }
            catch
            {
                // Other exceptions, for example UnauthorizedAccessException, are rethrown
                // unchanged.
                throw;
            }
            // True after a successful rename.
            return true;
        }

        /// <summary>
        /// ファイル移動 - 同一ドライブ
        /// </summary>
        /// <param name="inFromPath">移動元パス</param>
        /// <param name="inToPath">移動先パス</param>
        public static bool MoveFile_SameDrive(string inFromPath, string inToPath)
        {
            // Never overwrites. An existing destination returns false.
            return MoveFile_SameDrive(inFromPath, inToPath, false);
        }

        /// <summary>
        /// ファイル移動 - 同一ドライブ
        /// </summary>
        /// <param name="inFromPath">移動元パス</param>
        /// <param name="inToPath">移動先パス</param>
        public static void MoveFile_SameDrive_Exists2Append_ErrorException(string inFromPath, string inToPath)
        {
            // Moves the source, or appends it to the destination when a file is already there. A
            // missing source throws UserException.
            FileInfo _FromFi = new FileInfo(inFromPath);
            if (!_FromFi.Exists)
                throw new UserException("File Not Found(FromPath) : " + inFromPath); //エラー処理は実装側で

            // When the destination exists, the source bytes are added to its end instead of
            // replacing it.
            if (new FileInfo(inToPath).Exists)
            {
                // Both files are opened with FileShare.Read, and the writer uses FileMode.Append.
                // The data is copied in blocks of 256 × 1024 = 262,144 bytes until the reader
                // reports no more.
                using (BinaryReader _BReader = new BinaryReader(inFromPath, FileShare.Read))
                using (BinaryWriter _BWriter = new BinaryWriter(inToPath, FileShare.Read, FileMode.Append))
                {
                    while (_BReader.Read(256 * 1024)) _BWriter.Write(_BReader.Binary);
                }
                // The source is deleted only after both using blocks have closed their streams, so
                // the delete doesn't run against an open reader handle.
                _FromFi.Delete();
            }
            else
                _FromFi.MoveTo(inToPath);
        }

        /// <summary>
        /// フォルダ移動
        /// </summary>
        /// <param name="inFromFolderInfo">移動元</param>
        /// <param name="inToFolderInfo">移動先</param>
        /// <returns>移動したかどうか</returns>
        /// <remarks>inToFolderName is not Exist = Move All</remarks>
        public static bool MoveFolder(DirectoryInfo inFromFolderInfo, DirectoryInfo inToFolderInfo)
        {
            // Refresh discards any cached state, so Exists shows whether the folder is on disk
            // now.
            inToFolderInfo.Refresh();
            // An existing destination folder is deleted whole, and the method then skips the
            // rename branch and goes through copy and delete.
            if (inToFolderInfo.Exists)
                DeleteFolder(inToFolderInfo);
            else if (string.Compare(inFromFolderInfo.Root.Name, inToFolderInfo.Root.Name, true) == 0)
            {
                // A rename is used only when the destination does not exist and both paths share a
                // root, compared case-insensitively, for example "C:\" and "c:\". MoveTo needs the
                // target to be absent, which this branch ensures.
                inFromFolderInfo.MoveTo(inToFolderInfo.FullName);
                return true;
            }

            // Reached for a different root, or after an existing destination was deleted. The tree
            // is copied first, and any exception stops the method before the source is touched.
            doCopyFolder(inFromFolderInfo, inToFolderInfo);
            // The source tree is deleted only after the whole copy succeeded.
            DeleteFolder(inFromFolderInfo);
            return true;
        }

        /// <summary>
        /// Copies files first, then recurses into subfolders. Both are taken in name order from the
        /// listing helpers, at every level of the tree.
        /// </summary>
        private static void doCopyFolder(DirectoryInfo inFromFolderInfo, DirectoryInfo inToFolderInfo)
        {
            // Create does nothing if the folder already exists, and also creates missing parent
            // folders.
            inToFolderInfo.Create();

            // All files of the current level ("*.*" mask), copied under the same name. CopyTo
            // without overwrite throws if a file with that name is already in the destination.
            foreach (var fileInfo in GetSortingFilesByFileName(inFromFolderInfo))
            {
                var destinationFilename = Path.Combine(inToFolderInfo.FullName, fileInfo.Name);
                fileInfo.CopyTo(destinationFilename);
            }

            // Each subfolder gets a destination of the same name, and the call recurses until a
            // level with no subfolders is reached.
            foreach (var sourceFolderInfo in GetSortingFoldersByFolderName(inFromFolderInfo))
            {
                var destinationFolderInfo = new DirectoryInfo(Path.Combine(inToFolderInfo.FullName, sourceFolderInfo.Name));
                doCopyFolder(sourceFolderInfo, destinationFolderInfo);
            }
        }

        #endregion

        #endregion

        #region "フォルダ・ファイル削除"

        /// <summary>
        /// フォルダ削除
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        public static void DeleteFolder(string inFolderPath)
        {
            // Wraps the path and deletes the tree. A missing folder is ignored.
            DirectoryInfo _DirInfo = new DirectoryInfo(inFolderPath);
            DeleteFolder(_DirInfo);
        }

        /// <summary>
        /// フォルダ削除
        /// </summary>
        /// <param name="inDirectoryInfo">対象DirectoryInfo</param>
        public static void DeleteFolder(DirectoryInfo inDirectoryInfo)
        {
            // A folder that is already gone is not an error.
            if (!inDirectoryInfo.Exists)
                return;

            // The first attempt deletes the whole tree. An IOException leads to a single retry
            // after a pause, and a second IOException propagates.
            try
            {
                doDeleteFolder(inDirectoryInfo);
            }
            catch (IOException)
            {
                //削除完了前に 継続のメッセージを出すとエラー発生に備えておく
                System.Threading.Thread.Sleep(500);

                //もう一回挑戦
                if (Directory.Exists(inDirectoryInfo.FullName))
                    doDeleteFolder(new DirectoryInfo(inDirectoryInfo.FullName));
            }
        }

        /// <summary>
        /// フォルダ削除
        /// </summary>
        /// <param name="inDirectoryInfo">対象DirectoryInfo</param>
        private static void doDeleteFolder(DirectoryInfo inDirectoryInfo)
        {
            // Subfolders are removed first, recursively, so each level is empty before its own
            // Delete.
            foreach (DirectoryInfo _FolderInfo in inDirectoryInfo.GetDirectories())
                doDeleteFolder(_FolderInfo);

            // Only files of this level remain after the recursion.
            foreach (FileInfo _FileInfo in inDirectoryInfo.GetFiles())
            {
                // FileInfo.Delete refuses a read-only file, so the flag is cleared first. Hidden
                // and System files are deleted without changes.
                ClearReadOnlyAttribute(_FileInfo);
                _FileInfo.Delete();
            }

            // This non-recursive Delete needs an empty folder, which the two loops above ensure.
            inDirectoryInfo.Delete();

            //Refresh 待ち
            while (true)
            {
                // Polls with Refresh until the file system no longer reports the folder, so that
                // when the call returns, code recreating the same path doesn't find the old folder
                // still there. The loop has no time limit.
                inDirectoryInfo.Refresh();
                if (!inDirectoryInfo.Exists)
                    break;

                // Waits 10 ms between checks.
                System.Threading.Thread.Sleep(10);
            }
        }
        #endregion

        /// <summary>
        /// フォルダ権限〔<see cref="Everyone"/>、<see cref="FileSystemRights.FullControl"/>、<see cref="InheritanceFlags.ContainerInherit"/>、<see cref="InheritanceFlags.ObjectInherit"/>〕を設定する
        /// </summary>
        /// <param name="inFolderPath">for SetAccessControl.AddAccessRule</param>
        /// <returns>設定されたかどうか</returns>
        public static bool SetEveryoneFullControl2Folder(string inFolderPath)
        {
            //とりあえず、フォルダ作成
            DirectoryInfo _DirInfo = new DirectoryInfo(ConvertMethod.UTF8_Yen2Backslash(inFolderPath));
            // The folder is created if missing, and Refresh updates the cached state before the
            // ACL is read.
            if (!_DirInfo.Exists)
            {
                _DirInfo.Create();
                _DirInfo.Refresh();
            }
            // Mono cannot write Windows ACLs (PlatformNotSupportedException): on Unix the folder is only created.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return true;

            //コピー先の権限
            DirectorySecurity _ToSecurity = _DirInfo.GetAccessControl();

            //FileSystemRights[がFullControl、"INHERITED_FROM_PARENT" == 0、InheritanceFlags[Container,Object]、0 == 許可だけ設定済みならやる必要なし
            AuthorizationRuleCollection _CheckRules = _ToSecurity.GetAccessRules(true, true, typeof(NTAccount));
            // Includes both explicit and inherited rules. When an Everyone rule exists that allows
            // FullControl and inherits to files and subfolders without propagation limits, nothing
            // is written and false means "already granted".
            foreach (FileSystemAccessRule _FSAR in _CheckRules) if (_FSAR.IdentityReference.Value.ToLower() == "everyone" && _FSAR.AccessControlType == AccessControlType.Allow && _FSAR.FileSystemRights == FileSystemRights.FullControl && _FSAR.PropagationFlags == PropagationFlags.None && _FSAR.InheritanceFlags == (InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit))
                    return false;

            //PropagationFlags.None：既存と新規は含まれない, PropagationFlags.NoPropagateInherit：継承フォルダ以下のファイルは含まれない
            FileSystemAccessRule _NewPermission = new FileSystemAccessRule(new NTAccount("Everyone"), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
            // The new rule matches the one tested above, so a second call on the same folder
            // returns false.
            _ToSecurity.AddAccessRule(_NewPermission);

            // Writes the changed security descriptor back to the folder. Until this call,
            // AddAccessRule only changes the object in memory.
            _DirInfo.SetAccessControl(_ToSecurity);

            // True means the folder was created on Unix, or a new rule was written on Windows.
            return true;
        }

        /// <summary>
        /// 2つのファイルの内容の比較を行います
        /// </summary>
        /// <param name="inFilePath1">比較するファイル名１</param>
        /// <param name="inFilePath2">比較するファイル名２</param>
        /// <returns>内容が等しければ<c>true</c>、異なれば<c>false</c></returns>
        public static bool CompareFile(string inFilePath1, string inFilePath2)
        {
            // Wraps both paths and compares contents byte by byte.
            return CompareFile(new FileInfo(inFilePath1), new FileInfo(inFilePath2));
        }

        /// <summary>
        /// 2つのファイルの内容の比較を行います
        /// </summary>
        /// <param name="inFileInfo1">比較するFileInfo１</param>
        /// <param name="inFileInfo2">比較するFileInfo２</param>
        /// <returns>内容が等しければ<c>true</c>、異なれば<c>false</c></returns>
        public static bool CompareFile(FileInfo inFileInfo1, FileInfo inFileInfo2)
        {
            // A missing file on either side counts as not equal. This is not an error.
            if (!inFileInfo1.Exists)
                return false;

            if (!inFileInfo2.Exists)
                return false;

            // Different lengths decide the result at once, without reading any content.
            if (inFileInfo1.Length != inFileInfo2.Length)
                return false;

            // Both files are read with FileShare.ReadWrite, so other processes may keep them open
            // for reading or writing during the comparison.
            using (BinaryReader _BinaryReader1 = new BinaryReader(inFileInfo1.FullName, FileShare.ReadWrite))
            using (BinaryReader _BinaryReader2 = new BinaryReader(inFileInfo2.FullName, FileShare.ReadWrite))
            {
                // Reads both files in parallel, 4096 bytes at a time, until the first file is
                // exhausted.
                while (_BinaryReader1.Read(4096))
                {
                    // The lengths match, so this handles the case where the second reader delivers
                    // no block while the first one still does.
                    if (!_BinaryReader2.Read(4096))
                        return false;

                    // The first block pair that differs ends the comparison with false.
                    if (!CheckMethod.CompareBytes(_BinaryReader1.Binary, _BinaryReader2.Binary))
                        return false;
                }
            }

            // Reached when every block matched, including two empty files.
            return true;
        }

        #region "パスチェック"

        #region "対象ファイル"

        /// <summary>
        /// 対象ファイルハンドル存在チェック
        /// 親フォルダも存在確認する
        /// </summary>
        /// <param name="inFilePath">対象ファイル</param>
        /// <param name="outFileInfo">対象ファイルハンドル</param>
        /// <returns>チェック結果</returns>
        public static CheckPathResultCode CheckFilePath(string inFilePath, out FileInfo outFileInfo)
        {
            // Checks the path with the parent-folder test turned on.
            return CheckFilePath(inFilePath, true, out outFileInfo);
        }

        /// <summary>
        /// 対象ファイルハンドル存在チェック
        /// </summary>
        /// <param name="inFilePath">対象ファイル(<c>==null</c>、<c>空白=</c>は不可)</param>
        /// <param name="inCheckParentExists">親フォルダも存在確認する場合は<c>true</c></param>
        /// <param name="outFileInfo">対象ファイルハンドル</param>
        /// <returns>チェック結果</returns>
        public static CheckPathResultCode CheckFilePath(string inFilePath, bool inCheckParentExists, out FileInfo outFileInfo)
        {
            //バックスラッシュへ置換する
            string _CheckPath = ConvertMethod.UTF8_Yen2Backslash(inFilePath);

            // Backslash conversion happens first. Any exception from the FileInfo constructor, for
            // example for an empty path, gives InvalidPathChar with a null outFileInfo.
            try
            {
                outFileInfo = new FileInfo(_CheckPath);
            }
            catch (Exception)
            {
                outFileInfo = null;
                // Only this branch leaves outFileInfo null. Every other result returns a FileInfo.
                return CheckPathResultCode.InvalidPathChar; //パスがない場合
            }

            //ファイルが存在する
            if (outFileInfo.Exists)
                return CheckPathResultCode.OK;

            //ディレクトリが存在する
            DirectoryInfo _Dir = new DirectoryInfo(_CheckPath);
            // The path names an existing directory, which is the wrong kind of object for a file
            // check.
            if (_Dir.Exists)
                return CheckPathResultCode.InvalidObject;

            //親フォルダがない
            if (outFileInfo.Directory == null)
            {//ドライブ以下のファイルパス
                // Directory is null when the path has no parent folder. Then only the drive root
                // is tested.
                if (!_Dir.Root.Exists)
                    return CheckPathResultCode.RootNotFound; //ルートフォルダがない場合
            }
            else
            {//親フォルダが存在しない
                // The parent folder is tested only on request. With inCheckParentExists false, a
                // path under a missing folder still returns OK.
                if (inCheckParentExists) 
                    if (!outFileInfo.Directory.Exists)
                        return CheckPathResultCode.ParentNotFound; //フォルダがない場合
            }

            // OK covers both an existing file and a missing file whose location passed the checks,
            // so callers must read outFileInfo.Exists to tell them apart.
            return CheckPathResultCode.OK;
        }

        /// <summary>
        /// 対象ファイルパス存在チェック
        /// 親フォルダも存在確認する
        /// </summary>
        /// <param name="inFilePath">対象ファイルパス</param>
        /// <returns>チェック結果</returns>
        public static CheckPathResultCode CheckFilePath(string inFilePath)
        {
            FileInfo _CheckFile;
            // Runs the full check and discards the FileInfo.
            return CheckFilePath(inFilePath, out _CheckFile);
        }

        /// <summary>
        /// 対象ファイルハンドル存在チェック
        /// </summary>
        /// <param name="inFolderPath">対象ファイルパス</param>
        /// <param name="inFileName">対象ファイル名</param>
        /// <param name="outFileInfo">対象ファイルハンドル</param>
        /// <returns>チェック結果</returns>
        public static CheckPathResultCode CheckFilePath(string inFolderPath, string inFileName,
            out FileInfo outFileInfo)
        {
            // outFileInfo stays null when the folder check fails.
            outFileInfo = null;

            // Folder checks come first. CheckFolderPath also returns OK for a missing folder whose
            // parent exists, and in that case the file check below then reports ParentNotFound.
            CheckPathResultCode pResult = CheckFolderPath(inFolderPath);
            if (pResult != CheckPathResultCode.OK)
                return pResult;

            string pFilePath;

            try
            {
                // An exception from Path.Combine maps to InvalidPathChar. A rooted inFileName
                // replaces the folder entirely, so the combined path can lie outside the folder
                // just checked.
                pFilePath = Path.Combine(inFolderPath, inFileName);
            }
            catch (Exception)
            {
                outFileInfo = null;
                return CheckPathResultCode.InvalidPathChar; //パスがない場合
            }

            // The combined path gets the full file check with the parent test turned on.
            return CheckFilePath(pFilePath, out outFileInfo);
        }

        /// <summary>
        /// 対象ファイルパス存在チェック
        /// </summary>
        /// <param name="inFolderPath">対象ファイルパス</param>
        /// <param name="inFileName">対象ファイル名</param>
        /// <returns>チェック結果</returns>
        public static CheckPathResultCode CheckFilePath(string inFolderPath, string inFileName)
        {
            FileInfo _CheckFile;
            // Folder and name form, discarding the FileInfo.
            return CheckFilePath(inFolderPath, inFileName, out _CheckFile);
        }

        /// <summary>
        /// 対象ファイルハンドル取得
        /// </summary>
        /// <param name="inFilePath">対象ファイル</param>
        /// <returns>対象ファイルハンドル</returns>
        public static FileInfo GetFileInfo(string inFilePath)
        {
            FileInfo _CheckFile;
            // Uses the parent-checking overload, so a file whose folder is missing is rejected.
            var _CheckResult = CheckFilePath(inFilePath, out _CheckFile);

            // Any result other than OK is thrown with the result code. An OK result may still
            // refer to a file that does not exist yet.
            if (_CheckResult != CheckPathResultCode.OK)
                throw new InvalidFilePathException(inFilePath, _CheckResult);

            return _CheckFile;
        }

        #endregion

        #region "対象フォルダ"

        /// <summary>
        /// 対象フォルダ存在チェック
        /// </summary>
        /// <param name="inFolderPath">対象フォルダ(<c>==null</c>、<c>空白=</c>は不可)</param>
        /// <param name="outFolderInfo">対象フォルダハンドル</param>
        /// <returns>チェック結果</returns>
        public static CheckPathResultCode CheckFolderPath(string inFolderPath, out DirectoryInfo outFolderInfo)
        {
            // Backslash conversion is applied before the path is parsed, the same as in
            // CheckFilePath.
            string _CheckPath = ConvertMethod.UTF8_Yen2Backslash(inFolderPath);

            try
            {
                // A path the DirectoryInfo constructor rejects gives InvalidPathChar and a null
                // out value.
                outFolderInfo = new DirectoryInfo(_CheckPath);
            }
            catch (Exception)
            {
                outFolderInfo = null;
                return CheckPathResultCode.InvalidPathChar; //パスがない場合
            }

            //フォルダが存在する
            if (outFolderInfo.Exists)
                return CheckPathResultCode.OK;

            //ファイルが存在する
            if (new FileInfo(_CheckPath).Exists)
                return CheckPathResultCode.InvalidObject;

            // Parent is null for a root such as a drive, so only the root's existence is tested.
            if (outFolderInfo.Parent == null)
            {//ドライブ以下のファイルパス
                // The root of the path is missing, for example a drive letter with no volume.
                if (!outFolderInfo.Root.Exists)
                    return CheckPathResultCode.RootNotFound; //ルートフォルダがない場合
            }
            else if (!outFolderInfo.Parent.Exists)
                return CheckPathResultCode.ParentNotFound; //親フォルダがない場合

            // OK also covers a missing folder whose parent exists, which means the folder can be
            // created directly.
            return CheckPathResultCode.OK;
        }

        /// <summary>
        /// 対象フォルダパス存在チェック
        /// </summary>
        /// <param name="inFolderPath">対象フォルダパス</param>
        /// <returns>チェック結果</returns>
        public static CheckPathResultCode CheckFolderPath(string inFolderPath)
        {
            DirectoryInfo _CheckDir;
            // Runs the folder check and discards the DirectoryInfo.
            return CheckFolderPath(inFolderPath, out _CheckDir);
        }

        /// <summary>
        /// 対象フォルダハンドル取得
        /// </summary>
        /// <param name="inFolderPath">対象フォルダパス</param>
        /// <returns>対象フォルダハンドル</returns>
        public static DirectoryInfo GetFolderInfo(string inFolderPath)
        {
            DirectoryInfo _CheckDir;
            // Any result other than OK throws InvalidFolderPathException with the code. An OK
            // result can still refer to a folder that does not exist yet.
            var _CheckResult = CheckFolderPath(inFolderPath, out _CheckDir);

            if (_CheckResult != CheckPathResultCode.OK)
                throw new InvalidFolderPathException(inFolderPath, _CheckResult);

            return _CheckDir;
        }

        #endregion

        /// <summary>
        /// 相対パスかどうか
        /// </summary>
        /// <param name="inPath">パス</param>
        /// <returns><c>true</c> : 相対パス</returns>
        public static bool IsRelativePath(string inPath)
        {
            // Inputs shorter than two characters, including empty strings, count as relative. A
            // null path throws at .Length.
            if (inPath.Length < 2) return true;

            //if C:などルート
            if (inPath[1] == ':') return false;

            //if \\などマシン
            if (inPath.StartsWith(@"\\")) return false;

            // Only a drive letter followed by a colon at index 1, or a leading double backslash,
            // is treated as absolute. For example, "C:\x" and "\\host\share" are absolute, while
            // "data\x" is relative.
            return true;
        }

        #endregion

        /// <summary>
        /// ファイル並べ換え区分
        /// </summary>
        public enum SortOrder : int
        {
            /// <summary>
            /// 並べ換え順=昇順
            /// </summary>
            AscendingOrder = 10,

            /// <summary>
            /// 並べ換え順=降順
            /// </summary>
            DescendingOrder = 20
        }

        /// <summary>
        /// ファイル並べ換え区分
        /// </summary>
        public enum FileSortTypeCode : int
        {
            /// <summary>
            /// 順序をしない
            /// </summary>
            None = 900,

            /// <summary>
            /// 並べ換え区分=ファイル名
            /// </summary>
            FileName = 100,

            /// <summary>
            /// 並べ換え区分=更新日時
            /// </summary>
            LastWriteTime = 200
        }

    }
}
