/*
 * Holds one expected command-line keyword: its lowercased ID, a default, the text collected for it
 * and whether it was seen. Parameter falls back to the default while nothing has been collected.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	public class EXEArgument {
		private string m_ID;
		public string ID { get { return m_ID; } }
		private bool m_IsFound;
		public bool IsFound { get { return m_IsFound; } internal set { m_IsFound = value; } }
		private string m_Default;
		public string Default { get { return m_Default; } }
		private string m_Parameter;
		internal string RealParameter { get { return m_Parameter; } set { m_Parameter = value; } }

		/// <summary>
		/// パラメータ
		/// </summary>
		public string Parameter { get { if ( m_Parameter == null ) return m_Default; return m_Parameter; } }

		public EXEArgument( string inID, string inDefault ) {
			// Stored lowercased because every lookup in EXEArguments lowercases its input before
			// comparing, which makes IDs case-insensitive.
			m_ID = inID.ToLower();
			m_IsFound = false;
			m_Default = inDefault;
			m_Parameter = null;
		}
	}
}
