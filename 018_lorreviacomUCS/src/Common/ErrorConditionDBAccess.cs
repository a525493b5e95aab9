/*
 * Reads the active error-condition and error-except rows for one node, or for the rows with no
 * node when the node ID is empty, and returns them in encoded string form. Each category comes
 * back in a stable order, together with the node's current define number. The public
 * string-returning methods call the array-returning overloads, sort the typed arrays with the
 * matching comparers, and then map each element to its EncodeString. The "_Less011900" path adds a
 * pruning step for CPUBusy, DiskBusy and DiskSpace before sorting. Every method takes its database
 * access from the caller's connection or transaction owner and keeps no state between calls.
 */
namespace lorrevia.com.UCS.Common {
	public class ErrorConditionDBAccess {
		/// <summary>
		/// Fills two pairs of define numbers: the Node pair comes from the row for inNodeID, and
		/// the Owner pair comes from the same lookup with an empty node ID. Each pair is set to 0,0
		/// when its lookup returns null, so callers get a number even when a row is missing. This
		/// takes a connection owner, whereas the other methods here take a transaction owner.
		/// </summary>
		public static void GetDefineNumbers(lorrevia.com.UCS.Central.UCSDBConnectOwner inUCSDBConnectOwner, string inNodeID, out int outDefineNumber_Node_ErrorCondition, out int outDefineNumber_Node_ErrorExcept, out int outDefineNumber_Owner_ErrorCondition, out int outDefineNumber_Owner_ErrorExcept) {
			// Looked up first; the two lookups do not depend on each other, so their order does
			// not change the result.
			lorrevia.com.UCS.Central.TBLDefineUp tblDefineUp_Node = lorrevia.com.UCS.Central.TBLDefineUp.GetTBLDefineUp(inUCSDBConnectOwner, inNodeID);
			if (tblDefineUp_Node == null) {
				outDefineNumber_Node_ErrorCondition = 0;
				outDefineNumber_Node_ErrorExcept = 0;
			} else {
				outDefineNumber_Node_ErrorCondition = tblDefineUp_Node.DefineNumber_ErrorCondition;
				outDefineNumber_Node_ErrorExcept = tblDefineUp_Node.DefineNumber_ErrorExcept;
			}

			lorrevia.com.UCS.Central.TBLDefineUp tblDefineUp_Owner = lorrevia.com.UCS.Central.TBLDefineUp.GetTBLDefineUp(inUCSDBConnectOwner, "");
			if (tblDefineUp_Owner == null) {
				outDefineNumber_Owner_ErrorCondition = 0;
				outDefineNumber_Owner_ErrorExcept = 0;
			} else {
				outDefineNumber_Owner_ErrorCondition = tblDefineUp_Owner.DefineNumber_ErrorCondition;
				outDefineNumber_Owner_ErrorExcept = tblDefineUp_Owner.DefineNumber_ErrorExcept;
			}
		}

		/// <summary>
		/// Returns the encoded strings for eight categories: EventLog, TextLog, CPUBusy, Custom,
		/// DiskBusy, DiskSpace, PhysicalMemory and VirtualMemory. It also returns the node's
		/// error-condition define number. The typed overload also gives Ping, Http, TCPPort,
		/// Process and DBSpace arrays, but none of them reaches an out parameter here.
		/// </summary>
		public static void GetErrorConditions(lorrevia.com.UCS.Central.UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, lorrevia.com.UCS.Central.TBLNode inTBLNode, out int outDefineNumber, out string[] outErrorConditionStrings_EventLog, out string[] outErrorConditionStrings_TextLog, out string[] outErrorConditionStrings_CPUBusy, out string[] outErrorConditionStrings_Custom, out string[] outErrorConditionStrings_DiskBusy, out string[] outErrorConditionStrings_DiskSpace, out string[] outErrorConditionStrings_PhysicalMemory, out string[] outErrorConditionStrings_VirtualMemory) {
			lorrevia.com.UCS.Central.TBLErrorCondition_EventLog[] tblErrorConditions_EventLog;
			lorrevia.com.UCS.Central.TBLErrorCondition_TextLog[] tblErrorConditions_TextLog;
			lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[] tblErrorConditions_CPUBusy;
			lorrevia.com.UCS.Central.TBLErrorCondition_Custom[] tblErrorConditions_Custom;
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[] tblErrorConditions_DiskBusy;
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[] tblErrorConditions_DiskSpace;
			lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory[] tblErrorConditions_PhysicalMemory;
			lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory[] tblErrorConditions_VirtualMemory;
			lorrevia.com.UCS.Central.TBLErrorCondition_Ping[] tblErrorConditions_Ping;
			lorrevia.com.UCS.Central.TBLErrorCondition_Http[] tblErrorConditions_Http;
			lorrevia.com.UCS.Central.TBLErrorCondition_TCPPort[] tblErrorConditions_TCPPort;
			lorrevia.com.UCS.Central.TBLErrorCondition_Process[] tblErrorConditions_Process;
			lorrevia.com.UCS.Central.TBLErrorCondition_DBSpace[] tblErrorConditions_DBSpace;
			// Filters the rows and splits them by type inside the current transaction; the query
			// has no Order By, so the arrays are in database order until the sorts below.
			GetErrorConditions(inUCSDBTransactionOwner, inNodeID, inTBLNode, out tblErrorConditions_EventLog, out tblErrorConditions_TextLog, out tblErrorConditions_CPUBusy, out tblErrorConditions_Custom, out tblErrorConditions_DiskBusy, out tblErrorConditions_DiskSpace, out tblErrorConditions_PhysicalMemory, out tblErrorConditions_VirtualMemory, out tblErrorConditions_Ping, out tblErrorConditions_Http, out tblErrorConditions_TCPPort, out tblErrorConditions_Process, out tblErrorConditions_DBSpace);
			// Each sort uses the ascending Compare of its own category, so the encoded arrays
			// built next come out in that order.
			System.Array.Sort(tblErrorConditions_EventLog, lorrevia.com.UCS.Common.ErrorCondition_EventLog.Compare);
			System.Array.Sort(tblErrorConditions_TextLog, lorrevia.com.UCS.Common.ErrorCondition_TextLog.Compare);
			System.Array.Sort(tblErrorConditions_CPUBusy, lorrevia.com.UCS.Common.ErrorCondition_CPUBusy.Compare);
			System.Array.Sort(tblErrorConditions_Custom, lorrevia.com.UCS.Common.ErrorCondition_Custom.Compare);
			System.Array.Sort(tblErrorConditions_DiskBusy, lorrevia.com.UCS.Common.ErrorCondition_DiskBusy.Compare);
			System.Array.Sort(tblErrorConditions_DiskSpace, lorrevia.com.UCS.Common.ErrorCondition_DiskSpace.Compare);
			System.Array.Sort(tblErrorConditions_PhysicalMemory, lorrevia.com.UCS.Common.ErrorCondition_PhysicalMemory.Compare);
			System.Array.Sort(tblErrorConditions_VirtualMemory, lorrevia.com.UCS.Common.ErrorCondition_VirtualMemory.Compare);

			// Strings are taken after sorting, so string index i always matches sorted element i.
			outErrorConditionStrings_EventLog = doGetErrorConditionStrings(tblErrorConditions_EventLog);
			outErrorConditionStrings_TextLog = doGetErrorConditionStrings(tblErrorConditions_TextLog);
			outErrorConditionStrings_CPUBusy = doGetErrorConditionStrings(tblErrorConditions_CPUBusy);
			outErrorConditionStrings_Custom = doGetErrorConditionStrings(tblErrorConditions_Custom);
			outErrorConditionStrings_DiskBusy = doGetErrorConditionStrings(tblErrorConditions_DiskBusy);
			outErrorConditionStrings_DiskSpace = doGetErrorConditionStrings(tblErrorConditions_DiskSpace);
			outErrorConditionStrings_PhysicalMemory = doGetErrorConditionStrings(tblErrorConditions_PhysicalMemory);
			outErrorConditionStrings_VirtualMemory = doGetErrorConditionStrings(tblErrorConditions_VirtualMemory);

			// Read after the condition rows and with the same transaction owner. A missing row
			// gives 0, which callers cannot tell apart from a row whose number is 0.
			lorrevia.com.UCS.Central.TBLDefineUp tblDefineUp = lorrevia.com.UCS.Central.TBLDefineUp.GetTBLDefineUp(inUCSDBTransactionOwner, inNodeID);
			if (tblDefineUp == null) {
				outDefineNumber = 0;
			} else {
				outDefineNumber = tblDefineUp.DefineNumber_ErrorCondition;
			}
		}

		/// <summary>
		/// Maps elements to their EncodeString one for one, keeping order; an empty input gives an
		/// empty array. The parameter is the base array type, so every typed array above can be
		/// passed as-is through array covariance.
		/// </summary>
		private static string[] doGetErrorConditionStrings(lorrevia.com.UCS.Central.TBLErrorCondition[] inTBLErrorConditions) {
			string[] encodeStrings = new string[inTBLErrorConditions.Length];
			for (int ii = 0; ii < inTBLErrorConditions.Length; ii ++) {
				encodeStrings[ii] = inTBLErrorConditions[ii].EncodeString;
			}
			return encodeStrings;
		}

		/// <summary>
		/// Runs one query against A11T and sorts each returned row into one of thirteen typed
		/// arrays by ErrorConditionType. Row order in each array follows the order in which
		/// GetTBLErrorConditions yields the rows. Every out array is set, as an empty array if no
		/// row of that type passes the filter.
		/// </summary>
		public static void GetErrorConditions(lorrevia.com.UCS.Central.UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, lorrevia.com.UCS.Central.TBLNode inTBLNode,
			out lorrevia.com.UCS.Central.TBLErrorCondition_EventLog[] outTBLErrorConditions_EventLog, out lorrevia.com.UCS.Central.TBLErrorCondition_TextLog[] outTBLErrorConditions_TextLog, out lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[] outTBLErrorConditions_CPUBusy,
			out lorrevia.com.UCS.Central.TBLErrorCondition_Custom[] outTBLErrorConditions_Custom, out lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[] outTBLErrorConditions_DiskBusy,
			out lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[] outTBLErrorConditions_DiskSpace, out lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory[] outTBLErrorConditions_PhysicalMemory,
			out lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory[] outTBLErrorConditions_VirtualMemory, out lorrevia.com.UCS.Central.TBLErrorCondition_Ping[] outTBLErrorConditions_Ping,
			out lorrevia.com.UCS.Central.TBLErrorCondition_Http[] outTBLErrorConditions_Http, out lorrevia.com.UCS.Central.TBLErrorCondition_TCPPort[] outTBLErrorConditions_TCPPort,
			out lorrevia.com.UCS.Central.TBLErrorCondition_Process[] outTBLErrorConditions_Process, out lorrevia.com.UCS.Central.TBLErrorCondition_DBSpace[] outTBLErrorConditions_DBSpace) {
			// One list per type; ToArray at the end gives arrays that do not share storage with
			// these lists.
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_EventLog> dataList_EventLog = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_EventLog>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_TextLog> dataList_TextLog = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_TextLog>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy> dataList_CPUBusy = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Custom> dataList_Custom = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Custom>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy> dataList_DiskBusy = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace> dataList_DiskSpace = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory> dataList_PhysicalMemory = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory> dataList_VirtualMemory = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Ping> dataList_Ping = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Ping>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Http> dataList_Http = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Http>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_TCPPort> dataList_TCPPort = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_TCPPort>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Process> dataList_Process = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_Process>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_DBSpace> dataList_DBSpace = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition_DBSpace>();
			string query;
			// An empty node ID picks only rows with empty A11001 and a null A11851. A non-empty ID
			// picks that node's own rows plus the rows with empty A11001 and a non-null A11851.
			// Both forms need A11002 = '1'.
			if (inNodeID.Length == 0) {
				// TABLOCKX asks SQL Server for an exclusive table lock; inside the caller's
				// transaction that lock is held until the transaction ends.
				query = "Select * From A11T with (TABLOCKX) Where A11001 = '' and A11851 is null and A11002 = '1'";
			} else {
				// Single quotes in the node ID are doubled before it is put into the literal, so
				// an ID such as ab'c becomes 'ab''c' in the Where clause.
				query = string.Format("Select * From A11T with (TABLOCKX) Where (A11001 = '{0}' or (A11001 = '' and A11851 is not null)) and A11002 = '1'", inNodeID.Replace("'", "''"));
			}
			foreach (lorrevia.com.UCS.Central.TBLErrorCondition wkTBLErrorCondition in lorrevia.com.UCS.Central.TBLErrorCondition.GetTBLErrorConditions(query, inUCSDBTransactionOwner)) {
				// Rows at Tag level are kept only when the node's select tags match; rows at any
				// other level are kept with no tag check. Because of the short-circuit, inTBLNode
				// is read only for Tag-level rows.
				if (wkTBLErrorCondition.ErrorConditionLevel != lorrevia.com.UCS.Central.TBLErrorCondition.ErrorConditionLevelCode.Tag || inTBLNode.MatchSelectTag(wkTBLErrorCondition.SelectTags)) {
					// The checks run in a fixed order and each row goes into exactly one list.
					if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.EventLog) {
						dataList_EventLog.Add((lorrevia.com.UCS.Central.TBLErrorCondition_EventLog)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.TextLog) {
						dataList_TextLog.Add((lorrevia.com.UCS.Central.TBLErrorCondition_TextLog)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.CPUBusy) {
						dataList_CPUBusy.Add((lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.Custom) {
						dataList_Custom.Add((lorrevia.com.UCS.Central.TBLErrorCondition_Custom)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.DiskBusy) {
						dataList_DiskBusy.Add((lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.DiskSpace) {
						dataList_DiskSpace.Add((lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.PhysicalMemory) {
						dataList_PhysicalMemory.Add((lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.VirtualMemory) {
						dataList_VirtualMemory.Add((lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.Ping) {
						dataList_Ping.Add((lorrevia.com.UCS.Central.TBLErrorCondition_Ping)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.Http) {
						dataList_Http.Add((lorrevia.com.UCS.Central.TBLErrorCondition_Http)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.TCPPort) {
						dataList_TCPPort.Add((lorrevia.com.UCS.Central.TBLErrorCondition_TCPPort)wkTBLErrorCondition);
					} else if (wkTBLErrorCondition.ErrorConditionType == lorrevia.com.UCS.Central.ErrorConditionTypeCode.Process) {
						dataList_Process.Add((lorrevia.com.UCS.Central.TBLErrorCondition_Process)wkTBLErrorCondition);
					} else {
						dataList_DBSpace.Add((lorrevia.com.UCS.Central.TBLErrorCondition_DBSpace)wkTBLErrorCondition);
					}
				}
			}
			outTBLErrorConditions_EventLog = dataList_EventLog.ToArray();
			outTBLErrorConditions_TextLog = dataList_TextLog.ToArray();
			outTBLErrorConditions_CPUBusy = dataList_CPUBusy.ToArray();
			outTBLErrorConditions_Custom = dataList_Custom.ToArray();
			outTBLErrorConditions_DiskBusy = dataList_DiskBusy.ToArray();
			outTBLErrorConditions_DiskSpace = dataList_DiskSpace.ToArray();
			outTBLErrorConditions_PhysicalMemory = dataList_PhysicalMemory.ToArray();
			outTBLErrorConditions_VirtualMemory = dataList_VirtualMemory.ToArray();
			outTBLErrorConditions_Ping = dataList_Ping.ToArray();
			outTBLErrorConditions_Http = dataList_Http.ToArray();
			outTBLErrorConditions_TCPPort = dataList_TCPPort.ToArray();
			outTBLErrorConditions_Process = dataList_Process.ToArray();
			outTBLErrorConditions_DBSpace = dataList_DBSpace.ToArray();
		}

		/// <summary>
		/// Same flow as the eight-category GetErrorConditions, with two differences for CPUBusy,
		/// DiskBusy and DiskSpace: they first go through GetTBLErrorConditions_Less011900, and they
		/// are then sorted with Compare_Desc instead of Compare. The other five categories are
		/// handled exactly as in the other method.
		/// </summary>
		public static void GetErrorConditions_Less011900(lorrevia.com.UCS.Central.UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, lorrevia.com.UCS.Central.TBLNode inTBLNode, out int outDefineNumber, out string[] outErrorConditionStrings_EventLog, out string[] outErrorConditionStrings_TextLog, out string[] outErrorConditionStrings_CPUBusy, out string[] outErrorConditionStrings_Custom, out string[] outErrorConditionStrings_DiskBusy, out string[] outErrorConditionStrings_DiskSpace, out string[] outErrorConditionStrings_PhysicalMemory, out string[] outErrorConditionStrings_VirtualMemory) {
			lorrevia.com.UCS.Central.TBLErrorCondition_EventLog[] tblErrorConditions_EventLog;
			lorrevia.com.UCS.Central.TBLErrorCondition_TextLog[] tblErrorConditions_TextLog;
			lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[] tblErrorConditions_CPUBusy;
			lorrevia.com.UCS.Central.TBLErrorCondition_Custom[] tblErrorConditions_Custom;
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[] tblErrorConditions_DiskBusy;
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[] tblErrorConditions_DiskSpace;
			lorrevia.com.UCS.Central.TBLErrorCondition_PhysicalMemory[] tblErrorConditions_PhysicalMemory;
			lorrevia.com.UCS.Central.TBLErrorCondition_VirtualMemory[] tblErrorConditions_VirtualMemory;
			lorrevia.com.UCS.Central.TBLErrorCondition_Ping[] tblErrorConditions_Ping;
			lorrevia.com.UCS.Central.TBLErrorCondition_Http[] tblErrorConditions_Http;
			lorrevia.com.UCS.Central.TBLErrorCondition_TCPPort[] tblErrorConditions_TCPPort;
			lorrevia.com.UCS.Central.TBLErrorCondition_Process[] tblErrorConditions_Process;
			lorrevia.com.UCS.Central.TBLErrorCondition_DBSpace[] tblErrorConditions_DBSpace;
			GetErrorConditions(inUCSDBTransactionOwner, inNodeID, inTBLNode, out tblErrorConditions_EventLog, out tblErrorConditions_TextLog, out tblErrorConditions_CPUBusy, out tblErrorConditions_Custom, out tblErrorConditions_DiskBusy, out tblErrorConditions_DiskSpace, out tblErrorConditions_PhysicalMemory, out tblErrorConditions_VirtualMemory, out tblErrorConditions_Ping, out tblErrorConditions_Http, out tblErrorConditions_TCPPort, out tblErrorConditions_Process, out tblErrorConditions_DBSpace);
			// Pruning runs before sorting; it either hands back the same array or builds a new
			// array of Node-level rows in their original order.
			tblErrorConditions_CPUBusy = GetTBLErrorConditions_Less011900(tblErrorConditions_CPUBusy);
			tblErrorConditions_DiskBusy = GetTBLErrorConditions_Less011900(tblErrorConditions_DiskBusy);
			tblErrorConditions_DiskSpace = GetTBLErrorConditions_Less011900(tblErrorConditions_DiskSpace);
			System.Array.Sort(tblErrorConditions_EventLog, lorrevia.com.UCS.Common.ErrorCondition_EventLog.Compare);
			System.Array.Sort(tblErrorConditions_TextLog, lorrevia.com.UCS.Common.ErrorCondition_TextLog.Compare);
			// Compare_Desc is used only for these three categories; the other five keep their
			// ascending Compare.
			System.Array.Sort(tblErrorConditions_CPUBusy, lorrevia.com.UCS.Common.ErrorCondition_CPUBusy.Compare_Desc);
			System.Array.Sort(tblErrorConditions_Custom, lorrevia.com.UCS.Common.ErrorCondition_Custom.Compare);
			System.Array.Sort(tblErrorConditions_DiskBusy, lorrevia.com.UCS.Common.ErrorCondition_DiskBusy.Compare_Desc);
			System.Array.Sort(tblErrorConditions_DiskSpace, lorrevia.com.UCS.Common.ErrorCondition_DiskSpace.Compare_Desc);
			System.Array.Sort(tblErrorConditions_PhysicalMemory, lorrevia.com.UCS.Common.ErrorCondition_PhysicalMemory.Compare);
			System.Array.Sort(tblErrorConditions_VirtualMemory, lorrevia.com.UCS.Common.ErrorCondition_VirtualMemory.Compare);

			outErrorConditionStrings_EventLog = doGetErrorConditionStrings(tblErrorConditions_EventLog);
			outErrorConditionStrings_TextLog = doGetErrorConditionStrings(tblErrorConditions_TextLog);
			outErrorConditionStrings_CPUBusy = doGetErrorConditionStrings(tblErrorConditions_CPUBusy);
			outErrorConditionStrings_Custom = doGetErrorConditionStrings(tblErrorConditions_Custom);
			outErrorConditionStrings_DiskBusy = doGetErrorConditionStrings(tblErrorConditions_DiskBusy);
			outErrorConditionStrings_DiskSpace = doGetErrorConditionStrings(tblErrorConditions_DiskSpace);
			outErrorConditionStrings_PhysicalMemory = doGetErrorConditionStrings(tblErrorConditions_PhysicalMemory);
			outErrorConditionStrings_VirtualMemory = doGetErrorConditionStrings(tblErrorConditions_VirtualMemory);

			// Same define-number rule as the other overload: the error-condition number, or 0 when
			// no row exists.
			lorrevia.com.UCS.Central.TBLDefineUp tblDefineUp = lorrevia.com.UCS.Central.TBLDefineUp.GetTBLDefineUp(inUCSDBTransactionOwner, inNodeID);
			if (tblDefineUp == null) {
				outDefineNumber = 0;
			} else {
				outDefineNumber = tblDefineUp.DefineNumber_ErrorCondition;
			}
		}

		/// <summary>
		/// Binds the generic pruning helper to CPUBusy's KeyFound test and its array converter. The
		/// cast of the result always works: the helper returns either the input array, which is
		/// already CPUBusy[], or the array built by doArrayConvert_CPUBusy, which is also
		/// CPUBusy[].
		/// </summary>
		public static lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[] GetTBLErrorConditions_Less011900(lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[] inTBLErrorConditions_CPUBusy) {
			return (lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[])doGetTBLErrorConditions_Less011900(inTBLErrorConditions_CPUBusy, new lorrevia.com.UCS.Common.ErrorConditionBase.KeyFound(lorrevia.com.UCS.Common.ErrorCondition_CPUBusy.KeyFound), doArrayConvert_CPUBusy);
		}

		/// <summary>
		/// Copies the list into an array created with the derived element type. Casting a
		/// base-typed TBLErrorCondition[] to TBLErrorCondition_CPUBusy[] would throw at runtime
		/// even when every element fits, so the copy is needed. Each element is cast, so a list
		/// holding any other type throws.
		/// </summary>
		private static lorrevia.com.UCS.Central.TBLErrorCondition[] doArrayConvert_CPUBusy(System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition> inList) {
			lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[] result = new lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy[inList.Count];
			for (int ii = 0; ii < inList.Count; ii ++) {
				result[ii] = (lorrevia.com.UCS.Central.TBLErrorCondition_CPUBusy)inList[ii];
			}
			return result;
		}

		/// <summary>
		/// DiskBusy form of the same wrapper; the cast holds for the same reason as for CPUBusy.
		/// </summary>
		public static lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[] GetTBLErrorConditions_Less011900(lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[] inTBLErrorConditions_DiskBusy) {
			return (lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[])doGetTBLErrorConditions_Less011900(inTBLErrorConditions_DiskBusy, new lorrevia.com.UCS.Common.ErrorConditionBase.KeyFound(lorrevia.com.UCS.Common.ErrorCondition_DiskBusy.KeyFound), doArrayConvert_DiskBusy);
		}

		/// <summary>
		/// Builds a real DiskBusy[] so the wrapper's array cast succeeds.
		/// </summary>
		private static lorrevia.com.UCS.Central.TBLErrorCondition[] doArrayConvert_DiskBusy(System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition> inList) {
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[] result = new lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy[inList.Count];
			for (int ii = 0; ii < inList.Count; ii ++) {
				result[ii] = (lorrevia.com.UCS.Central.TBLErrorCondition_DiskBusy)inList[ii];
			}
			return result;
		}

		/// <summary>
		/// DiskSpace form of the same wrapper, using DiskSpace's KeyFound and converter.
		/// </summary>
		public static lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[] GetTBLErrorConditions_Less011900(lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[] inTBLErrorConditions_DiskSpace) {
			return (lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[])doGetTBLErrorConditions_Less011900(inTBLErrorConditions_DiskSpace, new lorrevia.com.UCS.Common.ErrorConditionBase.KeyFound(lorrevia.com.UCS.Common.ErrorCondition_DiskSpace.KeyFound), doArrayConvert_DiskSpace);
		}

		/// <summary>
		/// Builds a real DiskSpace[] so the wrapper's array cast succeeds.
		/// </summary>
		private static lorrevia.com.UCS.Central.TBLErrorCondition[] doArrayConvert_DiskSpace(System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition> inList) {
			lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[] result = new lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace[inList.Count];
			for (int ii = 0; ii < inList.Count; ii ++) {
				result[ii] = (lorrevia.com.UCS.Central.TBLErrorCondition_DiskSpace)inList[ii];
			}
			return result;
		}

		/// <summary>
		/// Lets the shared helper return an array of the caller's exact derived type without
		/// knowing that type itself.
		/// </summary>
		private delegate lorrevia.com.UCS.Central.TBLErrorCondition[] ArrayConvert(System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition> inList);
		/// <summary>
		/// Returns either the input unchanged or only its Node-level rows. It prunes only when at
		/// least one Tag-level row exists, at least one Node-level row fails inKeyFound, and no row
		/// has any other level. Example: [Node with KeyFound false, Tag, Node with KeyFound true]
		/// sets both flags and returns both Node rows. [Node with KeyFound true, Tag] leaves
		/// foundByX010 false and returns the input. An empty array returns itself.
		/// </summary>
		private static lorrevia.com.UCS.Central.TBLErrorCondition[] doGetTBLErrorConditions_Less011900(lorrevia.com.UCS.Central.TBLErrorCondition[] inTBLErrorConditions, lorrevia.com.UCS.Common.ErrorConditionBase.KeyFound inKeyFound, ArrayConvert inArrayConvert) {
			bool foundByX010 = false;
			bool foundByX0100 = false;
			// One pass sets the two flags; it stops early when it meets a row whose level is
			// neither Node nor Tag.
			foreach (lorrevia.com.UCS.Central.TBLErrorCondition wkTBLErrorCondition in inTBLErrorConditions) {
				if (wkTBLErrorCondition.ErrorConditionLevel == lorrevia.com.UCS.Central.TBLErrorCondition.ErrorConditionLevelCode.Node) {
					// The flag is set only by Node rows whose key test fails; Node rows that pass
					// the test are still kept if pruning happens.
					if (!inKeyFound(wkTBLErrorCondition)) {
						foundByX010 = true;
					}
				} else if (wkTBLErrorCondition.ErrorConditionLevel == lorrevia.com.UCS.Central.TBLErrorCondition.ErrorConditionLevelCode.Tag) {
					foundByX0100 = true;
				} else {
					// A row at any other level ends the scan at once and returns the input as-is,
					// whatever has been seen before.
					return inTBLErrorConditions;
				}
			}
			// Without a Tag-level row there is nothing to drop.
			if (!foundByX0100) {
				return inTBLErrorConditions;
			}
			if (!foundByX010) {
				return inTBLErrorConditions;
			}
			// The second pass keeps every Node-level row, in input order, and drops the Tag rows.
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition> dataList = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorCondition>();
			foreach (lorrevia.com.UCS.Central.TBLErrorCondition wkTBLErrorCondition in inTBLErrorConditions) {
				if (wkTBLErrorCondition.ErrorConditionLevel == lorrevia.com.UCS.Central.TBLErrorCondition.ErrorConditionLevelCode.Node) {
					dataList.Add(wkTBLErrorCondition);
				}
			}
			return inArrayConvert(dataList);
		}

		/// <summary>
		/// Returns the encoded EventLog and TextLog except strings and the node's error-except
		/// define number. It follows the same pattern as GetErrorConditions: fetch typed arrays,
		/// sort them, then map them to EncodeString. The sorts reuse the ErrorCondition_EventLog
		/// and ErrorCondition_TextLog comparers.
		/// </summary>
		public static void GetErrorExcepts(lorrevia.com.UCS.Central.UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, lorrevia.com.UCS.Central.TBLNode inTBLNode, out int outDefineNumber, out string[] outErrorExceptStrings_EventLog, out string[] outErrorExceptStrings_TextLog) {
			lorrevia.com.UCS.Central.TBLErrorExcept_EventLog[] tblErrorExcepts_EventLog;
			lorrevia.com.UCS.Central.TBLErrorExcept_TextLog[] tblErrorExcepts_TextLog;
			GetErrorExcepts(inUCSDBTransactionOwner, inNodeID, inTBLNode, out tblErrorExcepts_EventLog, out tblErrorExcepts_TextLog);
			System.Array.Sort(tblErrorExcepts_EventLog, lorrevia.com.UCS.Common.ErrorCondition_EventLog.Compare);
			System.Array.Sort(tblErrorExcepts_TextLog, lorrevia.com.UCS.Common.ErrorCondition_TextLog.Compare);

			outErrorExceptStrings_EventLog = doGetErrorExceptStrings(tblErrorExcepts_EventLog);
			outErrorExceptStrings_TextLog = doGetErrorExceptStrings(tblErrorExcepts_TextLog);

			// Here the number comes from DefineNumber_ErrorExcept, not
			// DefineNumber_ErrorCondition; a missing row still gives 0.
			lorrevia.com.UCS.Central.TBLDefineUp tblDefineUp = lorrevia.com.UCS.Central.TBLDefineUp.GetTBLDefineUp(inUCSDBTransactionOwner, inNodeID);
			if (tblDefineUp == null) {
				outDefineNumber = 0;
			} else {
				outDefineNumber = tblDefineUp.DefineNumber_ErrorExcept;
			}
		}

		/// <summary>
		/// Keeps order one for one with the sorted except array; an empty input gives an empty
		/// array.
		/// </summary>
		private static string[] doGetErrorExceptStrings(lorrevia.com.UCS.Central.TBLErrorExcept[] inTBLErrorExcepts) {
			string[] encodeStrings = new string[inTBLErrorExcepts.Length];
			for (int ii = 0; ii < inTBLErrorExcepts.Length; ii ++) {
				encodeStrings[ii] = inTBLErrorExcepts[ii].EncodeString;
			}
			return encodeStrings;
		}

		/// <summary>
		/// Queries A21T with the same node and Tag rules as the condition overload, but keeps only
		/// the EventLog and TextLog types. Rows of any other type match neither branch and are
		/// skipped without error, unlike the condition dispatch, which sends unmatched rows to a
		/// cast.
		/// </summary>
		public static void GetErrorExcepts(lorrevia.com.UCS.Central.UCSDBTransactionOwner inUCSDBTransactionOwner, string inNodeID, lorrevia.com.UCS.Central.TBLNode inTBLNode, out lorrevia.com.UCS.Central.TBLErrorExcept_EventLog[] outTBLErrorExcepts_EventLog, out lorrevia.com.UCS.Central.TBLErrorExcept_TextLog[] outTBLErrorExcepts_TextLog) {
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorExcept_EventLog> dataList_EventLog = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorExcept_EventLog>();
			System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorExcept_TextLog> dataList_TextLog = new System.Collections.Generic.List<lorrevia.com.UCS.Central.TBLErrorExcept_TextLog>();
			string query;
			// The node ID rules are the same as for A11T, using the A21 columns: an empty ID picks
			// the rows with no node, and any other ID picks its own rows plus the rows with empty
			// A21001 and a non-null A21851.
			if (inNodeID.Length == 0) {
				query = "Select * From A21T with (TABLOCKX) Where A21001 = '' and A21851 is null and A21002 = '1'";
			} else {
				query = string.Format("Select * From A21T with (TABLOCKX) Where (A21001 = '{0}' or (A21001 = '' and A21851 is not null)) and A21002 = '1'", inNodeID.Replace("'", "''"));
			}
			foreach (lorrevia.com.UCS.Central.TBLErrorExcept wkTBLErrorExcept in lorrevia.com.UCS.Central.TBLErrorExcept.GetTBLErrorExcepts(query, inUCSDBTransactionOwner)) {
				// The Tag-level check reads the row's ErrorConditionLevel property and compares it
				// with ErrorExceptLevelCode.Tag; as above, inTBLNode is read only for Tag rows.
				if (wkTBLErrorExcept.ErrorConditionLevel != lorrevia.com.UCS.Central.TBLErrorExcept.ErrorExceptLevelCode.Tag || inTBLNode.MatchSelectTag(wkTBLErrorExcept.SelectTags)) {
					if (wkTBLErrorExcept.ErrorExceptType == lorrevia.com.UCS.Central.ErrorExceptTypeCode.EventLog) {
						dataList_EventLog.Add((lorrevia.com.UCS.Central.TBLErrorExcept_EventLog)wkTBLErrorExcept);
					} else if (wkTBLErrorExcept.ErrorExceptType == lorrevia.com.UCS.Central.ErrorExceptTypeCode.TextLog) {
						dataList_TextLog.Add((lorrevia.com.UCS.Central.TBLErrorExcept_TextLog)wkTBLErrorExcept);
					}
				}
			}
			// Both arrays are always set, possibly empty, so the string overload can sort them
			// without a null check.
			outTBLErrorExcepts_EventLog = dataList_EventLog.ToArray();
			outTBLErrorExcepts_TextLog = dataList_TextLog.ToArray();
		}
	}
}
