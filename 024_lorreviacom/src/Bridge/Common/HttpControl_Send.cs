/*
 * Sends the request message currently held by an HttpClientBase through that client's pooled
 * HttpClient. It blocks until SendAsync completes with its default option, which reads the full
 * response content first.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    public class HttpControl_Send : HttpControlBase
    {
        protected HttpClientBase HttpClientBase { get; private set; }
        /// <summary>
        /// Reading this makes the owning HttpClientBase borrow a pooled client on first use.
        /// </summary>
        protected StackHttpClient StackHttpClient { get { return this.HttpClientBase.StackHttpClient; } }
        protected System.Net.Http.HttpClient HttpClient { get { return this.StackHttpClient.HttpClient; } }
        public System.Net.Http.HttpResponseMessage HttpResponseMessage { get; private set; }


        public HttpControl_Send(HttpClientBase inHttpClientBase)
        {
            this.HttpClientBase = inHttpClientBase;
        }

        protected override void Func_Call()
        {
            System.Net.Http.HttpResponseMessage tmpHttpResponseMessage = null;
            // The send runs on its own long-running task while the caller blocks in Wait, which
            // rethrows any failure wrapped in AggregateException.
            System.Threading.Tasks.Task.Factory.StartNew(
                () => tmpHttpResponseMessage = this.HttpClient.SendAsync(this.HttpClientBase.HttpRequestMessage).Result
                , System.Threading.CancellationToken.None
                , System.Threading.Tasks.TaskCreationOptions.LongRunning
                , System.Threading.Tasks.TaskScheduler.Default).Wait();

            this.HttpResponseMessage = tmpHttpResponseMessage;
        }
    }
}
