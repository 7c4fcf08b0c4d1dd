/*
 * Tests HTTP helpers against a local FileServer that serves a temporary directory holding a
 * 10000-byte data.bin. WebRequestUtil does plain, ranged, head and post requests, and the tests
 * cover a 404, a timeout, a cancel and a retry. WebFileDownloadToFile downloads in ranges checked
 * by sum and xor, and resumes from .temp and .dcf files. WebUploadToFileServer is called from Lua
 * and retries a failed upload. Results arrive on later frames, so the tests wait with
 * Frames.Until, which steps the engine and sleeps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Servers;
using UnityEngine;
using Xunit;

public class HttpTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance per test and disposes it afterwards, so each test gets its own
    /// directory and server.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "files-" + Path.GetRandomFileName());
    readonly FileServer server;
    /// <summary>
    /// Each byte is i * 7 + i / 256 cut to a byte; index 300 gives 2101, stored as 53.
    /// </summary>
    readonly byte[] data = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7 + i / 256)).ToArray();

    public HttpTests()
    {
        Engine.Reset();
        Directory.CreateDirectory(root);
        File.WriteAllBytes(Path.Combine(root, "data.bin"), data);
        server = new FileServer(root);
    }

    public void Dispose() { server.Dispose(); }

    [Fact]
    public void RequestsGetRangesHeadsAndPosts()
    {
        List<HTTPTaskBase> done = new List<HTTPTaskBase>();
        WebRequestUtil.Request(server.Url + "data.bin", t => done.Add(t));
        List<byte> streamed = new List<byte>();
        // The range 100..1099 is inclusive, so 1000 bytes come back with 206. The chunk callback
        // keeps only the first n bytes of each chunk.
        WebRequestUtil.RequestFile(server.Url + "data.bin", (chunk, n, p) => streamed.AddRange(chunk.Take(n)), t => done.Add(t), 100, 1099);
        WebRequestUtil.RequestHead(server.Url + "data.bin", t => done.Add(t));
        Hashtable header = new Hashtable { { "filename", "up.bin" } };
        // The filename header names the stored file, which then holds the three posted bytes.
        WebRequestUtil.PostFile(server.Url, new byte[] { 1, 2, 3 }, header, t => done.Add(t));
        // Later calls pass 2 to get a second attempt, so this request makes one; a 404 returns
        // null data.
        WebRequestUtil.Request(server.Url + "missing.bin", t => done.Add(t), 1);
        Frames.Until(() => done.Count == 5);

        HTTPTaskBase get = done.Find(t => t is RequestTask && t.URL.EndsWith("data.bin"));
        Assert.Equal(200, get.ResponseCode);
        Assert.Equal(data, get.Data);
        HTTPTaskBase range = done.Find(t => t is RequestFileTask);
        Assert.Equal(206, range.ResponseCode);
        Assert.Equal(data.Skip(100).Take(1000), streamed);
        Assert.Equal(10000, done.Find(t => t is RequestHeadTask).RequestContentLength);
        Assert.Equal(200, done.Find(t => t is PostDataTask).ResponseCode);
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(root, "up.bin")));
        HTTPTaskBase missing = done.Find(t => t.URL.EndsWith("missing.bin"));
        Assert.Equal(404, missing.ResponseCode);
        Assert.Null(missing.Data);
    }

    [Fact]
    public void ASilentServerTimesOutAndACancelledTaskEnds()
    {
        // Port 0 picks a free port; nothing ever answers on it.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        try
        {
            string url = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/x";
            HTTPTaskBase finished = null;
            // A 1-second timeout with one attempt ends in error "TimeOut".
            WebRequestUtil.Request(url, t => finished = t, 1, 1f);
            Frames.Until(() => finished != null);
            Assert.True(finished.HasError);
            Assert.Equal("TimeOut", finished.ErrorString);

            HTTPTaskBase cancelled = null;
            // Cancelling after one frame ends the task with an error mentioning abort.
            HTTPTaskBase task = WebRequestUtil.Request(url, t => cancelled = t, 1, 30f);
            Engine.Step();
            WebRequestUtil.CancelTask(task);
            Frames.Until(() => cancelled != null);
            Assert.True(cancelled.HasError);
            Assert.Contains("abort", cancelled.ErrorString, StringComparison.OrdinalIgnoreCase);

            // The first attempt times out and the retry is answered: the task is done.
            TcpListener late = new TcpListener(IPAddress.Loopback, 0);
            late.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)late.LocalEndpoint).Port + "/x";
            // The server thread takes two connections. It ignores the first, then reads the second
            // request and sends a minimal 200 response with the body "ok".
            System.Threading.Tasks.Task.Run(() =>
            {
                using TcpClient first = late.AcceptTcpClient(), second = late.AcceptTcpClient();
                second.GetStream().Read(new byte[4096], 0, 4096);
                second.GetStream().Write(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
            });
            HTTPTaskBase retried = null;
            WebRequestUtil.Request(url, t => retried = t, 2, 1f);
            Frames.Until(() => retried != null);
            Assert.Equal(HTTPTaskBase.TaskStateType.DONE, retried.TaskState);
            Assert.False(retried.HasError);
            Assert.Equal("ok", retried.Text);
            late.Stop();
        }
        finally { silent.Stop(); }
    }

    /// <summary>
    /// Builds the expected check for the inclusive range from..to: a 32-bit byte sum and a byte
    /// xor. With correct false the sum is off by one so the check fails.
    /// </summary>
    internal static WebFileDownloadToFile.WebFileDownloadTaskInfo Range(byte[] d, int from, int to, bool correct = true)
    {
        uint sum = 0; byte xor = 0;
        for (int i = from; i <= to; i++) { sum += d[i]; xor ^= d[i]; }
        return new WebFileDownloadToFile.WebFileDownloadTaskInfo { StartPos = from, EndPos = to, Sum = correct ? sum : sum + 1, Xor = xor };
    }

    [Fact]
    public void RangedDownloadChecksAndResumes()
    {
        string target = Path.Combine(root, "out", "data.bin");
        var ranges = new[] { Range(data, 0, 4999), Range(data, 5000, 9999) };
        WebFileDownloadToFile dl = new WebFileDownloadToFile();
        List<float> progress = new List<float>();
        int finished = 0;
        Assert.True(dl.DownloadFile(server.Url + "data.bin", null, target, ranges, () => finished++, (p, s) => progress.Add(p)));
        Frames.Until(() => dl.IsDone);
        Assert.Equal(1, finished);
        Assert.Equal(WebFileDownloadToFile.ERROR_CODE.OK, dl.ErrorCode);
        Assert.Equal(data, File.ReadAllBytes(target));
        Assert.NotEmpty(progress);
        Assert.True(dl.CheckFile());

        // A half-done download (the first range saved in .temp and .dcf) resumes with the second range only.
        string resumed = Path.Combine(root, "out", "resumed.bin");
        // The .temp file holds the first 5000 bytes. The .dcf marks range one as finished at 5000
        // and range two as unstarted, so only 5000 bytes are fetched.
        byte[] half = new byte[10000];
        Array.Copy(data, half, 5000);
        File.WriteAllBytes(resumed + ".temp", half);
        File.WriteAllText(resumed + ".dcf", "[{\"startPos\":\"0\",\"endPos\":\"4999\",\"currentPos\":\"5000\",\"checkCode\":\"" + ranges[0].Sum + "\",\"xorCheckCode\":\"" + ranges[0].Xor + "\"},"
            + "{\"startPos\":\"5000\",\"endPos\":\"9999\",\"currentPos\":\"5000\",\"checkCode\":\"0\",\"xorCheckCode\":\"0\"}]");
        long before = server.BytesServed;
        WebFileDownloadToFile again = new WebFileDownloadToFile();
        again.DownloadFile(server.Url + "data.bin", null, resumed, ranges, null, null);
        Frames.Until(() => again.IsDone);
        Assert.Equal(WebFileDownloadToFile.ERROR_CODE.OK, again.ErrorCode);
        Assert.Equal(data, File.ReadAllBytes(resumed));
        Assert.Equal(5000, server.BytesServed - before);

        // A cut-off progress file starts the download anew.
        string cut = Path.Combine(root, "out", "cut.bin");
        File.WriteAllBytes(cut + ".temp", half);
        // A truncated .dcf cannot be parsed; the download starts over and still completes.
        File.WriteAllText(cut + ".dcf", "[{\"startPos\":");
        WebFileDownloadToFile anew = new WebFileDownloadToFile();
        anew.DownloadFile(server.Url + "data.bin", null, cut, ranges, null, null);
        Frames.Until(() => anew.IsDone);
        Assert.Equal(WebFileDownloadToFile.ERROR_CODE.OK, anew.ErrorCode);
        Assert.Equal(data, File.ReadAllBytes(cut));
    }

    [Fact]
    public void ABadRangeIsRetriedThenTheDownloadFailsItsCheck()
    {
        string target = Path.Combine(root, "bad", "data.bin");
        var ranges = new[] { Range(data, 0, 4999, false), Range(data, 5000, 9999, false) };
        WebFileDownloadToFile dl = new WebFileDownloadToFile();
        int finished = 0;
        dl.DownloadFile(server.Url + "data.bin", null, target, ranges, () => finished++, null);
        Frames.Until(() => dl.IsDone);
        for (int i = 0; i < 200; i++) { Engine.Step(); System.Threading.Thread.Sleep(1); }
        Assert.Equal(1, finished);
        Assert.Equal(WebFileDownloadToFile.ERROR_CODE.FAIL_CHECKCODE, dl.ErrorCode);
        // Both sums are wrong: each 5000-byte range is fetched twice, 20000 bytes in all. The
        // result is FAIL_CHECKCODE, no target file, and one finish callback even after 200 more
        // frames.
        Assert.Equal(4 * 5000, server.BytesServed);
        Assert.False(File.Exists(target));
    }

    [Fact]
    public void UploadFromLuaRetriesOn601()
    {
        server.FailUploads = 1;
        LuaInterface.LuaState lua = LuaStart.Run(@"
            results = {}
            function Main() end
            function upload(url, id)
              WebUploadToFileServer.Upload(url, 'payload', id, function(ok, key, n) results[#results + 1] = { ok, key, n } end)
            end");
        // One upload is set to fail, and upload 7 is still expected to succeed.
        server.FailUploads = 1;
        lua.GetFunction("upload").Call(server.Url, 7);
        // FreePort gives a port with no server, so upload 8 reports { false, "", 8 }.
        lua.GetFunction("upload").Call("http://127.0.0.1:" + FileServer.FreePort() + "/", 8);
        Engine.Run(120);
        Assert.Equal(2.0, lua.Eval("return #results"));
        // Results are found by the id in r[3], not by order. ok[1] names the stored file, which
        // holds "payload".
        object[] ok = ((LuaInterface.LuaTable)lua.Eval("for _, r in ipairs(results) do if r[3] == 7 then return r end end")).ToArray();
        Assert.Equal(true, ok[0]);
        Assert.Equal("payload", File.ReadAllText(Path.Combine(root, (string)ok[1])));
        object[] failed = ((LuaInterface.LuaTable)lua.Eval("for _, r in ipairs(results) do if r[3] == 8 then return r end end")).ToArray();
        Assert.Equal(new object[] { false, "", 8.0 }, failed);
    }
}
