// Stands in for UnityEngine.Networking: UnityWebRequest really sends its HTTP POST (the form's
// fields, url-encoded) with System.Net.Http; the operation is done when the response arrives.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        static readonly List<Task> sending = new List<Task>();

        string uri;
        WWWForm form;

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest { uri = uri, form = formData };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task send = Send();
            sending.Add(send);
            return new UnityWebRequestAsyncOperation(send);
        }

        /// <summary>The host waits for the requests still on their way before it ends (frames here take no real time).</summary>
        public static void WaitForSent(TimeSpan timeout) => Task.WaitAll(sending.ToArray(), timeout);

        async Task Send()
        {
            try
            {
                using (FormUrlEncodedContent content = new FormUrlEncodedContent(form.fields))
                using (await client.PostAsync(uri, content).ConfigureAwait(false))
                {
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is InvalidOperationException || e is UriFormatException)
            {
                Console.WriteLine("UnityWebRequest: " + e.Message);
            }
        }

        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly Task sending;

        internal UnityWebRequestAsyncOperation(Task sending)
        {
            this.sending = sending;
        }

        public override bool isDone
        {
            get { return sending.IsCompleted; }
        }

        public override float progress
        {
            get { return sending.IsCompleted ? 1f : 0f; }
        }
    }
}
