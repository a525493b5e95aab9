/*
 * Holds one row of string cells that can be stored either as a List<string> or as a string[], and
 * sorts them. Storage switches form on demand: reading ItemList or Items converts whichever field
 * is set and clears the other, so at most one field is non-null after any property access. The
 * indexer reads and writes whichever form is current without converting. StringTableCompare serves
 * two kinds of sort: it orders the plain strings inside one table, and it orders whole tables by
 * one or more column keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;

// 文字編集関連

namespace lorrevia.com.Bridge.Common
{
	//********************************************************************************
	//文字グリッド対応文字テーブル
	//********************************************************************************
	public class StringTable
	{
		/// <summary>
		/// List form of the cells; null while the array form is the one in use.
		/// </summary>
		private List<string>	m_ItemList;
		private string[]		m_Items;

		public List<string> ItemList
		{
			get
			{
				// Converts the array into a list once and drops the array, so later writes through
				// the list are the only copy. Throws if neither form was ever set.
				if (m_ItemList == null)
				{
					m_ItemList = new List<string>(m_Items);
					m_Items = null;
				}
				return m_ItemList;
			}
			set
			{
				m_ItemList = value;
				m_Items = null;
			}
		}
		public string[] Items
		{
			set
			{
				m_Items = value;
				m_ItemList = null;
			}
			get
			{
				// Converts back to an array and drops the list. Code holding the earlier List
				// reference is then cut off from this table's contents.
				if (m_Items == null)
				{
					m_Items = m_ItemList.ToArray();
					m_ItemList = null;
				}
				return m_Items;
			}
		}
		public string this[int inIndex]
		{
			get
			{
				// Uses the current form as it is, so indexing never triggers a conversion.
				if (m_ItemList == null)
					return m_Items[inIndex];
				else
					return m_ItemList[inIndex];
			}
			set
			{
				if (m_ItemList == null)
					m_Items[inIndex] = value;
				else
					m_ItemList[inIndex] = value;
			}
		}

		public StringTable() {ItemList = new List<string>();}
        public StringTable(int inEntry)
        {
            Items = new string[inEntry];
            Initialize();
        }
        public StringTable(int inEntry, string inInitialize)
        {
            Items = new string[inEntry];
            Initialize(inInitialize);
        }
        public StringTable(string[] inItems) {Items = inItems;}
		public StringTable(List<string> inItemList) {ItemList = inItemList;}

		//初期化
        public void Initialize() { Initialize(string.Empty); }
        public void Initialize(string inInitialize)
        {
            // Assigns inInitialize to every slot. Reading ItemList.Count switches storage to the
            // list, and writing through Items switches it back to an array.
            for (int ix = 0; ix < ItemList.Count; ix++)
                Items[ix] = inInitialize;
        }
		//ソート
		public void Sort(int inSortCol, StringTableSortParam.SortOrderType inSortOrder)
		{
			// Zero or one item needs no ordering.
			if (Items.Length <= 1)
				return;
			StringTableCompare objComp = new StringTableCompare(inSortCol, inSortOrder);
			// Sorts the table's own cells as strings. The comparer takes its string path because
			// the elements are not StringTable instances.
			Array.Sort(Items, objComp);
		}
		public void Sort(StringTableSortParam[] inSortParams)
		{
			if (Items.Length <= 1)
				return;
			StringTableCompare objComp = new StringTableCompare(inSortParams);
			Array.Sort(Items, objComp);
		}
		/// <summary>
		/// Orders whole rows by the text in column inSortCol, in ascending order. Every table must
		/// have that index.
		/// </summary>
		public static void Sort(StringTable[] inStringTables, int inSortCol)
		{
			if (inStringTables.Length <= 1)
				return;
			StringTableCompare objComp = new StringTableCompare(inSortCol);
			Array.Sort(inStringTables, objComp);
		}

	}

	//************************************************************
	//ソートパラメータ
	//************************************************************
	public class StringTableSortParam
	{
		public enum SortOrderType
		{
			Ascending = 10,
			Descending = 20
		};
		private int				m_SortCol;
		private SortOrderType	m_SortOrder;

		public int		SortCol		{get {return m_SortCol;}}
		public SortOrderType SortOrder {get {return m_SortOrder;}}

		public StringTableSortParam(int inSortCol)
		{
			m_SortCol = inSortCol;
			m_SortOrder = SortOrderType.Ascending;
		}
		public StringTableSortParam(int inSortCol, SortOrderType inSortOrder)
		{
			m_SortCol = inSortCol;
			m_SortOrder = inSortOrder;
		}
	}
	//************************************************************
	//テーブル比較
	//************************************************************
	internal class StringTableCompare : IComparer
	{
		private StringTableSortParam[] m_SortParams;
		public StringTableCompare(int inSortCol)
		{
			m_SortParams = new StringTableSortParam[1];
			m_SortParams[0] = new StringTableSortParam(inSortCol);
		}
		public StringTableCompare(int inSortCol, StringTableSortParam.SortOrderType inSortOrder)
		{
			m_SortParams = new StringTableSortParam[1];
			m_SortParams[0] = new StringTableSortParam(inSortCol, inSortOrder);
		}
		public StringTableCompare(StringTableSortParam[] inSortParams)
		{
			m_SortParams = inSortParams;
		}

		/// <summary>
		/// If neither argument is a StringTable, they are compared as strings using only the first
		/// parameter's direction, and any columns are ignored.
		/// </summary>
		public int Compare(object x, object y)
		{
			int			w;
			if (!(x is StringTable) && !(y is StringTable))
			{
				if (m_SortParams[0].SortOrder == StringTableSortParam.SortOrderType.Ascending)
					return(string.Compare((string)x, (string)y));
				else
					return(string.Compare((string)y, (string)x));
			}
			StringTable	a = (StringTable)x;
			StringTable	b = (StringTable)y;
			// Every key except the last is a tie-breaker chain. The first non-zero result decides.
			// For keys [col 0 asc, col 2 desc] and rows ("a","x","1") vs ("a","y","5"), col 0
			// ties, so col 2 decides in reverse and the second row sorts first.
			if (m_SortParams.Length>1)
			{
				for (int ix=0; ix<m_SortParams.Length-1; ix++)
				{
					StringTableSortParam objParam = m_SortParams[ix];
					if (objParam.SortOrder == StringTableSortParam.SortOrderType.Ascending)
						w = string.Compare(a[objParam.SortCol], b[objParam.SortCol]);
					else
						w = string.Compare(b[objParam.SortCol], a[objParam.SortCol]);
					if (w!=0)
						return w;
				}
			}
			// The last key always decides, and its result is returned even when it is zero.
			StringTableSortParam objParam2 = m_SortParams[m_SortParams.Length-1];
			if (objParam2.SortOrder == StringTableSortParam.SortOrderType.Ascending)
				return(string.Compare(a[objParam2.SortCol], b[objParam2.SortCol]));
			else
				return(string.Compare(b[objParam2.SortCol], a[objParam2.SortCol]));
		}
	}
}
