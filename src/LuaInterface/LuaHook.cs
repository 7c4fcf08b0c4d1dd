/*
 * Delegate matching a Lua debug hook: a native Lua state pointer plus a debug record passed by
 * reference.
 */
namespace LuaInterface
{
    using System;

    public delegate void LuaHook(IntPtr L, ref Lua_Debug ar);
}
