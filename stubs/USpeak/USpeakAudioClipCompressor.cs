// Stand-in for USpeak's audio compressor (outside code, a working replacement): a clip is mixed to
// mono, resampled to the band's rate, scaled by the gain and µ-law encoded, one byte a sample;
// decompressing decodes the bytes back into a clip at the band's rate.
using System;
using UnityEngine;

namespace RalriVel.USpeak.Core
{
    public enum BandMode { Narrow, Wide, UltraWide }

    public static class USpeakAudioClipCompressor
    {
        public static int Frequency(BandMode mode) { return mode == BandMode.Narrow ? 8000 : mode == BandMode.Wide ? 16000 : 32000; }

        public static byte[] CompressAudioClip(AudioClip clip, out int samples, BandMode mode, float gain)
        {
            float[] data = new float[clip.samples * clip.channels];
            clip.GetData(data, 0);
            float[] mono = new float[clip.samples];
            for (int i = 0; i < clip.samples; i++)
            {
                float sum = 0;
                for (int c = 0; c < clip.channels; c++) sum += data[i * clip.channels + c];
                mono[i] = sum / clip.channels;
            }
            float[] band = Resample(mono, (int)((long)clip.samples * Frequency(mode) / clip.frequency));
            byte[] r = new byte[band.Length];
            for (int i = 0; i < band.Length; i++) r[i] = Encode((short)Mathf.Clamp(band[i] * gain * 32767f, -32768f, 32767f));
            samples = clip.samples;
            return r;
        }

        /// <summary>The clip holds samples samples (the data's own count when samples is 0), at the band's rate.</summary>
        public static AudioClip DecompressAudioClip(byte[] data, int samples, int channels, bool threeD, BandMode mode, float gain)
        {
            float[] pcm = new float[data.Length];
            for (int i = 0; i < data.Length; i++) pcm[i] = Decode(data[i]) / 32767f * gain;
            if (samples > 0) pcm = Resample(pcm, samples);
            float[] interleaved = new float[pcm.Length * channels];
            for (int i = 0; i < interleaved.Length; i++) interleaved[i] = pcm[i / channels];
            AudioClip clip = AudioClip.Create("USpeak", pcm.Length, channels, Frequency(mode), threeD);
            clip.SetData(interleaved, 0);
            return clip;
        }

        static float[] Resample(float[] source, int count)
        {
            float[] r = new float[count];
            if (source.Length == 0) return r;
            for (int i = 0; i < count; i++)
            {
                float at = count == 1 ? 0 : (float)i * (source.Length - 1) / (count - 1);
                int a = (int)at, b = Math.Min(a + 1, source.Length - 1);
                r[i] = Mathf.LerpUnclamped(source[a], source[b], at - a);
            }
            return r;
        }

        /// <summary>G.711 µ-law: sign, three exponent bits and four mantissa bits, inverted.</summary>
        static byte Encode(short pcm)
        {
            int sign = pcm < 0 ? 0x80 : 0;
            int v = Math.Min(Math.Abs((int)pcm), 32635) + 0x84;
            int exponent = 7;
            for (int mask = 0x4000; (v & mask) == 0 && exponent > 0; mask >>= 1) exponent--;
            int mantissa = (v >> (exponent + 3)) & 0x0F;
            return (byte)~(sign | (exponent << 4) | mantissa);
        }

        static short Decode(byte mulaw)
        {
            int u = ~mulaw & 0xFF;
            int magnitude = ((((u & 0x0F) << 3) + 0x84) << ((u & 0x70) >> 4)) - 0x84;
            return (short)((u & 0x80) != 0 ? -magnitude : magnitude);
        }
    }
}
