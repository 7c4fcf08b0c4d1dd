/*
 * Wraps a byte array in a MemoryStream and a BinaryReader; each read starts at the current
 * position and advances it. GetReaderPostion and SetReaderPosition let a caller mark a spot and
 * return to it, and IsEnd reports when all the data has been read. After Close, the stream and
 * reader are null, so any member other than Close then throws.
 */
using System.IO;
using System.Text;

namespace LuaFramework
{
    /// <summary>
    /// Reads little-endian binary data: numbers, strings (an unsigned 16-bit length, then UTF-8
    /// bytes) and byte blocks (a 32-bit length, then the bytes), with a movable read position.
    /// </summary>
    public class ByteBuffer
    {
        MemoryStream stream;
        BinaryReader reader;

        public ByteBuffer(byte[] data)
        {
            stream = new MemoryStream(data);
            reader = new BinaryReader(stream);
        }

        public void Close()
        {
            if (reader != null) reader.Close();
            stream = null;
            reader = null;
        }

        public byte[] ToBytes()
        {
            return stream.ToArray();
        }

        public int GetReaderPostion()
        {
            return (int)stream.Position;
        }

        public void SetReaderPosition(int position)
        {
            stream.Position = position;
        }

        public bool IsEnd()
        {
            return stream.Position >= stream.Length;
        }

        public byte ReadByte()
        {
            return reader.ReadByte();
        }

        public int ReadInt()
        {
            return reader.ReadInt32();
        }

        public ushort ReadShort()
        {
            return reader.ReadUInt16();
        }

        public long ReadLong()
        {
            return reader.ReadInt64();
        }

        public float ReadFloat()
        {
            return reader.ReadSingle();
        }

        public double ReadDouble()
        {
            return reader.ReadDouble();
        }

        /// <summary>
        /// The length prefix is unsigned 16-bit, so a string holds at most 65535 bytes; for
        /// example, bytes 03 00 followed by three UTF-8 bytes give one three-byte string.
        /// </summary>
        public string ReadString()
        {
            return ReadString(ReadShort());
        }

        public string ReadString(int len)
        {
            return Encoding.UTF8.GetString(reader.ReadBytes(len));
        }

        /// <summary>
        /// A negative 32-bit length throws; if fewer bytes remain than the length, BinaryReader
        /// returns a shorter array.
        /// </summary>
        public byte[] ReadBytes()
        {
            return reader.ReadBytes(ReadInt());
        }
    }
}
