/*
 * Maintains the list of service names to watch through a read-modify-write cycle. Each cycle
 * reloads INIServiceWatch, edits ServiceNames and saves it. Add and remove share one named
 * WaitMutex, so the two operations do not interleave. Adding a name that is already present, or
 * removing one that is absent, returns without saving.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace lorrevia.com.UCS.InteropServices {
	public class WatchService {
		/// <summary>
		/// Shared by both methods so their updates are serialized.
		/// </summary>
		private const string c_MutexName = "lorrevia.com.UCS.InteropServices.Watch";

		#region Interface Member(IF)

		public static void AddWatchService(string inServiceName) {
			// Only existing services can be added. Removal has no such check.
			if (NTService.GetServiceController(inServiceName) == null) {
				throw new UserException("Service Name Not Found:" + inServiceName);
			}

			using (new WaitMutex(c_MutexName)) {
				// Reloading inside the lock keeps another writer's saved changes from being
				// overwritten.
				INIServiceWatch.Refresh();

				if (INIServiceWatch.FindServiceName(inServiceName)) {
					return;
				}

				// For example, with two names the new array has three slots: the copies fill
				// indexes 0 and 1, and the new name goes at index 2.
				string[] serviceNames = new string[INIServiceWatch.ServiceNames.Length + 1];
				if (INIServiceWatch.ServiceNames.Length != 0) {
					Array.Copy(INIServiceWatch.ServiceNames, 0, serviceNames, 0, INIServiceWatch.ServiceNames.Length);
				}
				serviceNames[serviceNames.Length - 1] = inServiceName;

				INIServiceWatch.ServiceNames = serviceNames;
				INIServiceWatch.Save();
			}
		}

		public static void RemoveWatchService(string inServiceName) {
			using (new WaitMutex(c_MutexName)) {
				INIServiceWatch.Refresh();

				if (!INIServiceWatch.FindServiceName(inServiceName)) {
					return;
				}

				// The comparison ignores case, so every matching entry is dropped, such as both
				// "Spooler" and "SPOOLER".
				string lowerName = inServiceName.ToLower();
				System.Collections.Generic.List<string> serviceNameList = new System.Collections.Generic.List<string>();
				foreach (string name in INIServiceWatch.ServiceNames) {
					if (name.ToLower() == lowerName) {
						continue;
					}
					serviceNameList.Add(name);
				}
				INIServiceWatch.ServiceNames = serviceNameList.ToArray();
				INIServiceWatch.Save();
			}
		}

		#endregion
	} 
} 
