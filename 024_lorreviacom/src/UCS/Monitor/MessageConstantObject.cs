/*
 * Holds a message code with its subject and body, and lets a template wrap either text, replacing
 * the %Subject% or %Body% placeholder with the current value.
 */
namespace lorrevia.com.UCS.Monitor
{
    using System;
    using System.Collections.Generic;
    using lorrevia.com.Bridge.Common;

    /// <summary>
    /// The code, subject and body are set in the constructor; only the two Replace methods change
    /// the subject and body afterwards.
    /// </summary>
    public class MessageConstantObject
    {
        public string MessageCD { get; private set; }
        public string Subject { get; private set; }
        public string Body { get; private set; }

        public void ReplaceSubject4Template(string inTemplateSubject)
        {
            // A template that is only the placeholder, in any letter case, would give back the
            // same subject, so nothing is done.
            if (String.Compare(inTemplateSubject, "%Subject%", true) == 0)
                return;

            Dictionary<string, string> replacePairs = new Dictionary<string, string>();
            replacePairs.Add("%Subject%", this.Subject);
            // The text around the placeholder is kept; for example, the template "[Alert]
            // %Subject%" with the subject "Disk full" gives "[Alert] Disk full".
            this.Subject = inTemplateSubject.StringReplace(replacePairs, true);
        }

        public void ReplaceBodyTemplate(string inTemplateBody)
        {
            // As with the subject, a template that is only the placeholder leaves the body
            // unchanged.
            if (String.Compare(inTemplateBody, "%Body%", true) == 0)
                return;

            Dictionary<string, string> replacePairs = new Dictionary<string, string>();
            replacePairs.Add("%Body%", this.Body);
            // The body is replaced in place, so a second call wraps the already wrapped body
            // again.
            this.Body = inTemplateBody.StringReplace(replacePairs, true);
        }

        public MessageConstantObject(string inMessageCD, string inSubject, string inBody)
        {
            this.MessageCD = inMessageCD;
            this.Subject = inSubject;
            this.Body = inBody;
        }
    }
}
