/*
 * Decodes values from a byte array at a position passed by ref, advancing the position past each
 * value so calls can follow one another over one buffer. Numbers use BitConverter, so byte order
 * follows the platform. Strings are an Int32 byte length followed by UTF-8 bytes. readFields reads
 * a sequence of values by type code and stores them into public fields of an object.
 */
using System;
using System.Reflection;
using System.Text;
using LuaFramework;

public class BytesReader
{
    protected enum TitleType : byte
    {
        //对应服务器Bytes类型头 ,与服务器一定要保持统一
        t_string = 0, t_int8 = 1, t_uint8 = 2, t_int16 = 3, t_uint16 = 4, t_int32 = 5, t_uint32 = 6, t_float = 7,
    }

    public BytesReader()
    {
    }


    /// <summary>
    /// pos advances only after a successful conversion, so an out-of-range read leaves it
    /// unchanged.
    /// </summary>
    public static int ReadInt32(byte[] buffer, ref int pos)
    {
        int result = BitConverter.ToInt32(buffer, pos);
        pos += 4;
        return result;
    }

    public static uint ReadUInt32(byte[] buffer, ref int pos)
    {
        uint result = BitConverter.ToUInt32(buffer, pos);
        pos += 4;
        return result;
    }


    public static Int16 ReadInt16(byte[] buffer, ref int pos)
    {
        Int16 result = BitConverter.ToInt16(buffer, pos);
        pos += 2;
        return result;
    }


    public static UInt16 ReadUInt16(byte[] buffer, ref int pos)
    {
        UInt16 result = BitConverter.ToUInt16(buffer, pos);
        pos += 2;
        return result;
    }


    /// <summary>
    /// The byte is reinterpreted as signed, so 0xFF gives -1.
    /// </summary>
    public static SByte ReadInt8(byte[] buffer, ref int pos)
    {
        SByte result = (SByte)buffer[pos];
        pos++;
        return result;
    }


    public static byte ReadUInt8(byte[] buffer, ref int pos)
    {
        byte result = buffer[pos];
        pos++;
        return result;
    }


    /// <summary>
    /// A length of 3 moves pos by 4+3 = 7. A length of 0 yields an empty string.
    /// </summary>
    public static string ReadString(byte[] buffer, ref int pos)
    {
        int length = ReadInt32(buffer, ref pos);
        string result = System.Text.Encoding.UTF8.GetString(buffer, pos, length);
        pos += length;
        return result;
    }

    public static float ReadFloat(byte[] buffer, ref int pos)
    {
        float result = System.BitConverter.ToSingle(buffer, pos);
        pos += 4;
        return result;
    }


    //特写适用于lua的特用的二进制解析方法------------

    public static bool readFields<T>(T tp, byte[] stream, ref int bufferPos, byte[] titles, int titleCount)
    {
        // Fields come from the declared type T, in the order GetFields returns them. titles[i]
        // decides how fieldInfos[i] is read, so titleCount should not exceed the field count.
        FieldInfo[] fieldInfos = typeof(T).GetFields();

        bool hasError = false;

        // An error does not stop the loop. bufferPos keeps whatever advance happened before the
        // exception, and later fields go on reading from there.
        for (int i = 0; i < titleCount; i++)
        {
            switch (titles[i])
            {
                //字符串----
                case (byte)(TitleType.t_string):
                    try
                    {
                        // ChangeType lets a value fill a field of another numeric or string type.
                        // A value that does not fit, such as uint16 300 into a byte field, throws
                        // and is logged.
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadString(stream,
                            ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogException(ex);
                        hasError = true;
                    }
                    break;
                //int8------
                case (byte)(TitleType.t_int8):
                    try
                    {
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadInt8(stream, ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogError(ex.ToString());
                        hasError = true;
                    }
                    break;
                //uint8----
                case (byte)(TitleType.t_uint8):
                    try
                    {
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadUInt8(stream, ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogException(ex);
                        hasError = true;
                    }
                    break;
                //int16------
                case (byte)(TitleType.t_int16):
                    try
                    {
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadInt16(stream, ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogException(ex);
                        hasError = true;
                    }
                    break;
                //uint16
                case (byte)(TitleType.t_uint16):
                    try
                    {
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadUInt16(stream, ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogException(ex);
                        hasError = true;
                    }
                    break;
                //int32----
                case (byte)(TitleType.t_int32):
                    try
                    {
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadInt32(stream, ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogException(ex);
                        hasError = true;
                    }
                    break;
                //uint32
                case (byte)(TitleType.t_uint32):
                    try
                    {
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadUInt32(stream,
                            ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogException(ex);
                        hasError = true;
                    }
                    break;
                //float----
                case (byte)(TitleType.t_float):
                    try
                    {
                        fieldInfos[i].SetValue(tp, Convert.ChangeType(ReadFloat(stream, ref bufferPos), fieldInfos[i].FieldType));
                    }
                    catch (System.Exception ex)
                    {
                        LuaFramework.Util.LogException(ex);
                        hasError = true;
                    }
                    break;
                // An unknown code reads no bytes and leaves the field untouched.
                default:
                    break;
            }
        }

        // Any logged error becomes one exception after all fields are attempted, so the method
        // returns true whenever it returns.
        if (hasError)
        {
            throw new System.Exception("BytesReader Error");
        }

        return !hasError;
    }
}
