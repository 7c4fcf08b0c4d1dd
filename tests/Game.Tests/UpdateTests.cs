/*
 * Tests the resource, file and update pipeline: packed BD*.dat archives, the zip and gzip helpers,
 * the background decompressor, version and config settings, the background watch, and the
 * hot-update flow driven from Lua against a local FileServer. Zip and WriteArchive build inputs in
 * memory or on disk. Folders points Unity's persistent and streaming paths at a fresh folder for
 * tests that touch files. HotUpdateTests serves a published version.json with configs, patches and
 * a package, and a Lua handler moves the UpdateManager on from event to event, recording each
 * event name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

public class UpdateTests
{
    /// <summary>
    /// Builds a zip with one text entry per pair. The archive is disposed before ToArray so that
    /// its central directory gets written, and leaveOpen keeps the MemoryStream usable for that
    /// read.
    /// </summary>
    internal static byte[] Zip(params (string name, string text)[] entries)
    {
        MemoryStream m = new MemoryStream();
        using (ZipArchive zip = new ZipArchive(m, ZipArchiveMode.Create, true))
            foreach (var (name, text) in entries)
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(text);
        return m.ToArray();
    }

    /// <summary>A BD*.dat archive: the index's length, the index (total, count, then name, offset, size, data file, offset in it), then the data.</summary>
    internal static void WriteArchive(string path, params (string name, byte[] data)[] files)
    {
        // Each index entry records this file's own name as its data file, so renaming the archive
        // later leaves the index pointing at the old name.
        string dataFile = Path.GetFileNameWithoutExtension(path);
        int indexLength = 8;
        // The index starts with 8 bytes for the two counts. Each entry then adds 4 bytes of name
        // length, the name, 12 bytes for offset, size and data-file name length, the data-file
        // name, and a 4-byte absolute offset. For BD0 with ui/main.ab and deps this gives 8 +
        // (4+10+12+4+3) + (4+4+12+4+3) = 68. dataFile.Length counts chars, which equals its byte
        // count for ASCII names such as BD0.
        foreach (var f in files) indexLength += 4 + Encoding.UTF8.GetByteCount(f.name) + 12 + 4 + dataFile.Length;
        MemoryStream index = new MemoryStream();
        BinaryWriter w = new BinaryWriter(index);
        w.Write((uint)files.Length); w.Write((uint)files.Length);
        int offset = 0;
        foreach (var f in files)
        {
            w.Write(Encoding.UTF8.GetByteCount(f.name)); w.Write(Encoding.UTF8.GetBytes(f.name));
            w.Write((uint)offset); w.Write((uint)f.data.Length);
            w.Write(dataFile.Length); w.Write(Encoding.UTF8.GetBytes(dataFile));
            // This is the position in the whole file: past the 4-byte length prefix and the index.
            // With the 68-byte index above, the first entry's data starts at 72.
            w.Write((uint)(4 + indexLength + offset));
            offset += f.data.Length;
        }
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (FileStream fs = File.Create(path))
        {
            fs.Write(BitConverter.GetBytes(indexLength));
            fs.Write(index.ToArray());
            foreach (var f in files) fs.Write(f.data);
        }
    }

    /// <summary>Fresh data folders for the app.</summary>
    internal static string Folders()
    {
        // Each call gives a new root, so tests never see each other's files. The streaming folder
        // is only created later, by WriteArchive or by the test itself.
        string root = LuaStart.Folder();
        Application.persistentDataPath = Path.Combine(root, "persistent");
        Application.streamingAssetsPath = Path.Combine(root, "streaming");
        Directory.CreateDirectory(Application.persistentDataPath);
        return root;
    }

    [Fact]
    public void PackedResourcesAreReadInnerThenOuterAndRefreshed()
    {
        Folders();
        // BD0 in streaming assets is the inner archive and BD1 in the data path is the outer one.
        // Both hold ui/main.ab, each with different text.
        WriteArchive(Application.streamingAssetsPath + "/BD0.dat", ("ui/main.ab", Zip(("main.txt", "inner main"))),
            ("deps", Zip(("deps.txt", "{\"ui/main.ab\": [\"ui/common.ab\"]}"))));
        WriteArchive(Util.DataPath + "BD1.dat", ("ui/common.ab", Zip(("common.txt", "outer common"))), ("ui/main.ab", Zip(("main.txt", "patched main"))));
        LuaStart.Run("");
        ResourceManager res = LuaHelper.GetResManager();
        res.readOuter = true;
        string text = null;
        // With readOuter set, the outer copy wins, and the mixed-case name still finds the
        // lowercase entry. The callback runs before LoadAsset returns, since text is checked
        // straight after.
        res.LoadAsset<TextAsset>("UI/Main.ab", new[] { "main" }, objs => text = ((TextAsset)objs[0]).text);
        Assert.Equal("patched main", text);

        bool ready = false;
        // The manifest lists ui/common.ab as a dependency of ui/main.ab. ready is already set by
        // the time Initialize returns.
        JsonManifest.Initialize("deps", () => ready = true);
        Assert.True(ready);
        res.UnloadAssetBundle("ui/main.ab");
        res.UnloadAssetBundle("ui/common.ab");
        res.LoadAssetBundleFromFile("ui/main.ab");
        // ui/common.ab exists only in the outer archive.
        res.LoadAsset<TextAsset>("ui/common.ab", new[] { "common" }, objs => text = ((TextAsset)objs[0]).text);
        Assert.Equal("outer common", text);

        WriteArchive(Util.DataPath + "BD2.dat", ("ui/new.ab", Zip(("new.txt", "published later"))));
        // An archive written after start-up stays unknown until RefreshBigData rescans, so this
        // first load gets no objects.
        res.LoadAsset<TextAsset>("ui/new.ab", new[] { "new" }, objs => Assert.Empty(objs));
        res.RefreshBigData();
        res.LoadAsset<TextAsset>("ui/new.ab", new[] { "new" }, objs => text = ((TextAsset)objs[0]).text);
        Assert.Equal("published later", text);

        WriteArchive(Util.DataPath + "BD9.dat", ("ui/lost.ab", Zip(("lost.txt", "data in a missing archive"))));
        // BD3 was renamed from BD9, so its index still names BD9 as the data file. That file no
        // longer exists, and the entry yields nothing.
        File.Move(Util.DataPath + "BD9.dat", Util.DataPath + "BD3.dat");
        res.RefreshBigData();
        res.LoadAsset<TextAsset>("ui/lost.ab", new[] { "lost" }, objs => Assert.Empty(objs));
    }

    [Fact]
    public void UpdateFilesAreSavedCheckedAndUnzipped()
    {
        string root = Folders();
        string f = Path.Combine(root, "v", "n.txt");
        // The three savers overwrite the same file in turn, and each reader gets back what was
        // written last.
        WebFileUtil.SaveIntToFile(42, f);
        Assert.Equal(42, WebFileUtil.ReadIntFromFile(f));
        WebFileUtil.SavaStringToFile("hello", f);
        Assert.Equal("hello", WebFileUtil.ReadStringFromFile(f));
        WebFileUtil.SaveBytesToFile(new byte[] { 1, 2, 3 }, f);
        Assert.Equal(new byte[] { 1, 2, 3 }, WebFileUtil.ReadBytesFromFile(f));
        // A file holding the bytes 1, 2, 3 is not accepted as a zip.
        Assert.False(WebFileUtil.CanUnzip(f));

        string zip = Path.Combine(root, "c.zip");
        File.WriteAllBytes(zip, Zip(("a/b.txt", "12345"), ("c.txt", "xy")));
        Assert.True(WebFileUtil.CanUnzip(zip));
        // Seven is the sum of the entries' uncompressed sizes: five for b.txt plus two for c.txt.
        Assert.Equal(7, WebFileUtil.GetUnzipSize(zip));
        // The hash is the uppercase hex MD5 of the whole file, as BitConverter.ToString gives it
        // once the dashes are removed.
        string md5 = BitConverter.ToString(System.Security.Cryptography.MD5.HashData(File.ReadAllBytes(zip))).Replace("-", "");
        Assert.True(WebFileUtil.CheckMD5(zip, md5));
        Assert.False(WebFileUtil.CheckMD5(zip, "00"));

        string ok = null, failed = null;
        // Unzip works on the thread it returns, so Join waits for it to finish. On success the zip
        // file itself is deleted.
        WebFileUtil.Unzip(zip, root + "/out/", () => ok = "done", (u, m) => failed = m, null).Join();
        Assert.Equal("done", ok);
        Assert.Equal("12345", File.ReadAllText(root + "/out/a/b.txt"));
        Assert.False(File.Exists(zip));
        // An entry path with '..' would land outside the target folder. The fail callback must
        // receive a message, and nothing may be written there.
        File.WriteAllBytes(zip, Zip(("../evil.txt", "x")));
        WebFileUtil.Unzip(zip, root + "/out/", null, (u, m) => failed = m, null).Join();
        Assert.NotNull(failed);
        Assert.False(File.Exists(root + "/evil.txt"));

        MemoryStream gz = new MemoryStream();
        using (GZipStream g = new GZipStream(gz, CompressionMode.Compress, true)) g.Write(Encoding.UTF8.GetBytes("packed"));
        Assert.Equal("packed", Encoding.UTF8.GetString(WebFileUtil.UnzipBytes(gz.ToArray())));
        // Two bytes that are not a gzip stream give null rather than an exception.
        Assert.Null(WebFileUtil.UnzipBytes(new byte[] { 1, 2 }));
    }

    [Fact]
    public void TheDecompressorQueueUnzipsAndCallsBackOnTheMainThread()
    {
        string root = Folders();
        LuaStart.Run("");
        File.WriteAllBytes(root + "/one.zip", Zip(("one.txt", "1")));
        File.WriteAllBytes(root + "/two.zip", Zip(("two/two.txt", "2")));
        File.WriteAllBytes(root + "/three.zip", Zip(("three.txt", "3")));
        File.WriteAllBytes(root + "/bad.zip", Zip(("../x.txt", "3")));
        List<string> events = new List<string>();
        int mainThread = Thread.CurrentThread.ManagedThreadId;
        Decompressor d = null;
        // Each round queues the three in a row, a little further apart, so that a task meets the
        // worker at each point of its ending.
        for (int round = 0; round < 100; round++)
        {
            d = new Decompressor(root + "/unzipped" + round);
            events.Clear();
            // A success reported off the main thread gets a '!' suffix, which then fails the
            // membership check below.
            d.onDecompressTaskSuccess = id => events.Add(id + (Thread.CurrentThread.ManagedThreadId == mainThread ? "" : "!"));
            d.onDecompressSuccess = () => events.Add("all");
            d.onDecompressFail = (id, e) => events.Add("fail " + id);
            foreach (string id in new[] { "one", "two", "three" })
            {
                // This busy-waits for round × 0.02 ms, reaching about 2 ms by round 99, so a later
                // task may find the worker busy, just finishing, or idle.
                for (Stopwatch apart = Stopwatch.StartNew(); apart.Elapsed.TotalMilliseconds < round * 0.02;) { }
                d.CreateDecompressTask(id, root + "/" + id + ".zip");
            }
            Frames.Until(() => events.Count >= 3);
            Assert.Equal("1 2 3", string.Join(" ", new[] { "one.txt", "two/two.txt", "three.txt" }.Select(f => File.ReadAllText(root + "/unzipped" + round + "/" + f))));
            // The third event must be the overall success. The two before it may be 'one', 'two'
            // or an earlier 'all'.
            Assert.Equal("all", events[2]);
            Assert.All(events.Take(2), e => Assert.Contains(e, new[] { "one", "two", "all" }));
        }
        // Reuses the last round's decompressor. The '..' entry must fail and leave nothing outside
        // the folder.
        d.CreateDecompressTask("bad", root + "/bad.zip");
        Frames.Until(() => events.Count >= 4);
        Assert.Equal("fail bad", events[3]);
        Assert.False(File.Exists(root + "/x.txt"));
    }

    [Fact]
    public void VersionsCompareAndTheConfigGivesItsSettings()
    {
        LuaInterface.LuaState lua = LuaStart.Run("function Main() end");
        // The check URL is built from host, port and package version, with Android as the
        // platform.
        Assert.Equal("http://10.0.0.1:3014/v7?platform=Android&platformName=", lua.Eval("return VersionConfig.CheckURLPrefix('10.0.0.1', '3014', 7)"));
        // Missing parts count as zero and each part compares as a number, so 1.10 ranks above
        // 1.9.9.
        Assert.Equal(0, VersionTools.CompareVersion("1.2", "1.2.0"));
        Assert.Equal(1, VersionTools.CompareVersion("1.10", "1.9.9"));
        Assert.Equal(-1, VersionTools.CompareVersion("2.0.1", "2.1"));

        GameObject go = new GameObject("config");
        // The object stays inactive so the component's start-up code waits until the private
        // fields below are set by reflection. SetActive(true) then runs it.
        go.SetActive(false);
        Config config = go.AddComponent<Config>();
        void Set(string field, object value) { typeof(Config).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(config, value); }
        Set("keys", new[] { "gate", "extra" }); Set("values", new[] { "g1" });
        Set("platformKey", new[] { "", "I001" }); Set("platformValue", new[] { "Store", "Apple" });
        Set("ip", "127.0.0.1"); Set("port", "80"); Set("unityEditorVersion", 12); Set("andriodVersion", 9); Set("packageVersion", 3);
        Set("languageType", LanguageType.English);
        go.SetActive(true);
        // Activation makes packageVersion visible as VersionConfig.PackageVersion.
        Assert.Equal(3, VersionConfig.PackageVersion);
        Assert.True(config.GetCheckWords().Length >= 3);
        SimpleJson.JsonObject configs = config.GenConfigs();
        Assert.Equal("g1", configs["gate"]);
        // A key with no matching value, like 'extra', is left out.
        Assert.False(configs.ContainsKey("extra"));
        // The version entry takes andriodVersion, 9, rather than unityEditorVersion, 12.
        Assert.Equal(9, configs["version"]);
        Assert.Equal(2, config.GenPlatformMap().Count);
        // The update URL carries version 9 and 'Store', the platform value paired with the empty
        // key.
        Assert.Equal("http://127.0.0.1:80/v9?platform=Android&platformName=Store", config.GetUpdateURL());
    }

    [Fact]
    public void TheBackgroundWatchDisconnectsUnlessStopped()
    {
        LuaInterface.LuaState lua = LuaStart.Run("net = {} function net.disconnect() cut = (cut or 0) + 1 end function Main() end");
        BackgroundWatch watch = new BackgroundWatch();
        // With a 0.1 s limit, half a second of waiting passes it, yet net.disconnect only runs on
        // the next Engine.Step.
        watch.Start("net", 0.1f);
        Thread.Sleep(500);
        Assert.Null(lua.Eval("return cut"));
        Engine.Step();
        Assert.Equal(1.0, lua.Eval("return cut"));
        watch.Start("net", 0.2f);
        // Stop comes before the 0.2 s limit is reached and cancels the watch, so the count stays
        // at one.
        watch.Stop();
        Thread.Sleep(400);
        Engine.Step();
        Assert.Equal(1.0, lua.Eval("return cut"));
    }
}

public class HotUpdateTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own served folder. Dispose also removes the disk-space answer,
    /// so a low value set by one test does not carry over into others.
    /// </summary>
    readonly string files = LuaStart.Folder();
    readonly Servers.FileServer server;

    public HotUpdateTests() { server = new Servers.FileServer(files); }
    public void Dispose() { server.Dispose(); AndroidJavaObject.answers.Remove("GetFreeDiskSpace"); }

    /// <summary>
    /// The code is one range covering the whole file, from byte 0 to its last byte, with the sum
    /// and xor computed by HttpTests.Range.
    /// </summary>
    static string CheckCode(byte[] d)
    {
        var r = HttpTests.Range(d, 0, d.Length - 1);
        return "[{\"startPos\":0,\"endPos\":" + r.EndPos + ",\"sum\":" + r.Sum + ",\"xor\":" + r.Xor + "}]";
    }

    string Publish(string name, byte[] data) { File.WriteAllBytes(Path.Combine(files, name), data); return CheckCode(data); }

    /// <summary>
    /// Publishes config version 5, resource version 4002 with patches 4001 and 4002, and package
    /// version 2 with the given packages method.
    /// </summary>
    void Version(int packagesMethod)
    {
        string config = Publish("configs.zip", UpdateTests.Zip(("items.json", "[1,2]"), ("maps/stage.json", "{}")));
        string p1 = Publish("BD4001.dat", new byte[] { 1, 2, 3, 4 }), p2 = Publish("BD4002.dat", new byte[] { 5, 6, 7 }), apk = Publish("app.apk", new byte[] { 8, 9 });
        File.WriteAllText(Path.Combine(files, "version.json"), "{\"ConfigDataVersion\":5,\"ConfigDataURL_1\":\"" + server.Url + "configs.zip\",\"ConfigDataURL_2\":\"\",\"ConfigDataCheckCode\":" + config
            + ",\"ResVer\":4002,\"ResURL\":\"" + server.Url + "\",\"BACKUP_ResURL\":\"" + server.Url + "\",\"ResPatches\":{\"4001\":{\"ResPatchFileName\":\"BD4001.dat\",\"CheckCode\":" + p1
            + "},\"4002\":{\"ResPatchFileName\":\"BD4002.dat\",\"CheckCode\":" + p2 + "}},\"PackagesVersion\":2,\"PackagesMethod\":" + packagesMethod
            + ",\"PackagesURL\":\"" + server.Url + "app.apk\",\"PackagesCheckCode\":" + apk + ",\"OBBURL\":\"\",\"OBBMD5\":[],\"useBDC\":0,\"appChannelId\":\"c1\"}");
    }

    /// <summary>
    /// Each update call clears events. The handler then moves the manager on: a new config starts
    /// the config update, a finished config update starts the asset check, and new resources start
    /// the resource update.
    /// </summary>
    const string Lua = @"
        function Main() end
        function update(url, pkg)
            local um = LuaFramework.LuaHelperEx.GetUpdateManager()
            events = {}
            um.onUpdateEvent = function(code, message)
                local name = tostring(code)
                events[#events + 1] = name
                if name == 'VersionAnalyseSuccess' then analysed = message end
                if name == 'NewConfigFound' then um:StartUpdateConfig()
                elseif name == 'ConfigTableUpdateFinish' then um:BeginCheckAssetStep()
                elseif name == 'NewResFound' then um:StartUpdateRes() end
            end
            um:Execute(url, pkg)
        end
        function happened() return table.concat(events, ',') end";

    [Fact]
    public void HotUpdateFromLuaFetchesConfigAndPatches()
    {
        UpdateTests.Folders();
        LuaInterface.LuaState lua = LuaStart.Run(Lua);
        Version(0);
        // Asking with package 1, below the published 2, stops at the package tips when the method
        // is 0.
        lua.GetFunction("update").Call(server.Url + "version.json", 1);
        Frames.Until(() => ((string)lua.Eval("return happened()")).Contains("PkgUpdateTips"));

        // Methods 1 to 3 each lead to their own package event.
        foreach (var (method, code) in new[] { (1, "PkgOpenURL"), (2, "PkgDownload"), (3, "PkgJumpNotice") })
        {
            Version(method);
            lua.GetFunction("update").Call(server.Url + "version.json", 1);
            Frames.Until(() => ((string)lua.Eval("return happened()")).Contains(code));
        }

        // With package 2 the package is current, so the run goes on through config and resources.
        lua.GetFunction("update").Call(server.Url + "version.json", 2);
        Frames.Until(() => ((string)lua.Eval("return happened()")).Contains("AllStepFinish"));
        string happened = (string)lua.Eval("return happened()");
        Assert.StartsWith("VersionAnalyseSuccess,ConfigVersionGeted,NewConfigFound,ConfigTabelUpdateStart", happened);
        Assert.Equal("{\"curFlow\":1}", lua.Eval("return analysed"));
        foreach (string step in new[] { "ResVersionGeted", "ConfigTableUnzipFinish,ConfigTableUpdateFinish", "NewResFound", "ResUpdateStart" })
            Assert.Contains(step, happened);
        Assert.EndsWith("ResUnzipFinish,ResUpdateFinish,AllStepFinish", happened);
        // The config lands under ConfigPath with its folders kept. The config and resource
        // versions are saved to cdv.txt and crpv.txt, and the last patch ends up in the data path.
        Assert.Equal("[1,2]", File.ReadAllText(Util.ConfigPath + "items.json"));
        Assert.True(File.Exists(Util.ConfigPath + "maps/stage.json"));
        Assert.Equal(5, WebFileUtil.ReadIntFromFile(Util.DataRoot + "cdv.txt"));
        Assert.Equal(new byte[] { 5, 6, 7 }, File.ReadAllBytes(Util.DataPath + "BD4002.dat"));
        Assert.Equal(4002, WebFileUtil.ReadIntFromFile(Util.DataRoot + "crpv.txt"));
        Assert.Equal(4002, UpdateManager.M_ResVersion);

        // A second run, with the versions now saved, finds nothing new.
        lua.GetFunction("update").Call(server.Url + "version.json", 2);
        Frames.Until(() => ((string)lua.Eval("return happened()")).Contains("AllStepFinish"));
        Assert.DoesNotContain("NewConfigFound", (string)lua.Eval("return happened()"));
        Assert.DoesNotContain("NewResFound", (string)lua.Eval("return happened()"));
    }

    [Fact]
    public void ABadURLOrTooLittleSpaceStopsTheUpdate()
    {
        UpdateTests.Folders();
        LuaInterface.LuaState lua = LuaStart.Run(Lua);
        // A missing version file ends in URLRequreFail.
        lua.GetFunction("update").Call(server.Url + "missing.json", 2);
        Frames.Until(() => ((string)lua.Eval("return happened()")).Contains("URLRequreFail"));

        using (ExceptionLog log = new ExceptionLog())
        {
            // Unparsable version JSON shows up as a logged exception, and no analysis event
            // follows.
            File.WriteAllText(Path.Combine(files, "version.json"), "{ not json");
            lua.GetFunction("update").Call(server.Url + "version.json", 2);
            Frames.Until(() => log.Message != null);
        }
        Assert.DoesNotContain("VersionAnalyse", (string)lua.Eval("return happened()"));

        Version(0);
        // Only one byte of free space is reported, so the update stops before any config is
        // written.
        AndroidJavaObject.answers["GetFreeDiskSpace"] = 1L;
        lua.GetFunction("update").Call(server.Url + "version.json", 2);
        Frames.Until(() => ((string)lua.Eval("return happened()")).Contains("NotEnoughSpace"));
        Assert.DoesNotContain("ConfigTableUpdateFinish", (string)lua.Eval("return happened()"));
        Assert.False(File.Exists(Util.ConfigPath + "items.json"));
    }

    [Fact]
    public void TheStartupCheckReportsWhatIsDueAndShowsItsScreen()
    {
        UpdateTests.Folders();
        LuaStart.Run("");
        UpdateManager um = LuaHelperEx.GetUpdateManager();
        Version(0);
        string url = server.Url + "version.json";
        List<CheckEventCode> codes = new List<CheckEventCode>();
        // CheckAll reports one code per call, and Check waits until a new code arrives.
        void Check(string at) { int n = codes.Count; um.CheckAll(at, c => codes.Add(c)); Frames.Until(() => codes.Count > n); }
        Check(url);
        WebFileUtil.SaveIntToFile(5, Util.DataRoot + "cdv.txt");
        Check(url);
        Directory.CreateDirectory(Util.DataPath);
        File.Copy(Path.Combine(files, "BD4001.dat"), Util.DataPath + "BD4001.dat");
        File.Copy(Path.Combine(files, "BD4002.dat"), Util.DataPath + "BD4002.dat");
        Check(url);
        Check(server.Url + "missing.json");
        // The codes step down as state is filled in. Fresh data needs a config update, and with
        // config version 5 saved only the resources remain. Once the patches are copied nothing is
        // due, and a missing URL fails the request.
        Assert.Equal(new[] { CheckEventCode.ConfigUpdate, CheckEventCode.ResourceUpdate, CheckEventCode.Finish, CheckEventCode.RequestFail }, codes);

        // Check needs its UI package from streaming assets plus two components, bg and messageBox,
        // which are supplied here through FairyGUI extensions.
        Directory.CreateDirectory(Application.streamingAssetsPath + "/ui");
        File.WriteAllBytes(Application.streamingAssetsPath + "/ui/check.unity3d", UpdateTests.Zip(("check.bytes", "")));
        FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://check/bg", () => { FairyGUI.GComponent bg = new FairyGUI.GComponent(); bg.SetSize(1024, 576); return bg; });
        FairyGUI.UIObjectFactory.SetPackageItemExtension("ui://check/messageBox", () =>
        {
            FairyGUI.GComponent box = new FairyGUI.GComponent();
            box.AddChild(new FairyGUI.GTextField { name = "content" });
            box.AddChild(new FairyGUI.GButton { name = "btn0" });
            return box;
        });
        // BD4003 lies beyond the published resource version 4002. Check deletes it, keeps BD4002
        // and turns readOuter on.
        File.WriteAllBytes(Util.DataPath + "BD4003.dat", new byte[] { 9 });
        string[] words = { "no network", "bad version", "no local version" };
        bool finished = false;
        CheckUpdate.inst.Check(url, words, () => finished = true);
        Frames.Until(() => finished);
        Assert.NotNull(FairyGUI.GRoot.inst.GetChild("bg"));
        Assert.False(File.Exists(Util.DataPath + "BD4003.dat"));
        Assert.True(File.Exists(Util.DataPath + "BD4002.dat"));
        Assert.True(LuaHelper.GetResManager().readOuter);
        CheckUpdate.inst.DestoryResource();
        Assert.Null(FairyGUI.GRoot.inst.GetChild("bg"));

        // On a failed request the message box shows words[0]. finished stays true, so the callback
        // has not run.
        CheckUpdate.inst.Check(server.Url + "missing.json", words, () => finished = false);
        Frames.Until(() => FairyGUI.GRoot.inst.GetChild("messageBox") != null);
        Assert.Equal("no network", ((FairyGUI.GComponent)FairyGUI.GRoot.inst.GetChild("messageBox")).GetChild("content").text);
        Assert.True(finished);
    }
}
