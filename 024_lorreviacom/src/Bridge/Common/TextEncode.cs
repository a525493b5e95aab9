/*
 * Lazily creates and caches three Encoding instances by code page, for peripheral-device text, so
 * each is looked up only once per process.
 */
using System.Text;

// 文字編集関連

namespace lorrevia.com.Bridge.Common
{
	public class TextEncode
	{
		// 周辺機器使用用Encoding
		private static Encoding		s_Shift_JIS = null;
		private static Encoding		s_JIS = null;
		private static Encoding		s_EBCDIC = null;

        /// <summary>
        /// The null check and assignment are not synchronized, so concurrent first calls may each
        /// call GetEncoding. After that, all callers share the cached instance.
        /// </summary>
        public static Encoding Shift_JIS	
		{
			get
			{
				if (s_Shift_JIS==null)
					s_Shift_JIS = Encoding.GetEncoding("shift-jis");	//シフトジス
				return s_Shift_JIS;
			}
		}
        public static Encoding JIS
		{
			get
			{
				if (s_JIS==null)
					s_JIS = Encoding.GetEncoding(50222);	//CP=50222 ＪＩＳ HBSENDPD用
				return s_JIS;
			}
		}
        public static Encoding EBCDIC
		{
			get
			{
				if (s_EBCDIC==null)
					s_EBCDIC = Encoding.GetEncoding(20290);	//CP=20290 EBCDIC（Japanese Katakana Extended-SHIFT-OUT/IN）
				return s_EBCDIC;
			}
		}

	}
}
