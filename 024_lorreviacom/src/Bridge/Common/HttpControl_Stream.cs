/*
 * Opens the content stream of a response, usually one received with headers only, and blocks until
 * the stream is available.
 */
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Net.Http;

namespace lorrevia.com.Bridge.Common
{
    public class HttpControl_Stream : HttpControlBase
    {
        public System.Net.Http.HttpResponseMessage HttpResponseMessage { get; private set; }
        public System.IO.Stream Stream { get; private set; }

        public HttpControl_Stream(System.Net.Http.HttpResponseMessage inHttpResponseMessage)
        {
            this.HttpResponseMessage = inHttpResponseMessage;
        }

        protected override void Func_Call()
        {
            // Stream is assigned inside the lambda and the task's own result is not used. The
            // caller owns the stream; DownloadFile disposes it after copying.
            System.Threading.Tasks.Task.Factory.StartNew<System.IO.Stream>(
                () => this.Stream = this.HttpResponseMessage.Content.ReadAsStreamAsync().Result
                , System.Threading.CancellationToken.None
                , System.Threading.Tasks.TaskCreationOptions.LongRunning
                , System.Threading.Tasks.TaskScheduler.Default).Wait();
        }
    }
}
