/*
 * Holds the removal-file entries for one system code. On construction, it refreshes the settings,
 * resolves the system's keyword and copies the entries under it into an editable list. Callers
 * change INIRemoveFileList, and Save writes the whole list back under the same keyword.
 * RemoveApplication deletes the stored entries and empties the list.
 */
using System.Collections.Generic;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.InteropServices {
	public class RemoveFileWatcher {
		#region Members

		private string m_SystemCD;
		private string m_Keyword;

		private List<INIRemoveFile> m_INIRemoveFileList;

		#endregion

		#region Properties

		public string SystemCD {
			get {
				return m_SystemCD;
			}
		}

		public List<INIRemoveFile> INIRemoveFileList {
			get {
				return m_INIRemoveFileList;
			}
		}

		#endregion

		#region Constructor

		public RemoveFileWatcher(string inSystemCD) {
			m_SystemCD = inSystemCD;

			// Reloaded first so the keyword and entries match the current settings.
			INIConditionRemoveFile.Refresh();

			m_Keyword = INIConditionRemoveFile.GetRemoveFilesKeyword(m_SystemCD);
			// The list is a copy, so edits stay local until Save.
			m_INIRemoveFileList = new List<INIRemoveFile>(INIConditionRemoveFile.GetINIRemoveFiles(m_Keyword));
		}

		#endregion

		#region Method

		public void Save() {
			INIConditionRemoveFile.SaveINIRemoveFiles(m_Keyword, m_INIRemoveFileList.ToArray());
		}

		public void RemoveApplication() {
			INIConditionRemoveFile.RemoveINIRemoveFiles(m_Keyword);
			// Clearing the list means a later Save writes an empty array.
			m_INIRemoveFileList = new List<INIRemoveFile>();
		}

		#endregion
	} 
}
