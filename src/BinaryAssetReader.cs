/*
 * Acts as a cursor over one record inside a BinaryAsset's shared ByteBuffer. Every read calls
 * ReadBegin first, which makes this reader the iterator's current owner. If another reader owned
 * the buffer, the iterator saves that reader's position and moves the buffer to this reader's
 * _position. _origin and _position are absolute buffer offsets.
 */
using LuaFramework;

using System;

public class BinaryAssetReader
{
    private BinaryAsset.BinaryIterator _iterator;
    /// <summary>
    /// One pointer per reader, so the iterator can tell owners apart by reference.
    /// </summary>
    private BinaryAssetReaderPtr _ptr;

    private int _origin;
    private int _position;

    public BinaryAssetReader(BinaryAsset.BinaryIterator iterator, int position)
    {
        _iterator = iterator;
        _position = position;
        _origin = position;

        _ptr = new BinaryAssetReaderPtr(this);
    }

    private ByteBuffer _byteBuffer
    {
        get
        {
            return _iterator.byteBuffer;
        }
    }

    public BinaryAssetReaderPtr ptr
    {
        get
        {
            return _ptr;
        }
    }

    public int origin
    {
        get
        {
            return _origin;
        }
    }

    public int position
    {
        get
        {
            return _position;
        }
    }

    public class BinaryAssetReaderPtr
    {
        private BinaryAssetReader _reader;
        public BinaryAssetReaderPtr(BinaryAssetReader reader)
        {
            _reader = reader;
        }

        public BinaryAssetReader reader
        {
            get
            {
                return _reader;
            }
        }

        /// <summary>
        /// This saved value matches the live buffer only after Flush while this reader owns the
        /// buffer.
        /// </summary>
        public int position
        {
            get
            {
                return _reader._position;
            }
        }

        public void Flush()
        {
            _reader.Flush();
        }
    }

    /// <summary>
    /// Called by the iterator when ownership passes to another reader, so reading can resume here
    /// later.
    /// </summary>
    private void Flush()
    {
        _position = _byteBuffer.GetReaderPostion();
    }

    private void ReadBegin()
    {
        _iterator.current = _ptr;
    }

    public void SeekOrigin()
    {
        SetReaderPosition(0);
    }

    public byte ReadByte()
    {
        ReadBegin();

        return _byteBuffer.ReadByte();
    }

    public int ReadInt()
    {
        ReadBegin();

        return _byteBuffer.ReadInt();
    }

    public UInt16 ReadShort()
    {
        ReadBegin();

        return _byteBuffer.ReadShort();
    }

    public Int64 ReadLong()
    {
        ReadBegin();

        return _byteBuffer.ReadLong();
    }

    public float ReadFloat()
    {
        ReadBegin();

        return _byteBuffer.ReadFloat();
    }

    public double ReadDouble()
    {
        ReadBegin();

        return _byteBuffer.ReadDouble();
    }

    public string ReadString()
    {
        ReadBegin();

        return _byteBuffer.ReadString();
    }

    public string ReadString(int len)
    {
        ReadBegin();

        return _byteBuffer.ReadString(len);
    }

    public byte[] ReadBytes()
    {
        ReadBegin();

        return _byteBuffer.ReadBytes();
    }


    /// <summary>
    /// The offset is relative to the record, for example origin 100 and offset 8 give 108. The
    /// buffer moves now only if this reader owns it; otherwise the next ReadBegin applies it.
    /// </summary>
    public void SetReaderPosition(int offset)
    {
        _position = _origin + offset;
        if (_iterator.current == _ptr)
        {
            _byteBuffer.SetReaderPosition(_position);
        }
    }

}
