// Stand-in for the Unity engine (UnityEngine): audio clips hold their samples (interleaved floats).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return Create(name, lengthSamples, channels, frequency, stream);
        }

        public bool GetData(float[] buffer, int offsetSamples)
        {
            for (int i = 0; i < buffer.Length; i++) buffer[i] = data.Length == 0 ? 0f : data[(offsetSamples * channels + i) % data.Length];
            return true;
        }

        public bool SetData(float[] buffer, int offsetSamples)
        {
            for (int i = 0; i < buffer.Length && data.Length > 0; i++) data[(offsetSamples * channels + i) % data.Length] = buffer[i];
            return true;
        }
    }
}

namespace UnityEngine
{
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    /// <summary>Plays a clip in game time (nothing is heard); the spectrum is computed from the clip's samples at the play position.</summary>
    public class AudioSource : Behaviour
    {
        float delay;
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool loop { get; set; }
        public float panStereo { get; set; }
        public float time { get; set; }

        public void Play() { Play(0UL); }
        /// <summary>Starts after delay samples at 44.1 kHz.</summary>
        public void Play(ulong delay) { this.delay = delay / 44100f; time = 0f; isPlaying = clip != null; }
        public void Stop() { isPlaying = false; time = 0f; }

        internal override void EngineUpdate()
        {
            if (!isPlaying) return;
            if (delay > 0f) { delay -= Time.deltaTime; return; }
            time += Time.deltaTime;
            if (time < clip.length) return;
            if (loop) time %= clip.length; else Stop();
        }

        /// <summary>The magnitudes of the first half of a DFT over 2 * samples.Length windowed samples of the channel at the play position.</summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // Any length of samples is accepted here, while Unity requires a power of two from 64
            // to 8192.
            int n = samples.Length * 2;
            System.Array.Clear(samples, 0, samples.Length);
            if (!isPlaying || clip == null || delay > 0f) return;
            float[] data = new float[n * clip.channels];
            clip.GetData(data, Mathf.Min((int)(time * clip.frequency), System.Math.Max(clip.samples - 1, 0)));
            float[] x = new float[n];
            for (int i = 0; i < n; i++) x[i] = data[i * clip.channels + channel] * Window(window, i, n);
            for (int k = 0; k < samples.Length; k++)
            {
                double re = 0, im = 0;
                for (int i = 0; i < n; i++) { double a = 2 * System.Math.PI * k * i / n; re += x[i] * System.Math.Cos(a); im -= x[i] * System.Math.Sin(a); }
                samples[k] = (float)(System.Math.Sqrt(re * re + im * im) / samples.Length);
            }
        }

        static float Window(FFTWindow w, int i, int n)
        {
            double t = 2 * System.Math.PI * i / (n - 1);
            switch (w)
            {
                case FFTWindow.Triangle: return 1f - System.Math.Abs((i - (n - 1) / 2f) / ((n - 1) / 2f));
                case FFTWindow.Hamming: return (float)(0.54 - 0.46 * System.Math.Cos(t));
                case FFTWindow.Hanning: return (float)(0.5 - 0.5 * System.Math.Cos(t));
                case FFTWindow.Blackman: return (float)(0.42 - 0.5 * System.Math.Cos(t) + 0.08 * System.Math.Cos(2 * t));
                case FFTWindow.BlackmanHarris: return (float)(0.35875 - 0.48829 * System.Math.Cos(t) + 0.14128 * System.Math.Cos(2 * t) - 0.01168 * System.Math.Cos(3 * t));
                default: return 1f;
            }
        }
    }

    /// <summary>
    /// The microphone, a device: a plain stand-in that "records" the samples of the WAV file named by
    /// <see cref="wavFile"/> (16-bit PCM), delivered in game time as a device would.
    /// </summary>
    public static class Microphone
    {
        public static string wavFile;
        static AudioClip recording;
        static float[] source;
        static float started;
        static bool looping, hooked;

        public static string[] devices { get { return wavFile != null ? new[] { "Microphone" } : new string[0]; } }

        /// <summary>
        /// The deviceName argument is ignored here, and so are the ones passed to End, IsRecording
        /// and GetPosition. Unity picks the device by name, with null or an empty string meaning
        /// the default device.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            if (wavFile == null) return null;
            if (!hooked) { hooked = true; Engine.OnFrame += Deliver; Engine.OnReset += () => recording = null; }
            source = ReadWav(wavFile, frequency);
            recording = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            started = Time.time;
            looping = loop;
            return recording;
        }

        public static void End(string deviceName) { Deliver(); recording = null; }
        public static bool IsRecording(string deviceName) { return recording != null; }
        public static int GetPosition(string deviceName)
        {
            if (recording == null) return 0;
            int pos = (int)((Time.time - started) * recording.frequency);
            return looping ? pos % recording.samples : Mathf.Min(pos, recording.samples);
        }

        static void Deliver()
        {
            if (recording == null) return;
            int pos = (int)((Time.time - started) * recording.frequency);
            int count = Mathf.Min(pos, looping ? pos : recording.samples);
            float[] data = new float[recording.samples];
            for (int i = 0; i < count; i++) data[i % data.Length] = i < source.Length ? source[i] : 0f;
            recording.SetData(data, 0);
            if (!looping && pos >= recording.samples) recording = null;
        }

        /// <summary>A 16-bit PCM WAV file as mono floats at the given rate.</summary>
        static float[] ReadWav(string path, int frequency)
        {
            byte[] b = System.IO.File.ReadAllBytes(path);
            int channels = 1, rate = frequency, at = 12;
            while (at + 8 <= b.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, at, 4);
                int size = System.BitConverter.ToInt32(b, at + 4);
                if (id == "fmt ") { channels = System.BitConverter.ToInt16(b, at + 10); rate = System.BitConverter.ToInt32(b, at + 12); }
                if (id == "data")
                {
                    int frames = size / 2 / channels;
                    int outCount = (int)((long)frames * frequency / rate);
                    float[] r = new float[outCount];
                    for (int i = 0; i < outCount; i++)
                    {
                        int f = (int)((long)i * rate / frequency);
                        float sum = 0;
                        for (int c = 0; c < channels; c++) sum += System.BitConverter.ToInt16(b, at + 8 + (f * channels + c) * 2) / 32768f;
                        r[i] = sum / channels;
                    }
                    return r;
                }
                at += 8 + size;
            }
            return new float[0];
        }
    }
}
