/*
 * Drives the game's audio code through the engine's frame loop. A generated sine clip feeds three
 * features: the music visualizer, the microphone recorder with its WAV writer, and the one-shot
 * playback pool. Each test first calls LuaStart.Run with an empty string and then advances frames
 * with Engine.Run. The first test checks that a bar grows along one axis from its base. The second
 * checks the recorded clip's length and the bytes of the saved WAV file. The third checks that a
 * finished source is reused rather than a new one created.
 */
using System;
using System.IO;
using RalriVel.USpeak.Core;
using UnityEngine;
using Xunit;

public class AudioTests
{
    /// <summary>
    /// Builds a mono clip of rate × seconds samples, each amplitude × sin(2π·hz·i/rate). For
    /// example, Sine(8000, 400f, 0.2f, 2f) gives 16000 samples at 20 samples per cycle, peaking at
    /// 0.2. The int cast drops any fractional sample.
    /// </summary>
    static AudioClip Sine(int rate, float hz, float amplitude, float seconds)
    {
        AudioClip clip = AudioClip.Create("sine", (int)(rate * seconds), 1, rate, false);
        float[] data = new float[clip.samples];
        for (int i = 0; i < data.Length; i++) data[i] = amplitude * Mathf.Sin(2 * Mathf.PI * hz * i / rate);
        clip.SetData(data, 0);
        return clip;
    }

    [Fact]
    public void MusicScalesTheVisualizerAlongItsAxisAndSilenceLeavesIt()
    {
        LuaStart.Run("");
        AudioVisualizationManager manager = AudioVisualizationManager.GetInstance();
        AudioSource music = manager.gameObject.AddComponent<AudioSource>();
        manager.Audio = music;
        GameObject stage = new GameObject("stage");
        stage.transform.position = new Vector3(0, 5, 0);
        GameObject bar = new GameObject("bar");
        // Passing false for worldPositionStays keeps the bar's local position at zero, so its
        // local y reads directly as the offset the visualizer applies.
        bar.transform.SetParent(stage.transform, false);
        bar.AddComponent<AudioVisualizationControl>();
        // With no clip playing, five frames must leave the bar at its resting scale and place.
        Engine.Run(5);
        Assert.Equal(1f, bar.transform.localScale.y);
        Assert.Equal(0f, bar.transform.localPosition.y);

        // 86 Hz falls in bin 1 of the manager's 256-bin spectrum: the low band.
        music.clip = Sine(44100, 44100f / 512, 0.8f, 2f);
        music.Play();
        Engine.Run(3);
        float grown = bar.transform.localScale.y - 1f;
        Assert.True(grown > 0.05f, "scale " + bar.transform.localScale.y);
        // A local y of half the growth means the bar is lifted so its bottom edge stays put. For
        // example, scale 1.4 gives a growth of 0.4 and a local y of 0.2, compared to 3 decimals.
        Assert.Equal(grown / 2, bar.transform.localPosition.y, 3);
        // An unchanged x scale shows that only the visualizer's axis is scaled.
        Assert.Equal(1f, bar.transform.localScale.x);
    }

    [Fact]
    public void VoiceIsRecordedTrimmedAndSavedAsWav()
    {
        LuaStart.Run("");
        ChatVoiceCollect voice = ChatVoiceCollect.Instance;
        // Microphone.wavFile is static and shared by every test. While it is null the recorder
        // finds no device and RecordEnd has nothing to return.
        Microphone.wavFile = null;
        Assert.False(voice.HasDevices());
        Assert.Null(voice.RecordEnd());

        string wav = Path.Combine(Path.GetTempPath(), "voice-in.wav");
        // Writes a 2 s, 400 Hz sine at 8000 Hz (16000 samples) to a temporary WAV, whose path is
        // then given to Microphone.wavFile.
        voice.Save(wav, Sine(8000, 400f, 0.2f, 2f));
        Microphone.wavFile = wav;
        Assert.True(voice.HasDevices());
        voice.RecordStart(1);
        Engine.Run(30);
        Assert.True(voice.isRecording);
        Assert.InRange(voice.loudness, 58, 60);
        Assert.InRange(voice.loudnessRatio, 0.06f, 0.07f);
        AudioClip clip = voice.RecordEnd();
        Assert.False(voice.isRecording);
        // The returned clip holds about 4000 samples, half a second at 8000 Hz, not the whole
        // 16000-sample input. A second RecordEnd returns null because recording has ended.
        Assert.InRange(clip.samples, 3990, 4000);
        Assert.Null(voice.RecordEnd());

        // A relative name is saved under Util.AppDataRoot with .wav appended, as the path read
        // back on the next line shows.
        voice.Save("saved/voice", clip);
        byte[] b = File.ReadAllBytes(Path.Combine(LuaFramework.Util.AppDataRoot, "saved/voice.wav"));
        // These checks follow the 44-byte WAV header for 16-bit mono PCM. The data takes 2 bytes
        // per sample, and the chunk size at offset 4 is length − 8. Offset 22 holds 1 channel, 24
        // the 8000 Hz rate, and 28 the byte rate of 8000 × 1 × 2 = 16000. Offset 34 holds 16 bits,
        // and 40 the data size.
        Assert.Equal(44 + clip.samples * 2, b.Length);
        Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(b, 0, 4));
        Assert.Equal(b.Length - 8, BitConverter.ToInt32(b, 4));
        Assert.Equal(1, BitConverter.ToInt16(b, 22));
        Assert.Equal(8000, BitConverter.ToInt32(b, 24));
        Assert.Equal(16000, BitConverter.ToInt32(b, 28));
        Assert.Equal(16, BitConverter.ToInt16(b, 34));
        Assert.Equal(clip.samples * 2, BitConverter.ToInt32(b, 40));
        float[] s = new float[4];
        clip.GetData(s, 0);
        // Sample 3 starts at byte 44 + 3 × 2 and holds the float scaled by 32767, truncated by the
        // cast.
        Assert.Equal((short)(s[3] * 32767), BitConverter.ToInt16(b, 44 + 6));
        // Cleared so that later tests, which share this static, find no microphone device.
        Microphone.wavFile = null;
    }

    [Fact]
    public void ThePlaybackPoolReusesAFinishedSourceAndStopsAll()
    {
        LuaStart.Run("");
        AudioClip clip = Sine(8000, 400f, 0.5f, 0.1f);
        USpeakAudioManager.PlayClipAtPoint(clip, Vector3.zero, 0);
        USpeakAudioManager.PlayClipAtPoint(clip, Vector3.one, 0);
        // Each of the first two calls comes while no earlier source has finished, so each gets its
        // own AudioSource.
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<AudioSource>().Length);
        Engine.Run(10);
        // The test expects both 0.1 s clips (800 samples) to have ended after 10 frames. This call
        // must therefore reuse a finished source, so the count stays at 2 with exactly one
        // playing.
        USpeakAudioManager.PlayClipAtPoint(clip, Vector3.zero, 0);
        AudioSource[] sources = UnityEngine.Object.FindObjectsOfType<AudioSource>();
        Assert.Equal(2, sources.Length);
        Assert.Single(Array.FindAll(sources, a => a.isPlaying));
        USpeakAudioManager.StopAll();
        Assert.Empty(Array.FindAll(sources, a => a.isPlaying));
    }
}
