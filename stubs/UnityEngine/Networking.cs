// Stand-in for the Unity engine's web requests (UnityEngine.Networking, WWW), really sending over
// .NET's HttpClient. The transfer runs in the background; headers and body chunks reach the
// download handler on the main thread in the frame loop (Engine.OnFrame), and isDone turns true
// once all of them have been handed on, as the engine does.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        static readonly List<UnityWebRequest> active = new List<UnityWebRequest>();
        static bool hooked;

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        readonly Dictionary<string, string> responseHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentQueue<byte[]> chunks = new ConcurrentQueue<byte[]>();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool headersIn, finished, lengthSent;
        string failure;

        public string method { get; set; } = "GET";
        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isDone { get; private set; }
        /// <summary>True for a system error (no connection, aborted), not for an HTTP error code.</summary>
        public bool isError { get; private set; }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public ulong downloadedBytes { get; private set; }
        public ulong uploadedBytes { get; private set; }

        public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }
        public string GetResponseHeader(string name) { return responseHeaders.TryGetValue(name, out string v) ? v : null; }

        public AsyncOperation Send()
        {
            Uri uri = new Uri(url);
            HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), uri);
            byte[] body = uploadHandler != null ? uploadHandler.data : null;
            if (body != null)
            {
                request.Content = new ByteArrayContent(body);
                // When the upload handler has no content type, this stub sends no Content-Type
                // header, whereas Unity sends application/octet-stream.
                if (uploadHandler.contentType != null) request.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
            }
            foreach (KeyValuePair<string, string> h in requestHeaders)
                if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            lock (active)
            {
                active.Add(this);
                if (!hooked) { hooked = true; Engine.OnFrame += Pump; }
            }
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
                    {
                        uploadedBytes = (ulong)(body != null ? body.Length : 0);
                        responseCode = (long)response.StatusCode;
                        foreach (var h in response.Headers) responseHeaders[h.Key] = string.Join(",", h.Value);
                        foreach (var h in response.Content.Headers) responseHeaders[h.Key] = string.Join(",", h.Value);
                        headersIn = true;
                        using (Stream s = await response.Content.ReadAsStreamAsync(cancel.Token))
                        {
                            byte[] buffer = new byte[16384];
                            int n;
                            while ((n = await s.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0)
                            {
                                byte[] chunk = new byte[n];
                                Buffer.BlockCopy(buffer, 0, chunk, 0, n);
                                chunks.Enqueue(chunk);
                            }
                        }
                    }
                }
                catch (OperationCanceledException) { failure = "Request aborted"; }
                catch (Exception e) { failure = e.InnerException != null ? e.InnerException.Message : e.Message; }
                finished = true;
            });
            return new AsyncOperation(() => isDone);
        }

        /// <summary>Hands what has arrived to the download handler (main thread, once a frame).</summary>
        static void Pump()
        {
            UnityWebRequest[] now;
            lock (active) now = active.ToArray();
            foreach (UnityWebRequest r in now) r.Deliver();
        }

        void Deliver()
        {
            if (isDone) return;
            bool wasFinished = finished;
            if (headersIn && !lengthSent)
            {
                lengthSent = true;
                if (downloadHandler != null && long.TryParse(GetResponseHeader("Content-Length"), out long length)) downloadHandler.ContentLength((int)length);
            }
            while (chunks.TryDequeue(out byte[] chunk))
            {
                downloadedBytes += (ulong)chunk.Length;
                if (downloadHandler != null) downloadHandler.Receive(chunk);
            }
            if (!wasFinished) return;
            if (failure != null) { isError = true; error = failure; }
            else if (downloadHandler != null) downloadHandler.Complete();
            isDone = true;
            lock (active) active.Remove(this);
        }

        public void Abort()
        {
            cancel.Cancel();
            isError = true;
            error = "Request aborted";
            isDone = true;
            lock (active) active.Remove(this);
        }

        public void Dispose()
        {
            if (!isDone) Abort();
        }
    }

    public abstract class DownloadHandler : IDisposable
    {
        public byte[] data { get { return GetData(); } }
        public string text { get { byte[] d = GetData(); return d == null ? null : System.Text.Encoding.UTF8.GetString(d); } }
        public bool isDone { get; private set; }
        protected virtual byte[] GetData() { return null; }
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void ReceiveContentLength(int contentLength) { }
        protected virtual float GetProgress() { return 0f; }
        protected virtual void CompleteContent() { }
        internal virtual void Receive(byte[] chunk) { ReceiveData(chunk, chunk.Length); }
        internal void ContentLength(int length) { ReceiveContentLength(length); }
        internal void Complete() { isDone = true; CompleteContent(); }
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
        readonly MemoryStream buffer = new MemoryStream();
        protected override byte[] GetData() { return buffer.ToArray(); }
        protected override bool ReceiveData(byte[] data, int dataLength) { buffer.Write(data, 0, dataLength); return true; }
    }

    /// <summary>Hands the body to ReceiveData through one reused buffer (the preallocated one when given).</summary>
    public class DownloadHandlerScript : DownloadHandler
    {
        readonly byte[] preallocated;
        public DownloadHandlerScript() { }
        public DownloadHandlerScript(byte[] preallocatedBuffer) { preallocated = preallocatedBuffer; }
        internal override void Receive(byte[] chunk)
        {
            if (preallocated == null || preallocated.Length == 0) { ReceiveData(chunk, chunk.Length); return; }
            for (int at = 0; at < chunk.Length; at += preallocated.Length)
            {
                int n = Math.Min(preallocated.Length, chunk.Length - at);
                Buffer.BlockCopy(chunk, at, preallocated, 0, n);
                ReceiveData(preallocated, n);
            }
        }
    }

    public abstract class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : CustomYieldInstruction
    {
        readonly Func<bool> done;
        internal AsyncOperation(Func<bool> done) { this.done = done; }
        public bool isDone { get { return done(); } }
        public override bool keepWaiting { get { return !done(); } }
    }

    /// <summary>Reads a file:// (any number of slashes before an absolute path, as the engine takes it; or a plain path) or http:// url in the background; `yield return www` waits for it.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient(new System.Net.Http.SocketsHttpHandler { UseProxy = false });
        volatile bool done;
        byte[] _bytes;

        public WWW(string url)
        {
            this.url = url;
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("http://") || url.StartsWith("https://")) _bytes = await client.GetByteArrayAsync(url);
                    else _bytes = File.ReadAllBytes(url.StartsWith("file://") ? "/" + url.Substring("file://".Length).TrimStart('/') : url);
                }
                catch (Exception e) { error = e.Message; }
                done = true;
            });
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public string error { get; private set; }
        public byte[] bytes { get { return _bytes; } }
        public string text { get { return _bytes == null ? "" : System.Text.Encoding.UTF8.GetString(_bytes); } }
        public override bool keepWaiting { get { return !done; } }
        public void Dispose() { }
    }
}
