/*
 * Checks the USpeak codec and frame format: mu-law decoding turns each input byte into one short
 * sample, and a frame written with ToByteArray reads back unchanged with LoadFrom.
 */
using System;
using RalriVel.USpeak.Codec;
using RalriVel.USpeak.Core;
using Xunit;

public class USpeakTests
{
    [Fact]
    public void MuLawDecodesEachByteToASample()
    {
        Assert.Equal(new short[] { -32124, 32124, 0, -8 }, MuLawDecoder.MuLawDecode(new byte[] { 0x00, 0x80, 0xFF, 0x7E }));
    }

    [Fact]
    public void FrameContainerRoundTripsAndRejectsAShortSource()
    {
        USpeakFrameContainer frame = new USpeakFrameContainer { Samples = 40000, encodedData = new byte[] { 1, 2, 3 } };
        byte[] bytes = frame.ToByteArray();
        // Three data bytes become nine, so the container adds six bytes of its own.
        Assert.Equal(9, bytes.Length);
        USpeakFrameContainer back = new USpeakFrameContainer();
        back.LoadFrom(bytes);
        Assert.Equal(40000, back.Samples);
        Assert.Equal(new byte[] { 1, 2, 3 }, back.encodedData);
        Assert.Throws<ArgumentException>(() => back.LoadFrom(new byte[] { 9, 0, 0, 0, 1, 0, 5 }));
    }
}
