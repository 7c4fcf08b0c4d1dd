/*
 * Tests UtilEx both through a Lua state and by direct C# calls. Encrypt makes the DES ciphertext
 * that the decryption checks feed back in. The Lua test runs one script function and reads its
 * return values by index. The audio test checks that compression halves the sample count and keeps
 * the waveform.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LuaFramework;
using UnityEngine;
using Xunit;

public class UtilExTests
{
    /// <summary>
    /// Uses .NET's default DES mode and padding; key and IV must each be 8 bytes, which the
    /// 8-character ASCII strings used here give in UTF-8.
    /// </summary>
    static string Encrypt(string text, string key, string iv)
    {
        using (DES des = DES.Create())
        using (ICryptoTransform t = des.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(iv)))
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(t.TransformFinalBlock(b, 0, b.Length));
        }
    }

    [Fact]
    public void TheUtilityLibraryFromLua()
    {
        string dir = LuaStart.Folder();
        LuaInterface.LuaState lua = LuaStart.Run("function Main() end", dir);
        string json = Path.Combine(dir, "out.json");
        // check returns fifteen values in a fixed order, read on the C# side as r[0] to r[14].
        lua.DoString(@"function check(cipher)
            local ms = UtilEx.DateTimeToStampMilliseconds(UtilEx.StampToDateTimeMilliseconds(1478129418123))
            local s = UtilEx.DateTimeToStamp(UtilEx.StampToDateTime('1478129418'))
            local obj = UtilEx.JsonDeserialize('{""a"":1,""b"":[true,""x""]}')
            UtilEx.WriteJson('" + json + @"', UtilEx.JsonSerialize(obj))
            local c = UtilEx.HexToColor('ff8000')
            return ms, s, UtilEx.DecryptCode(cipher, 'key12345', 'iv876543'),
                UtilEx.getMatch('-12.345x', 3, 2), UtilEx.getMatch('x7', 1, 0), UtilEx.getMatch('abc', 1, 0),
                UtilEx.getEmojiUtf32(UtilEx.getEmojiChar(128512)), c.r, c.g,
                UtilEx.Replace('a.b', '.', '-'), UtilEx.RegexReplaceIgnore('Hello', 'h', 'J'),
                UtilEx.GetOsDir(), UtilEx.GetPlatformDir(), UtilEx.GetOfficialChannelType(), UtilEx.IsInvalidObject(nil) end");
        // Lua numbers come back as doubles, so the timestamps are compared as 1478129418123.0 and
        // 1478129418.0.
        object[] r = lua.GetFunction("check").Call(Encrypt("from lua", "key12345", "iv876543"));
        Assert.Equal(1478129418123.0, r[0]);
        Assert.Equal(1478129418.0, r[1]);
        Assert.Equal("{\"a\":1,\"b\":[true,\"x\"]}", File.ReadAllText(json));
        Assert.Equal("from lua", r[2]);
        // Indices 3 to 7: getMatch cuts '-12.345x' to two decimals and gives "0" for 'abc'; the
        // emoji round trip returns its code point; r[7] is red, 1.0.
        Assert.Equal(new object[] { "-12.34", "7", "0", 128512.0, 1.0 }, r[3..8]);
        // A match with no fraction is returned unpadded.
        Assert.Equal("12", UtilEx.getMatch("12", 3, 2));
        // Green byte 0x80 is 128, so c.g is about 0.50196, compared to five places.
        Assert.Equal(128 / 255.0, (double)r[8], 5);
        // Replace treats '.' literally, while RegexReplaceIgnore matches 'h' against 'H'
        // regardless of case.
        Assert.Equal(new object[] { "a-b", "Jello", AppConstEx.osDir, "Android", "0", true }, r[9..15]);
    }

    [Fact]
    public void DecryptCodeReadsTextEncryptedWithTheKey()
    {
        Assert.Equal("secret text", UtilEx.DecryptCode(Encrypt("secret text", "key12345", "iv876543"), "key12345", "iv876543"));
        // The same ciphertext with a different key must throw CryptographicException or a
        // subclass.
        Assert.ThrowsAny<CryptographicException>(() => UtilEx.DecryptCode(Encrypt("secret text", "key12345", "iv876543"), "otherkey", "iv876543"));
    }

    [Fact]
    public void CompressedVoiceDecompressesToTheSameSound()
    {
        AudioClip clip = AudioClip.Create("voice", 16000, 1, 16000, false);
        float[] wave = new float[16000];
        // One second of a 220 Hz sine at amplitude 0.5.
        for (int i = 0; i < wave.Length; i++) wave[i] = 0.5f * Mathf.Sin(2 * Mathf.PI * 220 * i / 16000f);
        clip.SetData(wave, 0);
        byte[] packed = UtilEx.compressAudioClip(clip);
        // 16000 input samples pack into 8000 bytes, matching the 8000 samples at 8000 Hz read
        // back.
        Assert.Equal(8000, packed.Length);
        AudioClip back = UtilEx.decompressAudioClip(packed);
        Assert.Equal((8000, 8000), (back.samples, back.frequency));
        float[] data = new float[back.samples];
        back.GetData(data, 0);
        // Every 97th output sample sits within 0.05 of the input sample at twice its index.
        for (int i = 0; i < data.Length; i += 97) Assert.InRange(data[i] - wave[i * 2], -0.05f, 0.05f);
    }

    [Fact]
    public void PathsAndTheScreenLog()
    {
        Engine.Reset();
        GameObject root = new GameObject("root");
        GameObject child = new GameObject("child");
        child.transform.SetParent(root.transform);
        // The path runs from root down, joined by dots.
        Assert.Equal("root.child", UtilEx.PrintGameObjectPath(child));
        UtilEx.ScreenLog("hello");
        Assert.Equal("hello", AppMain.screenLog);
        UnityEngine.Object.DestroyImmediate(root);
        // Destroying the parent makes the child count as invalid too.
        Assert.True(UtilEx.IsInvalidObject(child));
    }
}
