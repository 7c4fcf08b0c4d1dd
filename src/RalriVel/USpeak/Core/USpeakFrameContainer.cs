using System;

namespace RalriVel.USpeak.Core
{
	/// <summary>
	/// Used to store data between Compress and Decompress calls.
	/// </summary>
	public struct USpeakFrameContainer
	{
        /// <summary>
        /// Serialized as two bytes at offset 4, after the four length bytes.
        /// </summary>
        public ushort Samples;
		public byte[] encodedData;

		/// <summary>
		/// Loads a serialized container.
		/// </summary>
		/// <param name="source">
		/// A <see cref="System.Array"/>
		/// </param>
		public void LoadFrom(byte[] source)
		{
			// deserialize the length
			var length = BitConverter.ToInt32(source, 0);
            // Sources shorter than six bytes throw here. Byte order follows BitConverter on this
            // machine.
            Samples = BitConverter.ToUInt16(source, 4);
			
			// hande to store the index into source for reading
			// the raw bytes
			var index = 6;
			
			// For example, a 10-byte source allows a length of at most 4.
			if (length < 0 || length > source.Length - index)
				throw new ArgumentException("Frame length does not match the source data.", "source");
			
			// allocate the array of chunk bytes
			encodedData = new byte[length];
			
			// copy all the bytes from the source
			for (var i = 0; i < length; ++i)
				encodedData[i] = source[index++];
		}

		/// <summary>
		/// Turns this instance into a byte[] for serialization.
		/// </summary>
		public byte[] ToByteArray()
		{
			var length = encodedData.Length;

			// Six header bytes come before the data, so 160 encoded bytes give a 166-byte array.
			var data = new byte[6 + length];
			
			var lengthBytes = BitConverter.GetBytes(length);
			lengthBytes.CopyTo(data, 0);

            // The Int16 cast keeps the bits, so counts above 32767 still come back through
            // ToUInt16.
            var sizeBytes = BitConverter.GetBytes((Int16)Samples);
                       for (int i = 0; i < 2; i++)
            {
                data[4 + i] = sizeBytes[i];
            }
			for (var i = 0; i < length; ++i)
				data[i+6] = encodedData[i];
		
			return data;
		}
	}
}
