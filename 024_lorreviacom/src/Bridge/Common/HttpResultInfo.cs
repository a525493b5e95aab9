/*
 * Captures the outcome of one request made through an HttpClientBase. The method and URI come from
 * the client's Last values, alongside the status code and the body read as a string, plus two
 * ready-made error texts built from them. EditHttpStatus formats a status as name followed by the
 * number in parentheses. The static content readers wrap blocking HttpControl response readers.
 */
using lorrevia.com.Bridge.Common;
using System;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net;

namespace lorrevia.com.Bridge.Common
{
    public class HttpResultInfo
    {
        /// <summary>
        /// Example: 404 gives "NotFound(404)". 429 is spelled out because Enum.ToString on a value
        /// the enum has no name for returns the digits, which would give "429(429)".
        /// </summary>
        public static string EditHttpStatus(HttpStatusCode inHttpStatus)
        {
            int tmpHttpStatusCode = (int)inHttpStatus;
            StringBuilder tmpSB = new StringBuilder();
            if (tmpHttpStatusCode == 429) tmpSB.Append("Too Many Requests");
            else tmpSB.Append(inHttpStatus.ToString());
            tmpSB.Append("(");
            tmpSB.Append(tmpHttpStatusCode.ToString());
            tmpSB.Append(")");
            return tmpSB.ToString();
        }

        public System.Net.Http.HttpResponseMessage HttpResponseMessage { get; private set; }
        public System.Net.Http.HttpMethod RequestMethod { get; private set; }
        public System.Uri RequestUri { get; private set; }
        public System.Net.HttpStatusCode HttpStatus { get; private set; }
        /// <summary>
        /// Compares against the raw value 429, so it works whether or not the enum names that code.
        /// </summary>
        public bool HttpStatus_TooManyRequest { get { if (this.HttpStatus == (HttpStatusCode)429) return true; return false; } }
        public string Content { get; private set; }
        public virtual string ExceptionMessage
        {
            get
            {
                var tmpSB = new StringBuilder();
                tmpSB.Append("Rest API Http Status Error" + Environment.NewLine);
                tmpSB.Append("URL : " + this.RequestUri.ToString() + "(" + this.RequestMethod.ToString() + ")" + Environment.NewLine);
                tmpSB.Append("Http Status : " + HttpResultInfo.EditHttpStatus(this.HttpStatus) + Environment.NewLine);
                // The blank line and the body are added only when the body is non-empty; otherwise
                // the text ends right after the status line.
                if (this.Content.Length != 0)
                {
                    tmpSB.Append(Environment.NewLine);
                    tmpSB.Append(this.Content);
                }
                return tmpSB.ToString();
            }
        }
        public virtual string ExceptionMessage_Simple
        {
            get
            {
                var tmpSB = new StringBuilder();
                tmpSB.Append(HttpResultInfo.EditHttpStatus(this.HttpStatus));
                if (this.Content.Length != 0)
                {
                    tmpSB.Append(Environment.NewLine);
                    tmpSB.Append(this.Content);
                }
                return tmpSB.ToString();
            }
        }

        /// <summary>
        /// Must be built before the client issues another request, since RequestMethod and
        /// RequestUri are copied from its LastHttpMethod and LastUri rather than from the response.
        /// The body is read here, synchronously.
        /// </summary>
        public HttpResultInfo(HttpClientBase inHttpClientBase, System.Net.Http.HttpResponseMessage inHttpResponseMessage)
        {
            this.HttpResponseMessage = inHttpResponseMessage;
            this.RequestMethod = inHttpClientBase.LastHttpMethod;
            this.RequestUri = inHttpClientBase.LastUri;
            this.HttpStatus = inHttpResponseMessage.StatusCode;
            this.Content = HttpResultInfo.GetContentString(inHttpResponseMessage);
        }

        public static string GetContentString(System.Net.Http.HttpResponseMessage inHttpResponseMessage)
        {
            using (HttpControl_ContentString_Response tmpHttpControl = new HttpControl_ContentString_Response(inHttpResponseMessage))
            {
                tmpHttpControl.Run();
                return tmpHttpControl.ContentString;
            }
        }

        public static byte[] GetContentBytes(System.Net.Http.HttpResponseMessage inHttpResponseMessage)
        {
            using (HttpControl_ContentBytes_Response tmpHttpControl = new HttpControl_ContentBytes_Response(inHttpResponseMessage))
            {
                tmpHttpControl.Run();
                return tmpHttpControl.ContentBytes;
            }
        }
    }
}
