/*
 * Records mono microphone audio from the default device at 8000 Hz, reports a rough loudness level
 * while recording, trims the finished recording to the samples actually captured, and writes a
 * clip to a 16-bit PCM WAV file. One lazily created instance holds the recording clip and read
 * positions, so RecordStart has to run before loudness reads or RecordEnd are meaningful. Save
 * writes 44 placeholder bytes first, then the sample data, then seeks back to fill in the header
 * once the file length is known.
 */
using UnityEngine;
using System;
using System.IO;

public class ChatVoiceCollect {
    private int _lengthSec;
    /// <summary>
    /// Number of samples RecordEnd copies out; set to the full buffer at start, replaced by the
    /// live microphone position if still recording at end, and reset to 0 after a clip is made.
    /// </summary>
    private int _position;
    private AudioClip _recording;
    private int _loudness;
    /// <summary>
    /// Sample index up to which loudness has already read, so each read only looks at new samples.
    /// </summary>
    private int _lastPosition;

    /// <summary>
    /// Loudness reached at a peak amplitude of 1.0: 20 * log10(25000) is about 87.96, truncated to
    /// 87.
    /// </summary>
    private readonly int maxLoudness = (int)(20f * Mathf.Log10(25000));
    private static ChatVoiceCollect _instance;
    /// <summary>
    /// Sample rate used both for the microphone buffer and for the trimmed clip, so sample counts
    /// convert to seconds by dividing by 8000.
    /// </summary>
    private int _frequency = 8000;
    public static ChatVoiceCollect Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChatVoiceCollect();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Reads only the samples recorded since the previous read and turns their half peak-to-peak
    /// amplitude into a decibel-like integer; with no new samples it returns the cached value.
    /// </summary>
    public int loudness
    {
        get
        {
            if (!Microphone.IsRecording(null))
            {
                _loudness = 0;
                return 0;
            }
            int currentPosition = Microphone.GetPosition(null);
            int difference = currentPosition - _lastPosition;
            if (difference < 1)
                return _loudness;
            float[] floatData = new float[difference];
            _recording.GetData(floatData, _lastPosition);
            _lastPosition = currentPosition;
            // A block whose samples all sit on one side of zero keeps the previous value.
            if (Mathf.Max(floatData) < 0f || Mathf.Min(floatData) > 0f)
                return _loudness;
            float amplitude = (Mathf.Max(floatData) - Mathf.Min(floatData)) * 0.5f;
            // Example: max 0.5 and min -0.5 give amplitude 0.5, 0.25 * 25000 = 6250, log10 is
            // about 3.80, so loudness 75; amplitude 0.001 gives about -32.
            _loudness = (int)(20f * Mathf.Log10(amplitude * amplitude * 25000));
            return _loudness;
        }
    }

    public float loudnessRatio
    {
        get
        {
            // Negative loudness maps to 0; otherwise 75 gives 75 * 0.1 / 87, about 0.086, so a
            // full-scale signal reaches 0.1.
            return loudness < 0 ? 0f : loudness * 0.1f / maxLoudness;
        }
    }

    public bool isRecording
    {
        get
        {
            return Microphone.IsRecording(null);
        }
    }

    public string[] devices
    {
        get { return Microphone.devices; }
    }
    public bool HasDevices()
    {
        return this.devices.Length > 0;
    }
    /// <summary>
    /// Does nothing if the microphone is already recording; the buffer does not loop, so it holds
    /// at most lengthSec seconds.
    /// </summary>
    public void RecordStart(int lengthSec)
    {
        if (Microphone.IsRecording(null))
            return;
        _recording = Microphone.Start(null, false, lengthSec, _frequency);
        _loudness = 0;
        _lengthSec = lengthSec;
        // Full buffer length, e.g. 5 s * 8000 = 40000 samples, used if recording ends on its own
        // before RecordEnd.
        _position = lengthSec * _frequency;
        // Baseline so the first loudness read does not include audio from before this start.
        _lastPosition = Microphone.GetPosition(null);
    }

    public AudioClip RecordEnd()
    {
        if (Microphone.IsRecording(null))
        {
            // The position is read before Microphone.End stops the device.
            _position = Microphone.GetPosition(null);
            Microphone.End(null);
        }
        _loudness = 0;
        // Nothing captured, or RecordEnd already called for this recording, gives null.
        if (_position == 0)
        {
            return null;
        }
        float[] soundata = new float[_position];
        _recording.GetData(soundata, 0);
        // The new clip is exactly as long as what was recorded, e.g. stopping after 2.5 s gives
        // 20000 samples instead of the whole buffer.
        AudioClip newClip = AudioClip.Create("Temp", _position, 1, _frequency, false, false);
        newClip.SetData(soundata, 0);
        _position = 0;
        return newClip;
    }
    public bool Save(string filename, AudioClip clip)
    {
        // Appends ".wav" unless the name already ends with it in any letter case.
        if (!filename.ToLower().EndsWith(".wav"))
        {
            filename += ".wav";
        }
        var filepath = Path.Combine(LuaFramework.Util.AppDataRoot, filename);
        Debug.Log(filepath);
        // Make sure directory exists if user is saving to sub dir.
        Directory.CreateDirectory(Path.GetDirectoryName(filepath));

        // Order matters: the placeholder header reserves space, the data follows it, and the
        // header is written last because it needs the final file length.
        using (var fileStream = CreateEmpty(filepath))
        {
            ConvertAndWrite(fileStream, clip);

            WriteHeader(fileStream, clip);
        }

        // Returns true whenever no exception is thrown.
        return true;
    }
    private const int HEADER_SIZE = 44;
    private FileStream CreateEmpty(string filepath)
    {
        // FileMode.Create replaces any existing file; the returned stream sits just after the 44
        // reserved bytes.
        var fileStream = new FileStream(filepath, FileMode.Create);
        byte emptyByte = new byte();

        for (int i = 0; i < HEADER_SIZE; i++) //preparing the header
            fileStream.WriteByte(emptyByte);

        return fileStream;
    }

    private void ConvertAndWrite(FileStream fileStream, AudioClip clip)
    {
        var samples = new float[clip.samples];

        clip.GetData(samples, 0);

        Int16[] intData = new Int16[samples.Length];
        //converting in 2 float[] steps to Int16[], //then Int16[] to Byte[]

        Byte[] bytesData = new Byte[samples.Length * 2];
        //bytesData array is twice the size of
        //dataSource array because a float converted in Int16 is 2 bytes.

        int rescaleFactor = 32767; //to convert float to Int16

        for (int i = 0; i < samples.Length; i++)
        {
            // Scales each float sample to 16-bit, e.g. 1.0 becomes 32767 and 0.5 becomes 16383.
            intData[i] = (short)(samples[i] * rescaleFactor);
            Byte[] byteArr = new Byte[2];
            byteArr = System.BitConverter.GetBytes(intData[i]);
            byteArr.CopyTo(bytesData, i * 2);
        }

        fileStream.Write(bytesData, 0, bytesData.Length);
    }
    private void WriteHeader(FileStream fileStream, AudioClip clip)
    {

        var hz = clip.frequency;
        var channels = clip.channels;
        var samples = clip.samples;

        fileStream.Seek(0, SeekOrigin.Begin);

        Byte[] riff = System.Text.Encoding.UTF8.GetBytes("RIFF");
        fileStream.Write(riff, 0, 4);

        // RIFF size excludes the 8 bytes of the "RIFF" id and this size field, e.g. 40044-byte
        // file gives 40036.
        Byte[] chunkSize = System.BitConverter.GetBytes(fileStream.Length - 8);
        fileStream.Write(chunkSize, 0, 4);

        Byte[] wave = System.Text.Encoding.UTF8.GetBytes("WAVE");
        fileStream.Write(wave, 0, 4);

        Byte[] fmt = System.Text.Encoding.UTF8.GetBytes("fmt ");
        fileStream.Write(fmt, 0, 4);

        // Size of the PCM format subchunk that follows.
        Byte[] subChunk1 = System.BitConverter.GetBytes(16);
        fileStream.Write(subChunk1, 0, 4);

        UInt16 two = 2;
        UInt16 one = 1;

        // Format code 1 marks uncompressed PCM.
        Byte[] audioFormat = System.BitConverter.GetBytes(one);
        fileStream.Write(audioFormat, 0, 2);

        Byte[] numChannels = System.BitConverter.GetBytes(channels);
        fileStream.Write(numChannels, 0, 2);

        Byte[] sampleRate = System.BitConverter.GetBytes(hz);
        fileStream.Write(sampleRate, 0, 4);

        // Example for the 8000 Hz one-channel clip: 8000 * 1 * 2 = 16000 bytes per second.
        Byte[] byteRate = System.BitConverter.GetBytes(hz * channels * 2); // sampleRate * bytesPerSample*number of channels
        fileStream.Write(byteRate, 0, 4);

        UInt16 blockAlign = (ushort)(channels * 2);
        fileStream.Write(System.BitConverter.GetBytes(blockAlign), 0, 2);

        UInt16 bps = 16;
        Byte[] bitsPerSample = System.BitConverter.GetBytes(bps);
        fileStream.Write(bitsPerSample, 0, 2);

        Byte[] datastring = System.Text.Encoding.UTF8.GetBytes("data");
        fileStream.Write(datastring, 0, 4);

        // Data size in bytes, e.g. 20000 samples * 1 channel * 2 = 40000.
        Byte[] subChunk2 = System.BitConverter.GetBytes(samples * channels * 2);
        fileStream.Write(subChunk2, 0, 4);
    }
}
