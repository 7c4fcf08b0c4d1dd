/// <summary>
/// Exposes the static helpers of UtilEx to Lua scripts as a table named UtilEx, through ToLua's
/// binding layer. Register must run against a LuaState first, so that each Lua-side name points at
/// one of the private static wrappers below; after that, each Lua call enters a wrapper with a raw
/// state pointer. Every wrapper follows one path: verify the argument count or types on the Lua
/// stack, convert each argument to its C# type, call the matching UtilEx member, push any result
/// and return how many values were pushed. Exceptions thrown on that path are caught and turned
/// into Lua errors, so the failure surfaces in the calling script. The class keeps no state of its
/// own.
/// </summary>
public class UtilExWrap
{
	/// <summary>
	/// Has nothing to set up: every binding is static, so Lua reaches this class only through
	/// Register and never needs an instance.
	/// </summary>
	public UtilExWrap()
	{
	}
	
	/// <summary>
	/// Binds every wrapper into the Lua state under its Lua-side name. Scripts call these exact
	/// strings, including the mixed capitalization such as getMatch beside GetOsDir, so renaming
	/// one here breaks every script that uses the old name while the C# wrapper keeps compiling.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the UtilEx table; the RegFunction and RegVar calls that follow land inside it
		// until EndStaticLibs, so this call must come before them.
		L.BeginStaticLibs("UtilEx");
		L.RegFunction("ScreenLog", ScreenLog);
		L.RegFunction("LogSwitch", LogSwitch);
		L.RegFunction("AddComponent", AddComponent);
		L.RegFunction("getConfigFolder", getConfigFolder);
		L.RegFunction("DecryptCode", DecryptCode);
		L.RegFunction("FairyGUI_EventCallback1", FairyGUI_EventCallback1);
		L.RegFunction("JsonDeserialize", JsonDeserialize);
		L.RegFunction("JsonSerialize", JsonSerialize);
		L.RegFunction("sendUnityMessage", sendUnityMessage);
		L.RegFunction("StampToDateTime", StampToDateTime);
		L.RegFunction("StampToDateTimeMilliseconds", StampToDateTimeMilliseconds);
		L.RegFunction("DateTimeToStamp", DateTimeToStamp);
		L.RegFunction("DateTimeToStampMilliseconds", DateTimeToStampMilliseconds);
		L.RegFunction("getMatch", getMatch);
		L.RegFunction("getEmojiChar", getEmojiChar);
		L.RegFunction("getEmojiUtf32", getEmojiUtf32);
		L.RegFunction("compressAudioClip", compressAudioClip);
		L.RegFunction("decompressAudioClip", decompressAudioClip);
		L.RegFunction("getGearXYTotalTime", getGearXYTotalTime);
		L.RegFunction("getSelectionByGlist", getSelectionByGlist);
		L.RegFunction("createAnimatorOverrideController", createAnimatorOverrideController);
		L.RegFunction("GetOverrideController", GetOverrideController);
		L.RegFunction("WriteJson", WriteJson);
		L.RegFunction("IsInvalidObject", IsInvalidObject);
		L.RegFunction("IfDefineUnityEditor", IfDefineUnityEditor);
		L.RegFunction("IfDefineUnityAndroid", IfDefineUnityAndroid);
		L.RegFunction("IfDefineUnityIPhone", IfDefineUnityIPhone);
		L.RegFunction("IfDefineEnableLuaFileLog", IfDefineEnableLuaFileLog);
		L.RegFunction("GetOsDir", GetOsDir);
		L.RegFunction("GetPlatformDir", GetPlatformDir);
		L.RegFunction("GetOfficialChannelType", GetOfficialChannelType);
		L.RegFunction("HitTest", HitTest);
		L.RegFunction("PrintGObjectPath", PrintGObjectPath);
		L.RegFunction("PrintGameObjectPath", PrintGameObjectPath);
		L.RegFunction("GetIPv6", GetIPv6);
		L.RegFunction("screenShot", screenShot);
		L.RegFunction("lastIndexOf", lastIndexOf);
		L.RegFunction("CopyToClipBoard", CopyToClipBoard);
		L.RegFunction("RegexReplaceIgnore", RegexReplaceIgnore);
		L.RegFunction("Replace", Replace);
		L.RegFunction("HexToColor", HexToColor);
		L.RegFunction("PrintCallStack", PrintCallStack);
		L.RegFunction("TrackAppsFlyerEvent", TrackAppsFlyerEvent);
		L.RegFunction("TrackAppsFlyerEventPurchased", TrackAppsFlyerEventPurchased);
		// Registers a field with only a getter; the null setter means Lua can read
		// UtilEx.rawDataFlag but this binding gives it no way to assign the value.
		L.RegVar("rawDataFlag", get_rawDataFlag, null);
		// Pairs with BeginStaticLibs and ends the UtilEx table, so it has to be the last
		// registration step.
		L.EndStaticLibs();
	}
	
	/// <summary>
	/// The attribute marks the method as callable from native code, which ahead-of-time runtimes
	/// such as IL2CPP need before a static method can be handed to Lua as a C function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ScreenLog(System.IntPtr L)
	{
		// The int returned is the count of results left on the Lua stack; here it is zero because
		// ScreenLog gives nothing back to the script.
		try
		{
			// Raises a Lua error unless exactly one argument was passed, so ScreenLog("a", "b")
			// fails instead of silently dropping the second value.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Stack index 1 is the first Lua argument; a value that cannot be read as a string
			// raises an error here, before UtilEx is reached.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UtilEx.ScreenLog(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			// Turns any C# exception thrown inside the try into a Lua error carrying its message,
			// and returns what that call returns, so control unwinds into the calling script.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogSwitch(System.IntPtr L)
	{
		try
		{
			// Any argument at all makes this call fail, since the count must be exactly zero.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			UtilEx.LogSwitch();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddComponent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckUnityObject requires a GameObject at index 1; a different Unity type, such as a
			// Transform, is rejected rather than converted.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The component is named only by a string, so which type it resolves to is decided
			// inside UtilEx.AddComponent, not by this wrapper.
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UtilEx.AddComponent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getConfigFolder(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = UtilEx.getConfigFolder();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			// One string was pushed above, matching this count of one result.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DecryptCode(System.IntPtr L)
	{
		try
		{
			// All three arguments are strings and go to UtilEx in the order they appear in the Lua
			// call; each check tests only the type, so arguments swapped in a script are not
			// detected here.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			string o = UtilEx.DecryptCode(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FairyGUI_EventCallback1(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Fails unless index 1 holds a Lua function; the LuaFunction reference obtained is
			// handed to UtilEx, which builds the delegate pushed back as the single result.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			System.Delegate o = UtilEx.FairyGUI_EventCallback1(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int JsonDeserialize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			SimpleJson.JsonObject o = UtilEx.JsonDeserialize(arg0);
			// PushObject sends the JsonObject to Lua as a C# object rather than a Lua table, so
			// scripts read it through its bound members; JsonSerialize below accepts that same
			// object back.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int JsonSerialize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Requires an actual JsonObject, such as one returned by JsonDeserialize; a plain Lua
			// table does not pass this check.
			SimpleJson.JsonObject arg0 = (SimpleJson.JsonObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(SimpleJson.JsonObject));
			string o = UtilEx.JsonSerialize(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int sendUnityMessage(System.IntPtr L)
	{
		try
		{
			// No fixed count is checked here: the call takes one target object followed by any
			// number of extra values.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Any UnityEngine.Object is accepted as the target; with no arguments at all this
			// check fails, so at least one argument is required.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Object));
			// Collects the count - 1 values starting at index 2 into an object array; a call with
			// a target and three extras has count 4 and yields an array of three, read from
			// indices 2 through 4.
			object[] arg1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);
			UtilEx.sendUnityMessage(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StampToDateTime(System.IntPtr L)
	{
		try
		{
			// Two UtilEx overloads share this Lua name, so the wrapper counts the arguments and
			// tests their types itself instead of calling CheckArgsCount.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// The int test comes first, so a Lua number is routed to this branch and only a value
			// that fails it reaches the string test below.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(int)))
			{
				// The cast truncates toward zero, so 1.9 becomes 1; any fractional part is dropped
				// before UtilEx sees the value.
				int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
				System.DateTime o = UtilEx.StampToDateTime(arg0);
				// The DateTime goes back as the single result; DateTimeToStamp and
				// DateTimeToStampMilliseconds below take that kind of value as their input.
				LuaInterface.ToLua.PushValue(L, o);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = LuaInterface.ToLua.ToString(L, 1);
				System.DateTime o = UtilEx.StampToDateTime(arg0);
				LuaInterface.ToLua.PushValue(L, o);
				return 1;
			}
			
			// Reached for zero or several arguments, or for one argument that passes neither type
			// test; raises a Lua error naming the method.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UtilEx.StampToDateTime");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StampToDateTimeMilliseconds(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Read as a 64-bit integer, because a value such as 1,700,000,000,000 exceeds the int
			// limit of 2,147,483,647 that StampToDateTime's number branch works within.
			long arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 1);
			System.DateTime o = UtilEx.StampToDateTimeMilliseconds(arg0);
			LuaInterface.ToLua.PushValue(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DateTimeToStamp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject with typeof(DateTime) accepts only a DateTime, such as one produced by
			// StampToDateTime, and the cast then unboxes it.
			System.DateTime arg0 = (System.DateTime)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.DateTime));
			int o = UtilEx.DateTimeToStamp(arg0);
			// The result is an int, so it stays within 2,147,483,647; the millisecond variant
			// below returns a long and pushes it with tolua_pushint64 instead.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DateTimeToStampMilliseconds(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.DateTime arg0 = (System.DateTime)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.DateTime));
			long o = UtilEx.DateTimeToStampMilliseconds(arg0);
			// Pushes the long through tolua's 64-bit path, matching the tolua_checkint64 read in
			// StampToDateTimeMilliseconds, so a stamp can round-trip between the two.
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getMatch(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber reads a Lua number as a double and the int cast truncates it, so
			// 2.7 arrives as 2; the third argument goes through the same step.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string o = UtilEx.getMatch(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getEmojiChar(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The same truncation applies, so only the integer part reaches getEmojiChar;
			// getEmojiUtf32 below has the reverse signature, string in and int out.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			string o = UtilEx.getEmojiChar(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getEmojiUtf32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int o = UtilEx.getEmojiUtf32(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int compressAudioClip(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Needs an AudioClip at index 1; the byte array UtilEx returns is pushed as one value,
			// and decompressAudioClip takes a byte buffer back to yield a clip.
			UnityEngine.AudioClip arg0 = (UnityEngine.AudioClip)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.AudioClip));
			byte[] o = UtilEx.compressAudioClip(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int decompressAudioClip(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Raises a Lua error unless the argument can be read as a byte buffer.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 1);
			UnityEngine.AudioClip o = UtilEx.decompressAudioClip(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getGearXYTotalTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Uses CheckObject rather than CheckUnityObject because GComponent is a plain C#
			// class, not a UnityEngine.Object.
			FairyGUI.GComponent arg0 = (FairyGUI.GComponent)LuaInterface.ToLua.CheckObject(L, 1, typeof(FairyGUI.GComponent));
			float o = UtilEx.getGearXYTotalTime(arg0);
			// The float result widens to a Lua number without loss of precision.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int getSelectionByGlist(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			FairyGUI.GList arg0 = (FairyGUI.GList)LuaInterface.ToLua.CheckObject(L, 1, typeof(FairyGUI.GList));
			// The result is typed only as System.Array, so Lua receives whatever array UtilEx
			// builds, pushed as one value.
			System.Array o = UtilEx.getSelectionByGlist(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int createAnimatorOverrideController(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.Animator arg0 = (UnityEngine.Animator)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Animator));
			// GetOverrideController below takes the same Animator input but returns
			// RuntimeAnimatorController, the base type of AnimatorOverrideController.
			UnityEngine.AnimatorOverrideController o = UtilEx.createAnimatorOverrideController(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetOverrideController(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.Animator arg0 = (UnityEngine.Animator)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Animator));
			UnityEngine.RuntimeAnimatorController o = UtilEx.GetOverrideController(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteJson(System.IntPtr L)
	{
		try
		{
			// Both strings are required and are passed in Lua call order; nothing is returned, so
			// a failure shows up only as a Lua error from the catch.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UtilEx.WriteJson(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsInvalidObject(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// ToVarObject reads index 1 with no type check, so any Lua value can be passed and the
			// whole judgment is left to UtilEx.IsInvalidObject.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			bool o = UtilEx.IsInvalidObject(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IfDefineUnityEditor(System.IntPtr L)
	{
		try
		{
			// The four IfDefine queries share this shape: no arguments, and one boolean pushed
			// from the value UtilEx reports.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = UtilEx.IfDefineUnityEditor();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IfDefineUnityAndroid(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = UtilEx.IfDefineUnityAndroid();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IfDefineUnityIPhone(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = UtilEx.IfDefineUnityIPhone();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IfDefineEnableLuaFileLog(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = UtilEx.IfDefineEnableLuaFileLog();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetOsDir(System.IntPtr L)
	{
		try
		{
			// GetOsDir, GetPlatformDir and GetOfficialChannelType all take no arguments and return
			// one string each.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = UtilEx.GetOsDir();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlatformDir(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = UtilEx.GetPlatformDir();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetOfficialChannelType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			string o = UtilEx.GetOfficialChannelType();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HitTest(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// ToVector2 converts index 1 directly, without one of the Check calls the other
			// wrappers use before converting.
			UnityEngine.Vector2 arg0 = LuaInterface.ToLua.ToVector2(L, 1);
			UnityEngine.GameObject o = UtilEx.HitTest(arg0);
			// The GameObject UtilEx finds is pushed as one value; a null result reaches scripts as
			// nil.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PrintGObjectPath(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// GObject is checked with CheckObject, while PrintGameObjectPath below needs
			// CheckUnityObject for its GameObject; both return the path as one string.
			FairyGUI.GObject arg0 = (FairyGUI.GObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(FairyGUI.GObject));
			string o = UtilEx.PrintGObjectPath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PrintGameObjectPath(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string o = UtilEx.PrintGameObjectPath(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetIPv6(System.IntPtr L)
	{
		try
		{
			// Both string arguments are required and produce one string result.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string o = UtilEx.GetIPv6(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int screenShot(System.IntPtr L)
	{
		try
		{
			// Two overloads share this name and differ in both argument count and result type: two
			// arguments give back a Texture2D, four give back a string.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			
			// CheckTypes tests the whole argument list from index 1, which is why the reads below
			// use ToObject and ToString without further checks.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Camera), typeof(string)))
			{
				UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				UnityEngine.Texture2D o = UtilEx.screenShot(arg0, arg1);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Camera), typeof(string), typeof(int), typeof(int)))
			{
				UnityEngine.Camera arg0 = (UnityEngine.Camera)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				// Both numbers are truncated toward zero by the int cast, so 99.9 becomes 99.
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				int arg3 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				string o = UtilEx.screenShot(arg0, arg1, arg2, arg3);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			
			// Any other count, such as three arguments, or a type mismatch in either overload
			// raises this error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UtilEx.screenShot");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int lastIndexOf(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The index from UtilEx.lastIndexOf is pushed unchanged; no conversion between C#'s
			// 0-based and Lua's 1-based indexing happens here.
			int o = UtilEx.lastIndexOf(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CopyToClipBoard(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UtilEx.CopyToClipBoard(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RegexReplaceIgnore(System.IntPtr L)
	{
		try
		{
			// Three strings passed in call order; the wrapper checks only their types, so any
			// exception UtilEx throws for a bad pattern reaches Lua through the catch.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			string o = UtilEx.RegexReplaceIgnore(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Replace(System.IntPtr L)
	{
		try
		{
			// Same shape as RegexReplaceIgnore: three required strings in, one string out.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			string o = UtilEx.Replace(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HexToColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Only the argument type is checked here, so how a malformed hex string is handled is
			// decided inside UtilEx.HexToColor.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UnityEngine.Color o = UtilEx.HexToColor(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PrintCallStack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The string is forwarded unchanged and nothing comes back to the script.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UtilEx.PrintCallStack(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrackAppsFlyerEvent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The string is forwarded unchanged and the call returns no values.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			UtilEx.TrackAppsFlyerEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrackAppsFlyerEventPurchased(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber yields a double that is narrowed to float, which holds integers
			// exactly only up to 16,777,216, so 16,777,217 arrives as 16,777,216.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			UtilEx.TrackAppsFlyerEventPurchased(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_rawDataFlag(System.IntPtr L)
	{
		try
		{
			// No argument count is checked because this getter is called through the registered
			// var when a script reads UtilEx.rawDataFlag; it pushes one string.
			LuaInterface.LuaDLL.lua_pushstring(L, UtilEx.rawDataFlag);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
