// Stand-in for Unity's WWW and WWWForm (UnityEngine): a real HTTP request, posted when a form is given,
// that a coroutine can wait on. responseHeaders holds the reply's headers.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public byte[] data
        {
            get { return new FormUrlEncodedContent(fields).ReadAsByteArrayAsync().Result; }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        public string text { get; private set; }
        public string error { get; private set; }
        public Dictionary<string, string> responseHeaders { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        // The frames the host runs are faster than the network, so a waiting frame gives the reply
        // up to the client's timeout to arrive.
        public override bool keepWaiting { get { task.Wait(client.Timeout); return !isDone; } }

        public WWW(string url, WWWForm form)
        {
            text = "";
            responseHeaders = new Dictionary<string, string>();
            task = Send(url, form);
        }

        async Task Send(string address, WWWForm form)
        {
            try
            {
                HttpResponseMessage reply = form == null
                    ? await client.GetAsync(address).ConfigureAwait(false)
                    : await client.PostAsync(address, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                foreach (KeyValuePair<string, IEnumerable<string>> h in reply.Headers)
                    responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                foreach (KeyValuePair<string, IEnumerable<string>> h in reply.Content.Headers)
                    responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                text = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }

        public void Dispose() { }
    }
}
