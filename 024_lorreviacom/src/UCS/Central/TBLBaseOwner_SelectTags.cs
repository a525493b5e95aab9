/*
 * Adds a list of linking tags to TBLBaseOwner, stored as one encoded DB string with a lazily
 * built, sorted array as its cache. Writing the DB string clears the cache, and the next read of
 * SelectTags decodes the string again with BSTRX. Writing SelectTags sorts the array and
 * re-encodes it, and matching and merging depend on that order.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// 紐づけタグ情報を保有しているオーナーのtblベースクラス
	/// </summary>
	public abstract class TBLBaseOwner_SelectTags : TBLBaseOwner
	{


		// 紐づけタグ情報の管理
		#region "紐づけタグ情報の管理"

		/// <summary>
		/// SelectTagsのDB格納文字列（基本はNULLで、使用時のみ格納されます）
		/// </summary>
		private string m_SelectTag_DBString = null;
		/// <summary>
		/// SelectTagsのDB格納文字列（基本はNULLで、使用時のみ格納されます）
		/// </summary>
		protected string SelectTag_DBString
		{
			get
			{

				// Emptyの場合はNULLを返す
				if ( string.IsNullOrEmpty( m_SelectTag_DBString ) ) return null;
				// An empty stored string is treated as null, so SelectTags, UseSelectTags and
				// SelectTag_EncodeString all see no tags.
				return m_SelectTag_DBString;

			}
			set
			{

				// 格納
				if ( string.IsNullOrEmpty( value ) ) m_SelectTag_DBString = null;
				else m_SelectTag_DBString = value;

				// キャッシュをクリア
				m_SelectTags = null;

			}
		}

		/// <summary>
		/// 配列形式のSelectTags
		/// </summary>
		private string[] m_SelectTags = null;
		/// <summary>
		/// 配列形式のSelectTags
		/// </summary>
		public virtual string[] SelectTags
		{
			get
			{

				// まだであれば
				if ( m_SelectTags == null )
				{

					// Emptyであればサイズゼロの配列を返す
					if ( string.IsNullOrEmpty( SelectTag_DBString ) ) m_SelectTags = new string[0];
					else m_SelectTags = new BSTRX( SelectTag_DBString , BSTRX.StringStyle.Plain ).Items;

				}

				// キャッシュを返す
				return m_SelectTags;

			}
			set
			{

				// サイズゼロならクリア
				if ( value.Length == 0 )
				{

					// クリアして入れ
					m_SelectTags = new string[0];
					// Assigning null here also resets the cache to null, and the next read builds
					// an empty array again.
					SelectTag_DBString = null;

				}
				else
				{

					// 格納
					Array.Sort<string>( value , ( inX , inY ) => string.Compare( inX , inY , false ) );
					// Array.Sort reorders the caller's array in place, using the same
					// case-sensitive comparison that MatchSelectTag and MergeSelectTags use.
					m_SelectTags = value;
					// SelectTags is read before the DB-string setter runs, so it returns the new
					// array; the setter then clears the cache, and the next read decodes the
					// stored string.
					SelectTag_DBString = new BSTRX( SelectTags ).Plain;

				}

			}
		}

		/// <summary>
		/// DB操作用のプロパティ処理に使用するEncode文字列
		/// </summary>
		protected string SelectTag_EncodeString
		{
			get
			{

				// nullならEmpty
				if ( SelectTag_DBString == null ) return string.Empty;
				return SelectTag_DBString;

			}
			set
			{

				// Emptyかnullならnull
				if ( string.IsNullOrEmpty( value ) ) SelectTag_DBString = null;
				else SelectTag_DBString = value;

			}
		}


		/// <summary>
		/// CSVエンコード形式のSelectTags
		/// </summary>
		public string SelectTag_CSVString
		{
			get { return new CSV( SelectTags ).Plain; }
			// Passes through the SelectTags setter, so CSV input is sorted as well.
			set { SelectTags = new CSV( value , CSV.StringStyle.Plain ).Items; }
		}


		/// <summary>
		/// 紐づけタグ情報をユーザーが保有しているかを参照
		/// </summary>
		public bool UseSelectTags
		{
			get
			{

				// なければ無効
				if ( SelectTags.Length == 0 ) return false;

				// あれば有効
				return true;

			}
		}


		/// <summary>
		/// 指定した紐づけタグとのマッチング
		/// </summary>
		/// <param name="inSelectTags">指定紐づけタグ列</param>
		/// <returns>一つでもマッチングがあればtrue</returns>
		public bool MatchSelectTag( string[] inSelectTags )
		{

			// どちらかにSelectTagがなければマッチングのチェックのしようがないため、falseを返す
			if ( SelectTags.Length == 0 ) return false;
			// Both arrays must be sorted with this comparison. For example, [a,c] against [b,c]:
			// a<b advances tX, c>b advances tY, then c equals c and the method returns true.
			if ( inSelectTags.Length == 0 ) return false;

			// 両方Sortされているリストなので、同じ値があれば中身を全部チェックせずとも発見可能
			for ( int tX = 0 , tY = 0 ; ; )
			{

				// 一致しなければ、今回の比較結果で小さい方の次の値番地へ
				int tR = string.Compare( SelectTags[tX] , inSelectTags[tY] , false );
				if ( tR == 0 ) return true;
				else if ( tR < 0 )
				{

					tX++;
					if ( tX == SelectTags.Length ) break;
					continue;

				}
				else
				{

					tY++;
					if ( tY == inSelectTags.Length ) break;

				}

			}

			// ここに来たら一致要素なし
			return false;

		}


		/// <summary>
		/// 指定した紐づけタグを全て含めた紐づけタグを返す
		/// </summary>
		/// <param name="inSelectTags">指定紐づけタグ</param>
		/// <returns>指定紐づけタグを全て含めた紐づけタグ</returns>
		public string[] MergeSelectTags( string[] inSelectTags )
		{

			// どちらかが要素ゼロならば、もう片方を返して終わり
			if ( SelectTags.Length == 0 ) return inSelectTags;
			// These shortcuts return the existing array itself rather than a newly merged one.
			if ( inSelectTags.Length == 0 ) return SelectTags;

			// 指定した要素を含めて合成した要素を返す
			return new ArrayMerge<string>( ( inX , inY ) => string.Compare( inX , inY , false ) ).Exec( SelectTags , inSelectTags );

		}

		#endregion

	}

}
