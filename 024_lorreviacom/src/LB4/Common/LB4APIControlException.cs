using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Rest;

namespace lorrevia.com.LB4.Common
{
	/// <summary>LB4APIに関する例外クラス</summary>
	public class LB4APIControlException : UserException
	{
		/// <summary>コンストラクタ</summary>
		/// <param name="inMessage">メッセージ</param>
		public LB4APIControlException(string inMessage) : base(inMessage) { }

		/// <summary>コンストラクタ</summary>
		/// <param name="inMessage">メッセージ</param>
		/// <param name="inException">メッセージの発生している例外オブジェクト</param>
		public LB4APIControlException(string inMessage, Exception inException) : base(inMessage, inException) { }		
	} 
}
