/*
 * HTTP module that removes the Server, X-AspNet-Version and X-Powered-By headers from each
 * response just before headers are sent. Init keeps the application and hooks
 * PreSendRequestHeaders. Any exception in the handler is written to the first BRGLogWriter as a
 * debug message and not rethrown, so the response still goes out.
 */
using System;
using System.Web;

namespace lorrevia.com.Bridge.HttpModule
{
    public class RemoveHeader : IHttpModule
    {
        private HttpApplication m_HttpApplication = null;


        public void Init(HttpApplication inHttpApplication)
        {
            m_HttpApplication = inHttpApplication;
            m_HttpApplication.PreSendRequestHeaders += OnPreSendRequestHeaders;
        }

        public void Dispose()
        {
        }

        private void OnPreSendRequestHeaders(object sender, EventArgs e)
        {
            try
            {
                // Skips the removal when there is no application or no current request context.
                if (m_HttpApplication == null)
                    return;
                if (m_HttpApplication.Context == null)
                    return;

                HttpResponse r = m_HttpApplication.Response;

                r.Headers.Remove("Server");
                r.Headers.Remove("X-AspNet-Version");
                r.Headers.Remove("X-Powered-By");
            }
            catch (Exception ex)
            {
                Common.BRGLogWriter w = Common.BRGLogWriter.FirstBRGLogWriter;
                w.WriteLogDebugMessage("Remove Header Exception" + Environment.NewLine + Environment.NewLine + Common.UserException.GetExceptionMessage(ex));
            }
        }
    }
}
