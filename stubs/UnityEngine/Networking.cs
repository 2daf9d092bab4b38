// Stand-in for Unity's UnityWebRequest (UnityEngine.Networking): a real HTTP request through one HttpClient, awaited when its operation is first asked whether it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        internal byte[] m_data;

        internal UploadHandler()
        {
        }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            m_data = data;
        }
    }

    public class DownloadHandler
    {
        internal byte[] m_data;

        internal DownloadHandler()
        {
        }

        public string text
        {
            get { return m_data == null ? string.Empty : Encoding.UTF8.GetString(m_data); }
        }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly UnityWebRequest m_request;

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            m_request = request;
        }

        /// <summary>
        /// This blocks until the request finishes and then always reports true, unlike Unity, where
        /// isDone returns false while the request is still in flight.
        /// </summary>
        public override bool isDone
        {
            get
            {
                m_request.WaitForAnswer();
                progress = 1f;
                return true;
            }
        }
    }

    public class UnityWebRequest
    {
        /// <summary>
        /// This shared client cuts off every request after ten seconds, whereas Unity's
        /// UnityWebRequest waits without limit unless its timeout property is set. A timeout or any
        /// other failure in Send ends with responseCode 0.
        /// </summary>
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        readonly List<KeyValuePair<string, string>> m_headers = new List<KeyValuePair<string, string>>();
        Task m_task;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; set; }

        public string method { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public long responseCode { get; private set; }

        public void SetRequestHeader(string name, string value)
        {
            m_headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_task == null)
            {
                m_task = Task.Run(Send);
            }
            return new UnityWebRequestAsyncOperation(this);
        }

        internal void WaitForAnswer()
        {
            if (m_task != null)
            {
                m_task.GetAwaiter().GetResult();
            }
        }

        async Task Send()
        {
            try
            {
                using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    if (uploadHandler != null)
                    {
                        message.Content = new ByteArrayContent(uploadHandler.m_data ?? new byte[0]);
                    }
                    foreach (KeyValuePair<string, string> header in m_headers)
                    {
                        if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            if (message.Content != null)
                            {
                                message.Content.Headers.Remove(header.Key);
                                message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                            }
                        }
                        else
                        {
                            message.Headers.Remove(header.Key);
                            message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                    using (HttpResponseMessage response = await s_client.SendAsync(message).ConfigureAwait(false))
                    {
                        byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        if (downloadHandler != null)
                        {
                            downloadHandler.m_data = body;
                        }
                        responseCode = (long)response.StatusCode;
                    }
                }
            }
            catch (Exception)
            {
                responseCode = 0;
            }
        }
    }
}
