/*
 * Four HttpControlBase subclasses each wrap one request or response message, and in Func_Call they
 * read its whole content into ContentBytes or ContentString. The read runs as a long-running task
 * on the default scheduler while the caller blocks on Wait. The ReadAs...Async result is therefore
 * taken through .Result on a worker thread rather than on the calling thread. The content property
 * stays null until Func_Call has run to completion.
 */
using System.Net.Http;
using System.Threading.Tasks;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    ///=====================================================
    /// Class HttpControl_xxx_<Request,Response>
    /// <summary>
    /// HttpControl調査Unit Test用
    /// HttpContext.Send関連帯域内のHttpServer送受信データを取得する。
    /// </summary>
    public class HttpControl_ContentBytes_Response : HttpControlBase
    {
        public HttpResponseMessage HttpResponseMessage { get; private set; }

        public byte[] ContentBytes { get; private set; }

        public HttpControl_ContentBytes_Response(
            HttpResponseMessage inHttpResponseMessage)
        {
            HttpResponseMessage = inHttpResponseMessage;
        }

        protected override void Func_Call()
        {
            // Wait rethrows any failure of the read, such as a null Content, wrapped in an
            // AggregateException. ContentBytes is assigned inside the task, before Wait returns.
            Task.Factory.StartNew<byte[]>(() => ContentBytes = HttpResponseMessage.Content.ReadAsByteArrayAsync().Result,
                                          CancellationToken.None,
                                          TaskCreationOptions.LongRunning,
                                          TaskScheduler.Default).Wait();
        }
    }

    public class HttpControl_ContentString_Request : HttpControlBase
    {
        public HttpRequestMessage HttpRequestMessage { get; private set; }

        public string ContentString { get; private set; }
        public HttpControl_ContentString_Request(
            HttpRequestMessage inHttpRequestMessage)
        {
            HttpRequestMessage = inHttpRequestMessage;
        }

        protected override void Func_Call()
        {
            // The request body is decoded by ReadAsStringAsync with the charset that its content
            // headers give; a failed read leaves ContentString null.
            Task.Factory.StartNew<string>(() => ContentString = HttpRequestMessage.Content.ReadAsStringAsync().Result,
                                          CancellationToken.None,
                                          TaskCreationOptions.LongRunning,
                                          TaskScheduler.Default).Wait();
        }
    }

    public class HttpControl_ContentString_Response : HttpControlBase
    {
        public HttpResponseMessage HttpResponseMessage { get; private set; }

        public string ContentString { get; private set; }

        public HttpControl_ContentString_Response(
            HttpResponseMessage inHttpResponseMessage)
        {
            HttpResponseMessage = inHttpResponseMessage;
        }

        protected override void Func_Call()
        {
            // Same pattern as the request variant: the string is only set when the read finishes,
            // and an exception from it reaches the caller through Wait.
            Task.Factory.StartNew<string>(() => ContentString = HttpResponseMessage.Content.ReadAsStringAsync().Result,
                                          CancellationToken.None,
                                          TaskCreationOptions.LongRunning,
                                          TaskScheduler.Default).Wait();
        }
    }

    public class HttpControl_ContentBytes_Request : HttpControlBase
    {
        public HttpRequestMessage HttpRequestMessage { get; private set; }

        public byte[] ContentBytes { get; private set; }

        public HttpControl_ContentBytes_Request(
            HttpRequestMessage inHttpRequestMessage)
        {
            HttpRequestMessage = inHttpRequestMessage;
        }

        protected override void Func_Call()
        {
            // As in the other three classes, the assignment happens inside the task, so
            // ContentBytes is set only when Wait returns without an exception.
            Task.Factory.StartNew<byte[]>(() => ContentBytes = HttpRequestMessage.Content.ReadAsByteArrayAsync().Result,
                                          CancellationToken.None,
                                          TaskCreationOptions.LongRunning,
                                          TaskScheduler.Default).Wait();
        }
    }
}
