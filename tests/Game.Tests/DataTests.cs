/*
 * Covers the data helpers: file utilities driven from Lua inside a test folder, a sectioned binary
 * asset read by several readers at once, a field reader driven by type codes, the JSON mapper with
 * its strict converters, and the thread helper that runs work off the main thread and dispatches
 * results back. Blob builds the layout that BinaryAsset is expected to parse.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using LuaFramework;
using MyJSON;
using MyJSONEx;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void FileHelpersFromLua()
    {
        // Folder provides the directory that is also handed to the Lua state. Lua paths use
        // forward slashes, so backslashes are replaced.
        string dir = LuaStart.Folder();
        LuaInterface.LuaState lua = LuaStart.Run("function Main() end", dir);
        string d = dir.Replace('\\', '/') + "/files/";
        // One script call returns seven values: the renamed file's text, whether the old name
        // still exists, the saved kv.json value, the stored volume, the buffer read back from
        // c.bin, and whether d.txt exists before and after deletion.
        object[] r = lua.DoString(@"
            local d = '" + d + @"'
            FileUtils.writeAllText(d .. 'a.txt', 'hello')
            FileUtils.appendAllText(d .. 'a.txt', ' world')
            FileUtils.renameFile(d .. 'a.txt', d .. 'b.txt')
            FileUtils.readPath(d .. 'kv.json', 'name')
            FileUtils.savePath(d .. 'kv.json', 'name', 'dancer')
            FileUtils.setValue('volume', '7')
            local buffer = FileUtils.readBytes('\5\0\0\0')
            FileUtils.writeAllBytes(d .. 'c.bin', buffer)
            FileUtils.writeAllText(d .. 'd.txt', 'x')
            local before = FileUtils.exists(d .. 'd.txt')
            FileUtils.deleteFile(d .. 'd.txt')
            return FileUtils.readAllText(d .. 'b.txt'), FileUtils.exists(d .. 'a.txt'), FileUtils.readPath(d .. 'kv.json', 'name'),
                FileUtils.getValue('volume'), FileUtils.readAllBytes(d .. 'c.bin'), before, FileUtils.exists(d .. 'd.txt')");
        // The range slices pick results 0..3 and then the two existence flags at 5 and 6.
        Assert.Equal(new object[] { "hello world", false, "dancer", "7" }, r[0..4]);
        // The four bytes written from Lua read back as the int 5.
        Assert.Equal(5, ((ByteBuffer)r[4]).ReadInt());
        Assert.Equal(new object[] { true, false }, r[5..7]);
        Assert.Null(FileUtils.readPath(d + "none.json", "x"));
        // A missing file makes readPath return null and leaves an empty JSON object on disk.
        // Carriage returns are stripped, so the check holds for either line ending.
        Assert.Equal("{\n}", File.ReadAllText(d + "none.json").Trim().Replace("\r", ""));

        // Each log is stamped a minute newer than the one before. The limit counts every file in
        // the folder, not only the logs: nine files (four from the script, five logs) go down to
        // three, and log4, the newest, remains.
        for (int i = 0; i < 5; i++) { File.WriteAllText(d + "log" + i, ""); File.SetLastWriteTime(d + "log" + i, DateTime.Now.AddMinutes(i)); }
        FileUtils.deleteOverLimitFiles(d, 3);
        Assert.Equal(3, Directory.GetFiles(d).Length);
        Assert.True(File.Exists(d + "log4"));
        // searchFiles returns a C# array, so Length and r[0] index from zero. ToTable gives a Lua
        // table indexed from one, so both lookups name log4.
        Assert.Equal("1 " + d + "log4 " + d + "log4", lua.Eval("local r = FileUtils.searchFiles('" + d + "', 'log4') return r.Length .. ' ' .. r[0] .. ' ' .. r:ToTable()[1]"));
    }

    static byte[] Blob()
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        // A section is written as a ushort name length, the UTF-8 name, an int body length, then
        // the body. Section a's body, for example, is 10 bytes: int 4 + ushort 2 + float 4.
        void Section(string name, Action<BinaryWriter> body)
        {
            MemoryStream s = new MemoryStream();
            body(new BinaryWriter(s));
            byte[] n = Encoding.UTF8.GetBytes(name);
            w.Write((ushort)n.Length); w.Write(n);
            w.Write((int)s.Length); w.Write(s.ToArray());
        }
        Section("a", b => { b.Write(42); b.Write((ushort)7); b.Write(1.5f); });
        // Section b's string is a ushort length followed by its bytes, the layout ReadString is
        // expected to consume.
        Section("b", b => { b.Write((ushort)2); b.Write(Encoding.UTF8.GetBytes("hi")); b.Write(99L); b.Write(2.25); });
        return m.ToArray();
    }

    [Fact]
    public void BinarySectionsReadWithInterleavedReaders()
    {
        BinaryAsset asset = new BinaryAsset(Blob());
        // Readers are opened out of order and read in turns, so each must keep its own position. A
        // fresh Read of a section starts again at its beginning, and an unknown name gives null.
        BinaryAssetReader b = asset.Read("b");
        BinaryAssetReader a = asset.Read("a");
        Assert.Equal(42, a.ReadInt());
        Assert.Equal("hi", b.ReadString());
        Assert.Equal(7, a.ReadShort());
        Assert.Equal(99L, b.ReadLong());
        Assert.Equal(1.5f, a.ReadFloat());
        Assert.Equal(2.25, b.ReadDouble());
        Assert.Null(asset.Read("missing"));
        Assert.Equal(42, asset.Read("a").ReadInt());
    }

    public class Row { public string name; public int level; public float speed; }

    [Fact]
    public void BytesReaderFillsFieldsByTypeCodeAndRejectsBadData()
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        // The row bytes are an int length 3 with "bob", the int 12 and the float 0.5. Type codes
        // 0, 5 and 7 fill the string, int and float fields in that order and leave pos at the end.
        w.Write(3); w.Write(Encoding.UTF8.GetBytes("bob")); w.Write(12); w.Write(0.5f);
        byte[] bytes = m.ToArray();
        Row row = new Row();
        int pos = 0;
        Assert.True(BytesReader.readFields(row, bytes, ref pos, new byte[] { 0, 5, 7 }, 3));
        Assert.Equal(("bob", 12, 0.5f), (row.name, row.level, row.speed));
        Assert.Equal(bytes.Length, pos);
        pos = 0;
        // A string length of 200 with no bytes after it must throw.
        Assert.Throws<Exception>(() => BytesReader.readFields(new Row(), new byte[] { 200, 0, 0, 0 }, ref pos, new byte[] { 0 }, 1));
    }

    [Fact]
    public void JsonMapperReadsBuildsAndConvertsStrictly()
    {
        JsonData data = JsonMapper.ToObject("{\"name\":\"x\",\"n\":3,\"list\":[1,2.5,true],\"flag\":false}");
        Assert.True(data.IsObject);
        Assert.Equal("x", data["name"].ToString());
        Assert.Equal(3, (int)data["n"]);
        Assert.True(data["list"].IsArray);
        Assert.Equal(3, data["list"].Count);
        Assert.Equal(2.5, data["list"][1].ToDouble());
        Assert.True(data.ContainsKey("flag"));
        Assert.False(data.ContainsKey("none"));
        // The Ex converters are strict: a number converts, but the string "x" throws.
        Assert.Equal(3, data["n"].ToIntEx());
        Assert.False(data["flag"].ToBooleanEx());
        Assert.Throws<Exception>(() => data["name"].ToIntEx());
        // JSON's decimal dot reads the same where the device writes a decimal comma.
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try { Assert.Equal((2.5, 2.5f), (data["list"][1].ToDoubleEx(), data["list"][1].ToFloatEx())); }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }

        JsonData built = new JsonData();
        built["a"] = "text";
        JsonData list = new JsonData();
        list.Add(1);
        list.Add("two");
        built["b"] = list;
        // ToJson writes ", " between object members and pads array brackets with spaces, the exact
        // layout asserted here.
        Assert.Equal("{\"a\":\"text\", \"b\":[ 1, \"two\" ]}", built.ToJson());
        Assert.Equal("text", new JsonData("text").ToString());
        Assert.Equal(JsonType.String, new JsonData("text").GetJsonType());
    }

    [Fact]
    public void BackgroundThreadsReportBackOnTheMainThread()
    {
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function work() UnityThreadHelper.CreateThread(function() end) UnityThreadHelper.Dispatcher:Dispatch(function() back = true end) end");
        int main = Thread.CurrentThread.ManagedThreadId;
        int worker = 0, reported = 0;
        // The worker records its own thread id and then queues a callback. Frames.Until keeps
        // running frames until the dispatcher has run that callback, which must report the main
        // thread's id.
        UnityThreadHelper.CreateThread(() =>
        {
            worker = Thread.CurrentThread.ManagedThreadId;
            UnityThreadHelper.Dispatcher.Dispatch(() => reported = Thread.CurrentThread.ManagedThreadId);
        });
        Frames.Until(() => reported != 0);
        Assert.NotEqual(main, worker);
        Assert.Equal(main, reported);
    }
}
