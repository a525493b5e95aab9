/*
 * Works like HttpControl_Send but passes an HttpCompletionOption to SendAsync. DownloadFile and
 * one Head overload use it, so with ResponseHeadersRead control comes back once the headers arrive
 * and before the body is read.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace lorrevia.com.Bridge.Common
{
    public class HttpControl_Send_WithOption : HttpControlBase
    {
        protected HttpClientBase HttpClientBase { get; private set; }
        protected StackHttpClient StackHttpClient { get { return this.HttpClientBase.StackHttpClient; } }
        protected System.Net.Http.HttpClient HttpClient { get { return this.StackHttpClient.HttpClient; } }
        /// <summary>
        /// With ResponseHeadersRead the body is still unread on return and must be read or disposed
        /// by whoever holds the response. With ResponseContentRead it is buffered before return.
        /// </summary>
        public System.Net.Http.HttpCompletionOption HttpCompletionOption { get; private set; }
        public System.Net.Http.HttpResponseMessage HttpResponseMessage { get; private set; }


        public HttpControl_Send_WithOption(HttpClientBase inHttpClientBase, System.Net.Http.HttpCompletionOption inHttpCompletionOption)
        {
            this.HttpClientBase = inHttpClientBase;
            this.HttpCompletionOption = inHttpCompletionOption;
        }

        protected override void Func_Call()
        {
            System.Net.Http.HttpResponseMessage tmpHttpResponseMessage = null;
            // Goes through StackHttpClient.HttpClient, the same client the HttpClient property
            // returns, and blocks in Wait just as HttpControl_Send does.
            System.Threading.Tasks.Task.Factory.StartNew(
                () => tmpHttpResponseMessage = this.StackHttpClient.HttpClient.SendAsync(this.HttpClientBase.HttpRequestMessage, this.HttpCompletionOption).Result
                , System.Threading.CancellationToken.None
                , System.Threading.Tasks.TaskCreationOptions.LongRunning
                , System.Threading.Tasks.TaskScheduler.Default).Wait();

            this.HttpResponseMessage = tmpHttpResponseMessage;
        }
    }
}
