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
