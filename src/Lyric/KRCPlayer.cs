/*
 * Plays a parsed lyric against a running clock, raising KLyricChanged when a new line starts and
 * KWordChanged when a new word in it starts. Start picks the line in progress at the start time.
 * OnUpdate is then fed time counted from that start; it only moves forward, so time should not
 * decrease. Started lines wait in a queue, only the head line has its words advanced, and it
 * leaves the queue once its last word has ended.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Lyric
{
    public class KRCPlayer
    {
        public System.Action<KLyricData> KLyricChanged;
        public System.Action<KWordData> KWordChanged;

        private KRC _krc;
        private int _offsetTime;
        /// <summary>
        /// Lines that have started but whose words are not all done; only the head is tracked.
        /// </summary>
        private Queue<KLyricData> _kLyricDataQueue = new Queue<KLyricData>();
        /// <summary>
        /// Index of the last line that has started, or -1 before the first.
        /// </summary>
        private int _kLyricIndex = -1;

        public KRCPlayer(string filepath)
        {
            _krc = new KRC(filepath);
        }

        public KRCPlayer(KRC krc)
        {
            _krc = krc;
        }

        public KRCPlayer(string filepath, System.Action<KLyricData> onKLyricChanged, System.Action<KWordData> onKWordChanged)
        {
            _krc = new KRC(filepath);
            // These constructors start at once, so the callbacks can fire during construction if
            // the start time lands inside a line.
            Start(0, onKLyricChanged, onKWordChanged);
        }

        public KRCPlayer(KRC krc, System.Action<KLyricData> onKLyricChanged, System.Action<KWordData> onKWordChanged)
        {
            _krc = krc;
            Start(0, onKLyricChanged, onKWordChanged);
        }

        public KRCPlayer(string filepath, int fixedTime, System.Action<KLyricData> onKLyricChanged, System.Action<KWordData> onKWordChanged)
        {
            _krc = new KRC(filepath);
            Start(fixedTime, onKLyricChanged, onKWordChanged);
        }

        public KRCPlayer(KRC krc, int fixedTime, System.Action<KLyricData> onKLyricChanged, System.Action<KWordData> onKWordChanged)
        {
            _krc = krc;
            Start(fixedTime, onKLyricChanged, onKWordChanged);
        }

        private void Start(int fixedTime, System.Action<KLyricData> onKLyricChanged, System.Action<KWordData> onKWordChanged)
        {
            this.KLyricChanged = onKLyricChanged;
            this.KWordChanged = onKWordChanged;
            Start(fixedTime);
        }

        public void Start()
        {
            this.Start(0);
        }

        public void Start(int fixedTime)
        {
            // Example: fixedTime 2000 with an offset property of -150 puts the lyric clock at
            // 1850.
            _offsetTime = fixedTime + _krc._timeOffset;
            _kLyricDataQueue.Clear();
            _kLyricIndex = _krc._kLyrics.FindLastIndex(kLyric => kLyric.time <= _offsetTime);

            if (_kLyricIndex != -1)
            {
                KLyric kln = _krc._kLyrics[_kLyricIndex];
                // If the start time falls in a gap after the found line, nothing is queued and
                // OnUpdate continues with the next line.
                if (kln.time + kln.duration > _offsetTime)
                {
                    NextKLyricData(_offsetTime);
                }
            }
        }

        public void OnUpdate(int time)
        {
            // Adds the start time and file offset to the caller's time to get lyric-clock time.
            int offsetTime = time + _offsetTime;
            // 字状态的匹配方式
            if (_kLyricDataQueue.Count > 0)
            {
                KLyricData kLyricData = _kLyricDataQueue.Peek();

                // One word step per call, so words passed between updates are reported on later
                // calls.
                if (kLyricData.NextKWordData(offsetTime))
                {
                    if (kLyricData._kwordData == null)
                    {
                        // The finished line is dropped; the next queued line, if any, is tracked
                        // from the next call.
                        _kLyricDataQueue.Dequeue();
                    }
                    else
                    {
                        KWordHasChange(kLyricData._kwordData);
                    }
                }
            }

            // 句状态的匹配方式
            if (_kLyricIndex + 1 < _krc._kLyrics.Count)   //判断是否大于歌词文件行总数
            {
                int newIndex = _kLyricIndex + 1;
                KLyric nextKLyric = _krc._kLyrics[newIndex];
                // One line per call as well; when it starts it is queued behind any line still
                // finishing its words.
                if (nextKLyric.time <= offsetTime)      //判断当前时间是否触发播放下句歌词的临界点
                {
                    _kLyricIndex = newIndex;
                    NextKLyricData(offsetTime);
                }
            }
        }

        void NextKLyricData(int time)
        {
            KLyricData kLyricData = new KLyricData(_krc, _kLyricIndex, time);
            _kLyricDataQueue.Enqueue(kLyricData);
            KLyricHasChange(kLyricData);
            if (kLyricData._kwordData != null)
            {
                KWordHasChange(kLyricData._kwordData);
            }
        }

        void KLyricHasChange(KLyricData kLyricData)
        {
            if (KLyricChanged != null)
            {
                KLyricChanged.Invoke(kLyricData);
            }
        }

        void KWordHasChange(KWordData kwordData)
        {
            if (KWordChanged != null)
            {
                KWordChanged.Invoke(kwordData);
            }
        }

        /// <summary>
        /// 横转竖
        /// </summary>
        public static string H2V(string word)
        {
            // Each single word character gets a newline after it and the trailing newline is
            // trimmed, so "ab c" becomes a, newline, b, newline, then space and c.
            return Regex.Replace(word, @"(\w{1})", "$1\n").Trim(new char[] { '\n' });
        }
    }
}
