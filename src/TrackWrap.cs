/// <summary>
/// Exposes the Track class to Lua scripts through the ToLua binding layer. Register declares Track
/// as a Lua class deriving from ItemBaseVectorLine and maps each Lua-visible name to one static
/// callback below. Every callback receives the raw Lua state pointer, checks the argument count,
/// takes the Track instance from stack slot 1 and any further arguments from slots 2 and 3, calls
/// the matching Track method, and returns how many values it left on the Lua stack. A C# exception
/// raised along the way is turned into a Lua error instead of escaping into native code.
/// </summary>
public class TrackWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table that the following RegFunction calls fill and EndClass
		// closes it, so any new registration belongs between the two.
		L.BeginClass(typeof(Track), typeof(ItemBaseVectorLine), null);
		L.RegFunction("addTrack", new LuaInterface.LuaCSFunction(TrackWrap.addTrack));
		L.RegFunction("scale", new LuaInterface.LuaCSFunction(TrackWrap.scale));
		L.RegFunction("scaleStart", new LuaInterface.LuaCSFunction(TrackWrap.scaleStart));
		L.RegFunction("scaleEnd", new LuaInterface.LuaCSFunction(TrackWrap.scaleEnd));
		L.RegFunction("changeBarLineCount", new LuaInterface.LuaCSFunction(TrackWrap.changeBarLineCount));
		L.RegFunction("setLineDepth", new LuaInterface.LuaCSFunction(TrackWrap.setLineDepth));
		// Lua code constructs an instance with Track.New, which is routed to _CreateTrack.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(TrackWrap._CreateTrack));
		// Lets Lua's tostring print a Track through the generic ToLua helper.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}
	/// <summary>
	/// The attribute marks the callback as one that native Lua code invokes through the
	/// LuaCSFunction delegate shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTrack(System.IntPtr L)
	{
		int result;
		try
		{
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			// Only a call with no arguments builds a Track; Track.New(x) with any argument goes to
			// the throw branch. Returning 1 tells Lua that one result, the new object, is on the
			// stack.
			if (num == 0)
			{
				Track o = new Track();
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Track.New");
			}
		}
		catch (System.Exception e)
		{
			// Turns the exception into a Lua error, and its return value is handed back to Lua as
			// this callback's result.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int addTrack(System.IntPtr L)
	{
		int result;
		try
		{
			// The colon call track:addTrack(op) puts the Track in slot 1 and the option in slot 2,
			// so exactly two stack values are required.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Track track = (Track)LuaInterface.ToLua.CheckObject(L, 1, typeof(Track));
			VectorLineOption op = (VectorLineOption)LuaInterface.ToLua.CheckObject(L, 2, typeof(VectorLineOption));
			track.addTrack(op);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int scale(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Track track = (Track)LuaInterface.ToLua.CheckObject(L, 1, typeof(Track));
			// luaL_checknumber yields a double that is narrowed to float here, so Lua numbers with
			// more precision lose digits.
			float from = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float to = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			track.scale(from, to);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int scaleStart(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Track track = (Track)LuaInterface.ToLua.CheckObject(L, 1, typeof(Track));
			float num = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			track.scaleStart(num);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int scaleEnd(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Track track = (Track)LuaInterface.ToLua.CheckObject(L, 1, typeof(Track));
			float num = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			track.scaleEnd(num);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int changeBarLineCount(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Track track = (Track)LuaInterface.ToLua.CheckObject(L, 1, typeof(Track));
			track.changeBarLineCount();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setLineDepth(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Track track = (Track)LuaInterface.ToLua.CheckObject(L, 1, typeof(Track));
			// The cast truncates toward zero, so a Lua value of 2.7 becomes depth 2 and -1.5
			// becomes -1.
			int alue = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			track.setLineDepth(alue);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
