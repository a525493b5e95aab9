/*
 * Performs a blocking GET on a caller-supplied HttpClient and leaves the response in
 * HttpResponseMessage after Run.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    public class HttpControl_Get : HttpControlBase
    {
        public System.Net.Http.HttpClient HttpClient { get; private set; }
        public System.Uri Uri { get; private set; }
        public System.Net.Http.HttpResponseMessage HttpResponseMessage { get; private set; }

        public HttpControl_Get(System.Net.Http.HttpClient inHttpClinet, System.Uri inUri)
        {
            this.HttpClient = inHttpClinet;
            this.Uri = inUri;
        }

        protected override void Func_Call()
        {
            System.Net.Http.HttpResponseMessage tmpHttpResponseMessage = null;
            // GetAsync runs inside a long-running task on the default scheduler while the caller
            // blocks in Wait, so the async call's continuations never need the caller's
            // synchronization context. A failure surfaces from Wait as an AggregateException.
            System.Threading.Tasks.Task.Factory.StartNew(
                () => tmpHttpResponseMessage = this.HttpClient.GetAsync(this.Uri).Result
                , System.Threading.CancellationToken.None
                , System.Threading.Tasks.TaskCreationOptions.LongRunning
                , System.Threading.Tasks.TaskScheduler.Default).Wait();

            this.HttpResponseMessage = tmpHttpResponseMessage;
        }
    }
}
