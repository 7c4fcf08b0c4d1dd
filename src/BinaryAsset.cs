/*
 * Wraps one byte array that holds a run of named records, each a string name, an int length and
 * that many bytes, and hands out a BinaryAssetReader per record. Read scans lazily from where the
 * last scan stopped and caches every reader it passes, so names seen before need no rescan. A
 * _position of -1 marks the whole buffer as scanned. All readers share one ByteBuffer, and
 * BinaryIterator records which reader currently owns its read position.
 */
using LuaFramework;

using System.Collections.Generic;

public class BinaryAsset
{
    public class BinaryIterator
    {
        private BinaryAsset _binaryAsset;
        private BinaryAssetReader.BinaryAssetReaderPtr _current;

        public BinaryIterator(BinaryAsset binaryAsset)
        {
            _binaryAsset = binaryAsset;
        }

        public ByteBuffer byteBuffer
        {
            get
            {
                return _binaryAsset._byteBuffer;
            }
        }

        public BinaryAssetReader.BinaryAssetReaderPtr current
        {
            get
            {
                return _current;
            }
            set
            {
                // Saves the outgoing reader's position, then moves the shared buffer to the
                // incoming reader's saved position.
                if (_current != value)
                {
                    Flush();
                    byteBuffer.SetReaderPosition(value.position);
                    _current = value;
                }
            }
        }

        /// <summary>
        /// The new reader begins at the buffer's current position, just past a record's name and
        /// length, and becomes the owner without moving the buffer.
        /// </summary>
        public BinaryAssetReader Read()
        {
            int pos = byteBuffer.GetReaderPostion();
            BinaryAssetReader ret = new BinaryAssetReader(this, pos);
            _current = ret.ptr;
            return ret;
        }

        public void Flush()
        {
            if (_current != null)
            {
                _current.Flush();
                _current = null;
            }
        }
    }



    private Dictionary<string, BinaryAssetReader> _readers;

    private BinaryIterator _iterator;
    private ByteBuffer _byteBuffer;
    /// <summary>
    /// Starts at 0, so the first scan begins at the buffer start.
    /// </summary>
    private int _position;

    public BinaryAsset(byte[] data)
    {
        _byteBuffer = new ByteBuffer(data);
    }

    public BinaryAssetReader Read(string filename)
    {
        if (_readers == null)
        {
            _readers = new Dictionary<string, BinaryAssetReader>();
        }

        if (_iterator == null)
        {
            _iterator = new BinaryIterator(this);
        }

        BinaryAssetReader reader;
        if (_readers.TryGetValue(filename, out reader))
        {
            // A cached reader is rewound to its record start before reuse.
            reader.SeekOrigin();
            return reader;
        }

        if (_position == -1)
        {
            return null;
        }

        // Saves the owning reader's position before the scan moves the shared buffer.
        _iterator.Flush();
        _byteBuffer.SetReaderPosition(_position);
        while (!_byteBuffer.IsEnd())
        {
            string name = _byteBuffer.ReadString();
            int len = _byteBuffer.ReadInt();
            reader = _iterator.Read();
            _readers.Add(name, reader);
            // The next header follows the record's data, for example data at 10 with length 20
            // puts it at 30.
            _position = reader.position + len;
            if (name == filename)
            {
                return reader;
            }

            // Skips the data of records that did not match.
            _byteBuffer.SetReaderPosition(_position);
        }

        _position = -1;
        return null;
    }

    public void Close()
    {
        if (_readers != null)
        {
            _readers.Clear();
            _readers = null;
        }

        if (_byteBuffer != null)
        {
            _byteBuffer.Close();
            _byteBuffer = null;
        }
    }
}
