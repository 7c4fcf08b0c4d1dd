/// <summary>
/// Exposes TimeLineCtrlOption to Lua through the ToLua binding layer. Register declares a Lua class
/// with a zero-argument constructor, a string conversion and thirteen read-write properties, each
/// backed by a static getter and setter defined below. Every callback receives the raw Lua state
/// pointer and reads its target object from stack slot 1. Setters also read the new value from slot
/// 2. Each callback returns how many values it left on the stack for Lua. Exceptions thrown inside
/// any callback are caught and handed to toluaL_exception instead of leaving the method, and the
/// class exists on the Lua side only after Register has run.
/// </summary>
public class TimeLineCtrlOptionWrap
{
	/// <summary>
	/// Builds the Lua-side class; the delegates passed here are what Lua invokes when a script
	/// reads or writes a field on an instance.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class definition with object as its base; the RegFunction and RegVar calls
		// that follow attach to this class, so they must stay between BeginClass and EndClass.
		L.BeginClass(typeof(TimeLineCtrlOption), typeof(object));
		// Binds New to the static constructor callback, so scripts create instances with
		// TimeLineCtrlOption.New().
		L.RegFunction("New", _CreateTimeLineCtrlOption);
		// Lets Lua's tostring() and print() show an instance through ToLua's shared conversion.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs one Lua property name with its getter and setter; both method groups
		// must exist below or the file will not compile.
		L.RegVar("width", get_width, set_width);
		L.RegVar("height", get_height, set_height);
		L.RegVar("totalTime", get_totalTime, set_totalTime);
		L.RegVar("trackMaterial", get_trackMaterial, set_trackMaterial);
		L.RegVar("eventMaterial", get_eventMaterial, set_eventMaterial);
		L.RegVar("timeMarkMaterial", get_timeMarkMaterial, set_timeMarkMaterial);
		L.RegVar("timeMarkBgMaterial", get_timeMarkBgMaterial, set_timeMarkBgMaterial);
		L.RegVar("timeMarkPointerMaterial", get_timeMarkPointerMaterial, set_timeMarkPointerMaterial);
		L.RegVar("trackColor", get_trackColor, set_trackColor);
		L.RegVar("eventColor", get_eventColor, set_eventColor);
		L.RegVar("timeMarkColor", get_timeMarkColor, set_timeMarkColor);
		L.RegVar("timeMarkBgColor", get_timeMarkBgColor, set_timeMarkBgColor);
		L.RegVar("timeMarkPointerColor", get_timeMarkPointerColor, set_timeMarkPointerColor);
		L.EndClass();
	}

	/// <summary>
	/// Marks the static method as a callback that native Lua code calls through a function pointer,
	/// which ahead-of-time compiled Mono and IL2CPP builds need in order to generate the reverse
	/// call stub; every callback in this class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTimeLineCtrlOption(System.IntPtr L)
	{
		try
		{
			// lua_gettop returns the number of arguments Lua passed. A dot call,
			// TimeLineCtrlOption.New(), gives 0, but a colon call, TimeLineCtrlOption:New(),
			// passes the class table as an argument and gives 1, which lands in the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				TimeLineCtrlOption obj = new TimeLineCtrlOption();
				// Wraps the new instance for Lua on the stack; the return value 1 tells Lua that
				// one result was pushed.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument count other than zero raises a Lua error with this message instead
				// of returning an object.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TimeLineCtrlOption.New");
			}
		}
		catch (System.Exception e)
		{
			// The catch keeps managed exceptions from leaving the callback; toluaL_exception
			// reports them to Lua instead.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_width(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell whether slot 1 produced an object: a null
		// o means the script indexed nil, and a non-null o means the failure came later.
		object o = null;

		try
		{
			// Slot 1 holds the instance the property was read on, e.g. opt in the Lua expression
			// opt.width.
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A null o casts to null without error, and the property read on the next line then
			// throws NullReferenceException; a non-null object of another type throws
			// InvalidCastException here.
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			float ret = obj.width;
			// The float is widened to double for Lua, so a width stored as 0.1f reads back in Lua
			// as a value slightly above 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			// Returning 1 tells Lua to take the top stack value as the result of the field read.
			return 1;
		}
		catch (System.Exception e)
		{
			// Trace: when ToObject yields null, the property access throws, and because o is null
			// the message becomes the nil-index text rather than the .NET exception message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index width on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_height(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			float ret = obj.height;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The property name in each nil message matches the registered Lua name, so a script
			// error points at the field the script touched.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index height on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_totalTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			int ret = obj.totalTime;
			// totalTime is an int, so it is pushed with lua_pushinteger rather than the
			// lua_pushnumber used for the float fields.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_trackMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material ret = obj.trackMaterial;
			// Material is a Unity object, so it goes through ToLua.Push instead of a raw number
			// push; each Material and Color getter uses the Push overload chosen by the static
			// type of its value.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index trackMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_eventMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material ret = obj.eventMaterial;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eventMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_timeMarkMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material ret = obj.timeMarkMaterial;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_timeMarkBgMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material ret = obj.timeMarkBgMaterial;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkBgMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_timeMarkPointerMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material ret = obj.timeMarkPointerMaterial;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkPointerMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_trackColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color ret = obj.trackColor;
			// Color is a struct and reaches Push by value, so editing the Lua value afterwards
			// cannot alter trackColor until it is written back through the setter.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index trackColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_eventColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color ret = obj.eventColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eventColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_timeMarkColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color ret = obj.timeMarkColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_timeMarkBgColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color ret = obj.timeMarkBgColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkBgColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_timeMarkPointerColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color ret = obj.timeMarkPointerColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkPointerColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_width(System.IntPtr L)
	{
		object o = null;

		try
		{
			// For a write such as opt.width = 5, slot 1 is opt and slot 2 is 5.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			// luaL_checknumber raises a Lua error if slot 2 is not a number or numeric string; the
			// double is then narrowed to float, so 0.1 is stored as the nearest float value.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.width = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index width on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_height(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.height = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index height on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_totalTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			// The double is truncated toward zero: 2.9 stores 2 and -2.9 stores -2, so fractional
			// input is accepted and cut down.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.totalTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index totalTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_trackMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			// CheckUnityObject is the checked read for Unity objects, with Material as the
			// expected type for slot 2; the cast converts its returned object to the field type.
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.trackMaterial = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index trackMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_eventMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			// Material is a class, so the field stores a shared reference; changes made to that
			// Material elsewhere are seen through eventMaterial as well.
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.eventMaterial = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eventMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_timeMarkMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.timeMarkMaterial = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_timeMarkBgMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.timeMarkBgMaterial = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkBgMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_timeMarkPointerMaterial(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Material arg0 = (UnityEngine.Material)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.timeMarkPointerMaterial = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkPointerMaterial on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_trackColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			// ToColor converts slot 2 into a Color struct that is copied into trackColor, so later
			// changes to the Lua value do not reach the stored color.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.trackColor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index trackColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_eventColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.eventColor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index eventColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_timeMarkColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.timeMarkColor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_timeMarkBgColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.timeMarkBgColor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkBgColor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_timeMarkPointerColor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TimeLineCtrlOption obj = (TimeLineCtrlOption)o;
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			// Last of the thirteen setters; a new property needs a getter, a setter and a RegVar
			// line in Register, all using the same name.
			obj.timeMarkPointerColor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkPointerColor on a nil value" : e.Message);
		}
	}
}
