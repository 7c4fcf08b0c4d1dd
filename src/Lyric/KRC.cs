/*
 * Loads karaoke lyrics: the bytes after a 4-byte header are XORed with a repeating key, inflated
 * with SharpZipLib and read as UTF-8 text. Parse reads that text line by line, keeps only the
 * offset property, and builds one KLyric per lyric line with its timed words. KLyricData and
 * KWordData are snapshots of which lyric line, and which word in it, a given time falls in.
 * KLyricData.NextKWordData moves its snapshot forward as time grows, and KRCPlayer drives those
 * steps.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Lyric
{
    /// <summary>
    /// One lyric line: time is its start and duration its length; each KWord's time is counted from
    /// this line's start.
    /// </summary>
    class KLyric
    {
        public int time;
        public short duration;
        public List<KWord> kwords = new List<KWord>();

        List<string> _words;
        /// <summary>
        /// Joins the words by line number on first access and caches the result; a word whose line
        /// equals the count so far opens a new entry, so words a(0), b(0), c(1) give "ab" and "c".
        /// A line number that skips ahead throws, and words added after the first read are not
        /// reflected.
        /// </summary>
        public List<string> words
        {
            get
            {
                if (_words == null)
                {
                    _words = new List<string>();
                    foreach (KWord kword in kwords)
                    {
                        if (kword.line == _words.Count)
                            _words.Add(string.Empty);
                        _words[kword.line] += kword.word;
                    }
                }
                return _words;
            }
        }
    }

    public class KRC
    {
        static string KRC_ID = "id";
        static string KRC_AR = "ar";
        static string KRC_TI = "ti";
        static string KRC_BY = "by";
        static string KRC_HASH = "hash";
        static string KRC_AL = "al";
        static string KRC_SIGN = "sign";
        static string KRC_QQ = "qq";
        static string KRC_TOTAL = "total";
        static string KRC_OFFSET = "offset";
        static string KRC_LANGUAGE = "language";
        /// <summary>
        /// Key for the XOR step in Decrypt, indexed by byte position modulo its length.
        /// </summary>
        static string encodeKey = "KRC_DECRYPT_KEY_PLACEHOLDER";

        /// <summary>
        /// Value of the offset property, added by KRCPlayer.Start to the start time; stays 0 when
        /// the file has none.
        /// </summary>
        internal int _timeOffset;

        internal List<KLyric> _kLyrics = new List<KLyric>();

        public KRC()
        {
        }

        public KRC(string filepath)
        {
            byte[] bytes = File.ReadAllBytes(filepath);
            Read(bytes);
        }

        void Read(byte[] bytes)
        {
            string krcText = Decrypt(bytes);
            Parse(krcText);
        }

        /// <summary>
        /// KRC歌词为经过首4位作为校验和密钥加密的Zip文件
        /// </summary>
        public static string Decrypt(byte[] bytes)
        {
            // 去掉前4位
            byte[] newBytes = new byte[bytes.Length - 4];
            // The first four bytes are dropped; input shorter than four bytes gives a negative
            // array size and throws.
            System.Array.Copy(bytes, 4, newBytes, 0, newBytes.Length);

            // 解密
            for (int i = 0; i != newBytes.Length; ++i)
            {
                int encodeIndex = i % encodeKey.Length;
                // The key character at i modulo the key length is used, so the key repeats along
                // the data.
                newBytes[i] = (byte)(newBytes[i] ^ encodeKey[encodeIndex]);
            }

            return Decompress(newBytes);
        }

        static string Decompress(byte[] baseBytes)
        {
            string text = string.Empty;
            // 解压缩
            using (MemoryStream ms = new MemoryStream(baseBytes))
            {
                using (InflaterInputStream distream = new InflaterInputStream(ms))
                {
                    using (MemoryStream dems = new MemoryStream())
                    {
                        byte[] tmpbytes = new byte[1024];
                        int i;
                        // Reads in 1 KB chunks until Read returns 0, so the whole inflated stream
                        // is in dems before decoding.
                        while ((i = distream.Read(tmpbytes, 0, tmpbytes.Length)) > 0)
                        {
                            dems.Write(tmpbytes, 0, i);
                        }
                        text = System.Text.Encoding.UTF8.GetString(dems.ToArray());
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// 提取字段正则模式一：[xx:XXX] ，xx表示字段类型
        /// 1、ar:XXX，表示歌词演唱者
        /// 2、ti:XXX，表示歌词标题
        /// 3、by:XXX，表示歌词制作者
        /// 4、hash:MD5，id/歌词/fmt(1)的小写MD5，有edit之拖后不再计算
        /// 5、al:XXX，专辑
        /// 6、sign:QQ音乐
        /// 7、qq:XXX，qq号
        /// 正则模式二：[xx,XXX]，xx表示字段类型
        /// 1、total:4584，表示歌曲时长
        /// 2、offset:-150，表示时间偏移offset/毫秒
        /// 
        /// 歌词正则模式一：[开始时间,持续时间],xx表示开始时间，XXX表示持续时间
        /// 歌词正则模式二：<起始相对时间,持续时间,行数>
        /// </summary>
        /// <param name="text"></param>
        public void Parse(string text)
        {
            TextReader reader = new StringReader(text);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // 匹配是否是一个属性
                Match propertyMatch = Regex.Match(line, @"\[.*:.*\]");
                // A line with a colon between brackets is taken as a property and checked before
                // the lyric pattern.
                if (propertyMatch.Success)
                {
                    string propertyInfo = propertyMatch.Value;
                    ParseProperty(propertyInfo);
                    continue;
                }
                // 匹配是否是一句歌词
                Match lyricMatch = Regex.Match(line, @"\[\d+,\d+\]");
                if (lyricMatch.Success)
                {
                    string lyricInfo = lyricMatch.Value;
                    KLyric kLyric = ParseLyric(lyricInfo);
                    // 这一句歌词下的字数匹配
                    foreach (Match wordMatch in Regex.Matches(line, "<\\d+,\\d+,\\d+>[^<]*"))
                    {
                        string wordInfo = wordMatch.Value;
                        KWord kWord = ParseWord(wordInfo);
                        kLyric.kwords.Add(kWord);
                    }
                    // Lines matching neither pattern are ignored.
                    _kLyrics.Add(kLyric);
                    continue;
                }
            }
        }

        void ParseProperty(string propertyInfo)
        {
            // Splitting [offset:-150] on brackets and colons gives "", "offset", "-150", "", so
            // the name is at 1 and the value at 2.
            string[] infos = Regex.Split(propertyInfo, @"[\[:\]]");
            if (infos[1] == KRC_OFFSET)
            {
                _timeOffset = int.Parse(infos[2]);
            }
        }

        KLyric ParseLyric(string lyricInfo)
        {
            // [1000,250] splits into "", "1000", "250", ""; the duration must fit a short, so a
            // value above 32767 throws.
            string[] infos = Regex.Split(lyricInfo, @"[\[,\]]");
            return new KLyric()
            {
                time = int.Parse(infos[1]),
                duration = short.Parse(infos[2])
            };
        }

        KWord ParseWord(string wordInfo)
        {
            // The limit of 5 keeps any ',' or '>' in the word text in the last piece: <0,150,0>hi
            // gives "", "0", "150", "0", "hi"; time and duration must fit a short and line a byte.
            string[] infos = new Regex(@"[<,>]").Split(wordInfo, 5);
            return new KWord() // 需要考虑话首的<，所以第一个元素是空字符串
            {
                time = short.Parse(infos[1]),
                duration = short.Parse(infos[2]),
                line = byte.Parse(infos[3]),
                word = infos[4]
            };
        }
    }

    /// <summary>
    /// Word being sung at a given time; offsetTime is how far into the word that time is.
    /// </summary>
    public class KWordData
    {
        internal int _index;
        internal KWord _kword;
        internal int _offsetTime;

        public KLyricData kLyricData;

        internal KWordData(KLyricData kLyricData, int index, int time)
        {
            KLyric kLyric = kLyricData._kLyric;
            this._index = index;
            this._kword = kLyric.kwords[index];
            _offsetTime = time - _kword.time;
            this.kLyricData = kLyricData;
        }

        public int kwordIndex { get { return _index; } }
        public int offsetTime { get { return _offsetTime; } }
        public int duration { get { return _kword.duration; } }
        public string word { get { return _kword.word; } }
    }

    public class KLyricData
    {
        internal int _index;
        internal KLyric _kLyric;
        internal int _offsetTime;
        internal KWordData _kwordData;
        /// <summary>
        /// Index of the last word that has started, or -1 before the first; _kwordData is null when
        /// none has started or that word has already ended.
        /// </summary>
        internal int _kwordIndex = -1;

        internal KLyricData(KRC krc, int index, int time)
        {
            _index = index;
            _kLyric = krc._kLyrics[index];
            _offsetTime = time - _kLyric.time;

            // Example: words at 0 (300 long) and 300 (200 long); at offset 350 index 1 is found
            // and 300+200 > 350, so it is current; at 600 index 1 is found but has ended, so
            // _kwordData stays null.
            _kwordIndex = _kLyric.kwords.FindLastIndex(kword => kword.time <= _offsetTime);
            if (_kwordIndex != -1)
            {
                KWord kword = _kLyric.kwords[_kwordIndex];
                if (kword.time + kword.duration > _offsetTime)
                {
                    _kwordData = new KWordData(this, _kwordIndex, _offsetTime);
                }
            }
        }

        public int kLyricIndex { get { return _index; } }
        public int offsetTime { get { return _offsetTime; } }
        public int duration { get { return _kLyric.duration; } }
        public List<string> words { get { return _kLyric.words; } }

        public List<string> GetCurrentWords(bool includeLastShowingWord)
        {
            List<string> wordsCache = new List<string>();
            if (_kwordIndex != -1)
            {
                // With false, the word still being sung is left out; when no word is current the
                // last started word has ended and is kept.
                int lastIndex = includeLastShowingWord || _kwordData == null ? _kwordIndex : _kwordIndex - 1;
                for (int i = 0; i <= lastIndex; ++i)
                {
                    KWord kword = _kLyric.kwords[i];
                    if (kword.line == wordsCache.Count)
                        wordsCache.Add(string.Empty);
                    wordsCache[kword.line] += kword.word;
                }
            }
            return wordsCache;
        }

        public string GetCurrentWords(int line, bool includeLastShowingWord)
        {
            List<string> words = GetCurrentWords(includeLastShowingWord);
            // Null when no word of that line has been reached yet.
            return line < words.Count ? words[line] : null;
        }

        /// <summary>
        /// Moves at most one word per call and returns true on a change: the next word has started,
        /// or, with no word left, the current one has ended or none was showing, leaving _kwordData
        /// null.
        /// </summary>
        internal bool NextKWordData(int time)
        {
            // time is lyric-clock time; subtracting the line start makes it comparable with word
            // times.
            int offsetTime = time - _kLyric.time;
            if (_kwordIndex + 1 < _kLyric.kwords.Count)
            {
                int newIndex = _kwordIndex + 1;
                KWord newkword = _kLyric.kwords[newIndex];
                if (newkword.time <= offsetTime)
                {
                    _kwordIndex = newIndex;
                    _kwordData = new KWordData(this, _kwordIndex, offsetTime);
                    return true;
                }
            }
            else if (_kwordData == null || _kwordData._kword.time + _kwordData._kword.duration <= offsetTime)
            {
                _kwordData = null;
                return true;
            }
            return false;
        }
    }
}
