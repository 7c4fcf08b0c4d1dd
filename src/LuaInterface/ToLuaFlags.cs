/*
 * Flag constants on distinct bits, so they can be combined with bitwise OR.
 */
namespace LuaInterface
{
    public static class ToLuaFlags
    {
        public const int INDEX_ERROR = 1;
        public const int USE_INT64 = 2;
    }
}
