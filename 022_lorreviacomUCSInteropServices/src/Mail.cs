/*
 * Validates that SMTP settings are enabled, then turns a mail request into a MailFile and saves
 * it. The public Send overloads all funnel into the eight-argument version: missing owner codes
 * become empty strings, and missing attachments become empty arrays. No message is handed to a
 * mail server in this code.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.InteropServices {
	public class Mail {
		#region Interface Members(IF)

		/// <summary>
		/// Shortest form: there is no owner code and no attachments.
		/// </summary>
		public static void Send(string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody) {
			Mail.Send(string.Empty, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, new string[] { });
		}

		public static void Send(string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody, string[] inAttachFilePaths) {
			Mail.Send(string.Empty, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, inAttachFilePaths);
		}

		public static void Send(string inOwnerCD, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody) {
			Mail.Send(inOwnerCD, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, new string[] { });
		}

		public static void Send(string inOwnerCD, string inFrom, string[] inTos, string[] inCCs, string[] inBCCs, string inSubject, string inBody, string[] inAttachFilePaths) {
			// Reject the request before building anything when this server's settings disable
			// SMTP.
			if (!INIConditionSRV.INIInstance.UseSMTP) {
				throw new UserException("This Server does not have E-mail Settings.");
			}

			// Only the saved MailFile carries the message onward.
			MailFile mailFile = new MailFile(inOwnerCD, inFrom, inTos, inCCs, inBCCs, inSubject, inBody, inAttachFilePaths);
			mailFile.Save();
		}

		#endregion
	} 
} 
