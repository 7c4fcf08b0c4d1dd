/*
 * Builds real .krc files by compressing lyric text and XORing it with KRC's private key. It then
 * feeds them to KRCPlayer and checks when sentence and word callbacks fire, how Start resets
 * playback, and how parsed lines split into words.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Lyric;
using Xunit;

public class LyricTests
{
    /// <summary>
    /// The offset of -100 shifts every time later by 100 ms in the player, as the first test
    /// traces.
    /// </summary>
    public const string Text =
        "[ar:singer]\n[offset:-100]\n" +
        "[1000,2000]<0,500,0>Hel<500,500,0>lo<1000,1000,0>!\n" +
        "[4000,1500]<0,700,0>By<700,800,0>e\n";

    /// <summary>Writes a .krc file: "krc1", then the zlib data XORed with the file format's key (KRC.cs keeps it).</summary>
    public static string WriteKrc(string dir, string text)
    {
        // The key is read from KRC's private static field by reflection, so the file always
        // matches what KRC decodes.
        string key = (string)typeof(KRC).GetField("encodeKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        MemoryStream zipped = new MemoryStream();
        using (DeflaterOutputStream z = new DeflaterOutputStream(zipped)) { byte[] b = Encoding.UTF8.GetBytes(text); z.Write(b, 0, b.Length); }
        // ToArray runs after the using block, so the deflater has already written its final block.
        byte[] data = zipped.ToArray();
        // The key repeats: byte i is XORed with key character i modulo the key length.
        for (int i = 0; i < data.Length; i++) data[i] = (byte)(data[i] ^ key[i % key.Length]);
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, "song.krc");
        using (FileStream f = File.Create(path)) { f.Write(Encoding.ASCII.GetBytes("krc1"), 0, 4); f.Write(data, 0, data.Length); }
        return path;
    }

    static string TempDir() { return Path.Combine(Path.GetTempPath(), "krc-" + Path.GetRandomFileName()); }

    [Fact]
    public void PlayerSendsSentencesAndWordsAtTheirTimesShiftedByTheOffset()
    {
        List<string> events = new List<string>();
        // Line callbacks record the index and the words joined by '|'. Word callbacks record the
        // word.
        KRCPlayer player = new KRCPlayer(WriteKrc(TempDir(), Text),
            l => events.Add("L" + l.kLyricIndex + ":" + string.Join("|", l.words)), w => events.Add("W" + w.word));
        // The first line starts at 1000, and 1000 + 100 gives 1100, so 1099 fires nothing.
        player.OnUpdate(1099);
        Assert.Empty(events);
        player.OnUpdate(1100);
        player.OnUpdate(1600);
        player.OnUpdate(2100);
        player.OnUpdate(4100);
        Assert.Equal(new[] { "L0:Hel lo!".Replace(" ", ""), "WHel", "Wlo", "W!", "L1:Bye", "WBy" }, events);
    }

    [Fact]
    public void SeekingStartsFromACleanQueue()
    {
        List<string> words = new List<string>();
        KRCPlayer player = new KRCPlayer(WriteKrc(TempDir(), Text), null, w => words.Add(w.word));
        player.OnUpdate(1100);
        player.OnUpdate(1600);
        player.Start(4000);
        words.Clear();
        player.OnUpdate(100);
        Assert.Equal(new[] { "By" }, words);
    }

    [Fact]
    public void SentenceTextAndCurrentWordsFollowTheLines()
    {
        KRC krc = new KRC();
        krc.Parse("[0,900]<0,300,0>a<300,300,1>b<600,300,1>c");
        KLyricData seen = null;
        // The constructor takes a start time of 400 and reports the current line at once, so seen
        // is set before any OnUpdate.
        KRCPlayer player = new KRCPlayer(krc, 400, l => seen = l, null);
        Assert.Equal(new[] { "a", "bc" }, seen.words);
        Assert.Equal("b", seen.GetCurrentWords(1, true));
        Assert.Null(seen.GetCurrentWords(1, false));
        krc = new KRC();
        // A trailing '>' with no tag after it stays part of the word text.
        krc.Parse("[0,300]<0,300,0>Oh, no>");
        new KRCPlayer(krc, 0, l => seen = l, null);
        Assert.Equal(new[] { "Oh, no>" }, seen.words);
        // H2V puts a newline between characters, turning horizontal text vertical.
        Assert.Equal("a\nb", KRCPlayer.H2V("ab"));
    }
}
