/*
 * Builds one process-wide list of message resources, one per fixed message code. Each resource
 * reads its subject and body text when it is created and its title on first read, all from
 * UCSMonitorComResource labels derived from the code. Lookup upper-cases the requested code and
 * scans the list; it returns null when nothing matches. Two flags sort codes into transporter and
 * kicker groups by prefix.
 */
using System;

namespace lorrevia.com.UCS.Resource
{
    public class MessageResource
    {
        /// <summary>
        /// Built on the first read of MessageResources and reused for the rest of the process.
        /// </summary>
        static private MessageResource[] s_MessageResources = null;
        static public MessageResource[] MessageResources
        {
            get
            {
                if (s_MessageResources == null)
                {
                    var codes = doGetMessageCDs();
                    var ms = new MessageResource[codes.Length];
                    for (int i = 0; i < codes.Length; i++) ms[i] = new MessageResource(codes[i]);
                    s_MessageResources = ms;
                }
                return s_MessageResources;
            }
        }

        /// <summary>
        /// "0010-010-a" is upper-cased to "0010-010-A" and matches. A code that is not in the list
        /// returns null, and a null argument throws from ToUpper.
        /// </summary>
        static public MessageResource GetMessageResource(string inMessgeCD)
        {
            var CD = inMessgeCD.ToUpper();
            foreach (var m in MessageResources) if (m.MessageCD == CD) return m;
            return ( null);
        }

        static private string[] doGetMessageCDs()
        {
            // The array order becomes the order of MessageResources. The codes use only digits,
            // hyphens and upper-case letters, so the upper-casing in GetMessageResource can match
            // them.
            return new string[] {
    "0000-000-X",
    "0010-010-A",
    "0010-010-B",
    "0010-010-C",
    "0010-010-D",
    "0010-011-A",
    "0010-020-A",
    "0010-020-B",
    "0010-020-C",
    "0010-020-D",
    "0010-021-A",
    "0010-030-A",
    "0010-030-B",
    "0010-030-C",
    "0010-030-D",
    "0010-031-A",
    "0010-900-A",
    "0010-900-B",
    "0010-900-C",
    "0010-900-D",
    "0010-910-A",
    "0010-910-B",
    "0010-910-C",
    "0010-910-D",
    "0010-920-A",
    "0010-920-B",
    "0010-920-C",
    "0010-920-D",
    "0020-010-A",
    "0020-020-A",
    "0030-010-A",
    "0030-010-B",
    "0030-010-C",
    "0030-010-D",
    "0040-010-A",
    "0040-010-B",
    "0050-010-A",
    "0050-010-B",
    "0060-010-A",
    "0060-010-B",
    "0060-010-C",
    "0060-010-D",
    "0070-010-A",
    "0070-010-B",
    "0070-010-C",
    "0070-010-D",
    "0080-010-A",
    "0080-010-B",
    "0080-010-C",
    "0080-010-D",
    "0090-010-A",
    "0090-010-B",
    "0090-010-C",
    "0090-010-D",
    "0100-010-A",
    "0110-010-A",
    "0110-020-A",
    "0110-030-C",
    "0110-040-C",
    "0110-050-D",
    "0110-060-D",
    "0120-010-A",
    "0120-010-B",
    "0130-010-A",
    "0130-010-B",
    "0200-010-A",
    "0200-010-B",
    "0200-010-C",
    "0200-010-D",
    "9901-100-C",
    "9901-200-A",
    "9901-210-A",
    "9901-300-A",
    "9901-300-B",
    "9901-400-A",
    "9901-410-A",
    "9901-500-A",
    "9901-600-A",
    "9901-600-B",
    "9901-601-A",
    "9901-601-B",
    "9901-610-A",
    "9901-620-A",
    "9901-630-A",
    "9901-631-C",
    "9901-632-A",
    "9901-640-A",
    "9901-690-B",
    "9901-691-A",
    "9901-900-A",
    "9901-901-C",
};
        }


        public string MessageCD { get; private set; }
        public string MessageResourceID { get; private set; }
        private string m_Title = null;
        public string Title
        {
            get
            {
                // If GetMessage returns null, the cache stays null and the lookup repeats on the
                // next read.
                if (m_Title == null)
                {
                    string label = (MessageResourceID + "_Title");
                    m_Title = UCSMonitorComResource.MyResource.GetMessage(label);
                }

                return m_Title;
            }
        }

        public string Subject { get; private set; }
        public string Body { get; private set; }

        public bool ForTranspoter
        {
            get
            {
                // Codes starting "9901-4" or "9901-5" qualify, so "9901-410-A" is true and
                // "9901-600-A" is false.
                if (MessageCD.StartsWith("9901-4")) return true;
                if (MessageCD.StartsWith("9901-5")) return true;
                return false;
            }
        }
        public bool ForKicker
        {
            get
            {
                // Any "9901-6" code qualifies, including "9901-601-B" and "9901-690-B".
                if (MessageCD.StartsWith("9901-6")) return true;
                return false;
            }
        }

        public MessageResource(string inMessageCD)
        {
            MessageCD = inMessageCD;
            // "0010-010-A" becomes "msg0010_010_A". The Subject, Body and Title labels append
            // "_Subject", "_Body" and "_Title" to it.
            MessageResourceID = "msg" + inMessageCD.Replace("-", "_");

            string subjectLabel = (MessageResourceID + "_Subject");
            // Subject and body are looked up here in the constructor, so building MessageResources
            // performs two resource lookups for every code.
            Subject = UCSMonitorComResource.MyResource.GetMessage(subjectLabel);

            string bodyLabel = (MessageResourceID + "_Body");
            Body = UCSMonitorComResource.MyResource.GetMessage(bodyLabel);
        }
    }
}
