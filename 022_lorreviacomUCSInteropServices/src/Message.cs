/*
 * Writes an error message to the monitor as an Interop watcher entry. Every overload resolves both
 * owner ID and owner code before reaching the three-argument version. That version requires an
 * installed agent, and it lets only a universal-owner agent write on behalf of another owner.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.InteropServices {
	public class Message {
		#region Interface Members(IF)

		/// <summary>
		/// Defaults to the agent's own owner, so the owner check below always passes.
		/// </summary>
		public static void WriteErrorMessage(string inMessage) {
			Message.WriteErrorMessage(INIAgentENV.OwnerID, INIAgentENV.OwnerCD, inMessage);
		}

		/// <summary>
		/// Derives the owner ID from the given code.
		/// </summary>
		public static void WriteErrorMessage(string inOwnerCD, string inMessage) {
			Message.WriteErrorMessage(Code_OwnerCD.GetID(inOwnerCD), inOwnerCD, inMessage);
		}

		public static void WriteErrorMessage(string inOwnerID, string inOwnerCD, string inMessage) {
			if (INIAgentENV.OwnerCD.Length == 0) {
				throw new UserException("Invalid UCS Environments. Not Install. UCSInterop");
			}

			MNTErrorMessage mnt = new MNTErrorMessage(WatcherTypeCode.Exe_Interop, inOwnerID, inOwnerCD, string.Empty, inMessage);
			// For example, a non-universal agent passing another owner's ID throws here.
			if (inOwnerID != INIAgentENV.OwnerID && !INIAgentENV.IsUniversalOwner) {
				throw new UserException("Invalid UCS Environments. Not Universal Owner. UCSInterop");
			}
			mnt.SaveUCSMonitorFile();
		}

		#endregion
	}
}
