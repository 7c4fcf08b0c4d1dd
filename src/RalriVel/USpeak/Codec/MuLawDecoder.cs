namespace RalriVel.USpeak.Codec
{
	/// <summary>
	/// Performs MuLaw decoding on signed shorts.
	/// </summary>
	/// <remarks>
	/// MuLaw representation: S.xxxxEEE.MMMM
	/// S		- sign bit
    /// xxxx    - "don't care" bits
    /// EEE		- exponent
    /// MMMM	- mantissa
	/// </remarks>
	public class MuLawDecoder
	{
		/// <summary>
		/// A lookup table to perform decoding. Use the first byte of the MuLaw as an index into the table.
		/// </summary>
        private static readonly short[] muLawToPcmMap = new short[256];

		/// <summary>
		/// Static constructor initializes a lookup table.
		/// </summary>
		static MuLawDecoder()
		{
            // generate a lookup table for all possible values
			for (byte b = 0; b < byte.MaxValue; ++b)
				muLawToPcmMap[b] = Decode(b);
		}
        /// <summary>
        /// Returns one sample per input byte, and empty input gives an empty array.
        /// </summary>
        public static short[] MuLawDecode(byte[] data)
        {
            int Length = data.Length;
            short[] frame = new short[Length];
            for (int i = 0; i < Length; i++)
            {
                // A byte can never index past the 256-entry table.
                frame[i] = muLawToPcmMap[data[i]];
            }
            return frame;
        }

        /// <summary>
        /// Performs the actual MuLaw decoding.
        /// </summary>
        /// <param name="mulaw">A MuLaw value to be decoded.</param>
        /// <returns>A signed short from decoding.</returns>
        private static short Decode(byte mulaw)
		{
			// since the MuLaw format is backwards, we start by flipping all the bits of the input value
			mulaw = (byte)~mulaw;

			// extract the three components of the MuLaw format (sign, exponent, mantissa)
			int sign = mulaw & 0x80;
			// Example: input 0x00 flips to 0xFF, giving exponent 7 and mantissa 15. Then 31, 62,
			// 63, shifted left by 9 gives 32256, and minus 132 gives 32124. The sign bit is set,
			// so the result is -32124.
			int exponent = (mulaw & 0x70) >> 4;
			int mantissa = mulaw & 0x0f;

			// add in the implied bit
			mantissa |= 0x10;

			// shift the mantissa by one to open a hole for the extra bit that is needed
			mantissa <<= 1;

			// add in the extra bit used to reduce quantization error
			mantissa += 1;

			// scale the mantissa according to the value of the exponent
			mantissa <<= exponent + 2;

			// subtract the appropriate bias from the value
			mantissa -= 0x84;

			// turn the value negative if the original sign bit was 0
            return (short) (sign == 0 ? mantissa : -mantissa);
		}
	}
}
