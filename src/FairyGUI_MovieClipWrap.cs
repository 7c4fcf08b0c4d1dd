/// <summary>
/// Exposes FairyGUI.MovieClip to Lua through the LuaInterface binding. Register declares the class
/// on the Lua side as deriving from FairyGUI.Image, then binds method names and property accessors
/// to the static callbacks below. Each callback reads its arguments from the Lua stack behind L and
/// converts them to C# values. It then calls the matching MovieClip member, pushes any result, and
/// returns how many values it pushed. Exceptions are caught in every callback and turned into Lua
/// errors through toluaL_exception, so no C# exception crosses into the native Lua caller.
/// </summary>
public class FairyGUI_MovieClipWrap {
	public FairyGUI_MovieClipWrap () {}

	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass to land in
	/// MovieClip's class table. A RegVar with a null setter leaves frameCount, frames, playState
	/// and onPlayEnd readable but not assignable from Lua.
	/// </summary>
	public static void Register (LuaInterface.LuaState L) {
		L.BeginClass (typeof (FairyGUI.MovieClip), typeof (FairyGUI.Image), null);
		L.RegFunction ("SetData", new LuaInterface.LuaCSFunction (SetData));
		L.RegFunction ("Clear", new LuaInterface.LuaCSFunction (Clear));
		L.RegFunction ("SetPlaySettings", new LuaInterface.LuaCSFunction (SetPlaySettings));
		L.RegFunction ("Update", new LuaInterface.LuaCSFunction (Update));
		// Lua code builds instances with MovieClip.New(), which routes to the constructor wrapper
		// below.
		L.RegFunction ("New", new LuaInterface.LuaCSFunction (_CreateFairyGUI_MovieClip));
		// Converting a clip with tostring in Lua uses the shared op_ToString handler rather than a
		// MovieClip-specific one.
		L.RegFunction ("__tostring", new LuaInterface.LuaCSFunction (LuaInterface.ToLua.op_ToString));
		L.RegVar ("interval", new LuaInterface.LuaCSFunction (get_interval), new LuaInterface.LuaCSFunction (set_interval));
		L.RegVar ("swing", new LuaInterface.LuaCSFunction (get_swing), new LuaInterface.LuaCSFunction (set_swing));
		L.RegVar ("repeatDelay", new LuaInterface.LuaCSFunction (get_repeatDelay), new LuaInterface.LuaCSFunction (set_repeatDelay));
		L.RegVar ("frameCount", new LuaInterface.LuaCSFunction (get_frameCount), null);
		L.RegVar ("frames", new LuaInterface.LuaCSFunction (get_frames), null);
		L.RegVar ("playState", new LuaInterface.LuaCSFunction (get_playState), null);
		L.RegVar ("onPlayEnd", new LuaInterface.LuaCSFunction (get_onPlayEnd), null);
		L.RegVar ("playing", new LuaInterface.LuaCSFunction (get_playing), new LuaInterface.LuaCSFunction (set_playing));
		L.RegVar ("currentFrame", new LuaInterface.LuaCSFunction (get_currentFrame), new LuaInterface.LuaCSFunction (set_currentFrame));
		L.EndClass ();
	}

	/// <summary>
	/// The attribute marks this static method as a LuaCSFunction callback that native Lua code can
	/// invoke.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int _CreateFairyGUI_MovieClip (System.IntPtr L) {
		try {
			// lua_gettop returns the number of values passed. Only zero is accepted, so
			// New(anything) falls through to the "invalid arguments" error.
			int count = LuaInterface.LuaDLL.lua_gettop (L);

			if (count == 0) {
				FairyGUI.MovieClip obj = new FairyGUI.MovieClip ();
				LuaInterface.ToLua.PushObject (L, obj);
				// Returning 1 tells Lua that one value, the new clip, was left on the stack.
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw (L, "invalid arguments to ctor method: FairyGUI.MovieClip.New");
		}
		catch (System.Exception e) {
			// The exception is converted into a Lua error instead of being allowed to unwind
			// through native frames.
			return LuaInterface.LuaDLL.toluaL_exception (L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int SetData (System.IntPtr L) {
		try {
			// The count includes self. A Lua call clip:SetData(texture, frames, rect) therefore
			// occupies four stack slots, and any other count raises an error.
			LuaInterface.ToLua.CheckArgsCount (L, 4);
			FairyGUI.MovieClip obj = (FairyGUI.MovieClip)LuaInterface.ToLua.CheckObject (L, 1, typeof (FairyGUI.MovieClip));
			FairyGUI.NTexture arg0 = (FairyGUI.NTexture)LuaInterface.ToLua.CheckObject (L, 2, typeof (FairyGUI.NTexture));
			// Slot 3 must hold an array of MovieClip.Frame. It is read as a typed C# array before
			// being handed to SetData.
			FairyGUI.MovieClip.Frame[] arg1 = LuaInterface.ToLua.CheckObjectArray<FairyGUI.MovieClip.Frame> (L, 3);
			UnityEngine.Rect arg2 = (UnityEngine.Rect)LuaInterface.ToLua.CheckObject (L, 4, typeof (UnityEngine.Rect));
			obj.SetData (arg0, arg1, arg2);
			// SetData returns nothing, so zero values are reported to Lua.
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int Clear (System.IntPtr L) {
		try {
			// Clear accepts only the clip itself: one slot.
			LuaInterface.ToLua.CheckArgsCount (L, 1);
			FairyGUI.MovieClip obj = (FairyGUI.MovieClip)LuaInterface.ToLua.CheckObject (L, 1, typeof (FairyGUI.MovieClip));
			obj.Clear ();
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int SetPlaySettings (System.IntPtr L) {
		try {
			// The argument count selects between the two SetPlaySettings overloads.
			int count = LuaInterface.LuaDLL.lua_gettop (L);

			// CheckTypes only tests the slots and does not raise. A mismatch moves on to the next
			// branch, and the plain ToObject read is used only after the types are confirmed.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes (L, 1, typeof (FairyGUI.MovieClip))) {
				FairyGUI.MovieClip obj = (FairyGUI.MovieClip)LuaInterface.ToLua.ToObject (L, 1);
				obj.SetPlaySettings ();
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes (L, 1, typeof (FairyGUI.MovieClip), typeof (int), typeof (int), typeof (int), typeof (int))) {
				FairyGUI.MovieClip obj = (FairyGUI.MovieClip)LuaInterface.ToLua.ToObject (L, 1);
				// lua_tonumber yields a double, and the cast to int truncates toward zero. For
				// example, 2.7 passed from Lua becomes 2.
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber (L, 2);
				int arg1 = (int)LuaInterface.LuaDLL.lua_tonumber (L, 3);
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber (L, 4);
				int arg3 = (int)LuaInterface.LuaDLL.lua_tonumber (L, 5);
				obj.SetPlaySettings (arg0, arg1, arg2, arg3);
				return 0;
			}
			// Any other shape, such as three arguments or a string in slot 2, ends in this Lua
			// error.
			return LuaInterface.LuaDLL.luaL_throw (L, "invalid arguments to method: FairyGUI.MovieClip.SetPlaySettings");
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int Update (System.IntPtr L) {
		try {
			// Update needs the clip plus an UpdateContext: two slots in total.
			LuaInterface.ToLua.CheckArgsCount (L, 2);
			FairyGUI.MovieClip obj = (FairyGUI.MovieClip)LuaInterface.ToLua.CheckObject (L, 1, typeof (FairyGUI.MovieClip));
			FairyGUI.UpdateContext arg0 = (FairyGUI.UpdateContext)LuaInterface.ToLua.CheckObject (L, 2, typeof (FairyGUI.UpdateContext));
			obj.Update (arg0);
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_interval (System.IntPtr L) {
		// obj is declared before the try so the catch can tell whether slot 1 was nil. If it was,
		// the error reads "attempt to index interval on a nil value". Otherwise the exception's
		// own message is used.
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			// If slot 1 holds some other type, this cast throws, and the catch reports that
			// exception's message.
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			float ret = o.interval;
			// The float is widened and pushed as a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index interval on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_swing (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			// A C# bool maps directly onto a Lua boolean.
			bool ret = o.swing;
			LuaInterface.LuaDLL.lua_pushboolean (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index swing on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_repeatDelay (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			float ret = o.repeatDelay;
			LuaInterface.LuaDLL.lua_pushnumber (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index repeatDelay on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_frameCount (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			int ret = o.frameCount;
			// frameCount is pushed with lua_pushinteger, so Lua receives a whole number.
			LuaInterface.LuaDLL.lua_pushinteger (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index frameCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_frames (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			FairyGUI.MovieClip.Frame[] ret = o.frames;
			// The frames array is passed as System.Array and pushed as a single value.
			LuaInterface.ToLua.Push (L, (System.Array)ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index frames on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_playState (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			FairyGUI.PlayState ret = o.playState;
			// playState is pushed as a boxed object through PushObject, not as a number or
			// boolean.
			LuaInterface.ToLua.PushObject (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index playState on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_onPlayEnd (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			FairyGUI.EventListener ret = o.onPlayEnd;
			// The listener object is handed to Lua so its members can be used from scripts.
			// Because no setter was registered, Lua cannot replace onPlayEnd itself.
			LuaInterface.ToLua.PushObject (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index onPlayEnd on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_playing (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			// playing is exposed both ways: read here and written by set_playing.
			bool ret = o.playing;
			LuaInterface.LuaDLL.lua_pushboolean (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index playing on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int get_currentFrame (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			int ret = o.currentFrame;
			LuaInterface.LuaDLL.lua_pushinteger (L, ret);
			return 1;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index currentFrame on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int set_interval (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. That error is not
			// caught here as a C# exception. The double is narrowed to float before assignment.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber (L, 2);
			o.interval = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index interval on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int set_swing (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			// luaL_checkboolean requires slot 2 to be a boolean value, so passing nil or a number
			// is rejected.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean (L, 2);
			o.swing = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index swing on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int set_repeatDelay (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			// repeatDelay follows the same number-to-float path as interval.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber (L, 2);
			o.repeatDelay = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index repeatDelay on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int set_playing (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			// Assigning playing from Lua goes straight to the clip's playing property.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean (L, 2);
			o.playing = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index playing on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute (typeof (LuaInterface.LuaCSFunction))]
	static int set_currentFrame (System.IntPtr L) {
		object obj = null;

		try {
			obj = LuaInterface.ToLua.ToObject (L, 1);
			FairyGUI.MovieClip o = (FairyGUI.MovieClip)obj;
			// The cast truncates, so 3.9 becomes frame 3. This wrapper applies no range check
			// against frameCount.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber (L, 2);
			o.currentFrame = arg0;
			return 0;
		}
		catch (System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception (L, e, obj == null ? "attempt to index currentFrame on a nil value" : e.Message);
		}
	}
}
