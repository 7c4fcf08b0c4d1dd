/*
 * Exposes FairyGUI's Image class to Lua through tolua. Register builds a Lua class table for Image
 * with DisplayObject as its base and maps names to static callbacks. Each callback reads its
 * arguments from the Lua stack at L and converts them to C# values. It then calls the matching
 * Image member and returns how many results it pushed: 1 for getters and the constructor, 0 for
 * setters and void methods. Every callback catches exceptions and turns them into Lua errors
 * through toluaL_exception, so none escape into native code.
 */
using System;
using FairyGUI;
using LuaInterface;
using UnityEngine;

public class FairyGUI_ImageWrap
{
	public static void Register(LuaState L)
	{
		// Every RegFunction and RegVar call between BeginClass and EndClass attaches to the Image
		// table. EndClass must close it before another class is begun.
		L.BeginClass(typeof(Image), typeof(DisplayObject));
		L.RegFunction("SetNativeSize", new LuaCSFunction(SetNativeSize));
		L.RegFunction("Update", new LuaCSFunction(Update));
		L.RegFunction("PrintTo", new LuaCSFunction(PrintTo));
		// Lua's Image.New goes to a single dispatcher that picks a constructor overload by
		// argument count and type.
		L.RegFunction("New", new LuaCSFunction(_CreateFairyGUI_Image));
		// __tostring reuses tolua's generic op_ToString rather than an Image-specific formatter.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter. Reading a field in Lua calls the getter with
		// the object at index 1. Assigning calls the setter with the object at index 1 and the new
		// value at index 2.
		L.RegVar("texture", new LuaCSFunction(get_texture), new LuaCSFunction(set_texture));
		L.RegVar("color", new LuaCSFunction(get_color), new LuaCSFunction(set_color));
		L.RegVar("touchDisabled", new LuaCSFunction(get_touchDisabled), new LuaCSFunction(set_touchDisabled));
		L.RegVar("flip", new LuaCSFunction(get_flip), new LuaCSFunction(set_flip));
		L.RegVar("fillMethod", new LuaCSFunction(get_fillMethod), new LuaCSFunction(set_fillMethod));
		L.RegVar("fillOrigin", new LuaCSFunction(get_fillOrigin), new LuaCSFunction(set_fillOrigin));
		L.RegVar("fillClockwise", new LuaCSFunction(get_fillClockwise), new LuaCSFunction(set_fillClockwise));
		L.RegVar("fillAmount", new LuaCSFunction(get_fillAmount), new LuaCSFunction(set_fillAmount));
		L.RegVar("scale9Grid", new LuaCSFunction(get_scale9Grid), new LuaCSFunction(set_scale9Grid));
		L.RegVar("scaleByTile", new LuaCSFunction(get_scaleByTile), new LuaCSFunction(set_scaleByTile));
		L.RegVar("tileGridIndice", new LuaCSFunction(get_tileGridIndice), new LuaCSFunction(set_tileGridIndice));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT platforms marshal this static method as a native Lua callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFairyGUI_Image(IntPtr L)
	{
		try
		{
			// lua_gettop gives the argument count. Image.New() gives 0 and builds a plain Image.
			// Image.New(tex) gives 1 and builds one from the texture. Image.New(tex, x) gives 2
			// and falls through to the error.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Image obj = new Image();
				ToLua.PushObject(L, obj);
				return 1;
			}
			// CheckTypes only tests the type and raises nothing, so a non-NTexture single argument
			// also reaches the throw below.
			if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(NTexture)))
			{
				NTexture texture = (NTexture)ToLua.CheckObject(L, 1, typeof(NTexture));
				Image obj2 = new Image(texture);
				ToLua.PushObject(L, obj2);
				return 1;
			}
			// luaL_throw raises the Lua error; its return value only satisfies the int signature.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FairyGUI.Image.New");
		}
		catch (Exception e)
		{
			// A C# exception is converted into a Lua error instead of unwinding through the native
			// Lua call.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNativeSize(IntPtr L)
	{
		try
		{
			// Only self is accepted, so a call with extra arguments raises an error rather than
			// ignoring them.
			ToLua.CheckArgsCount(L, 1);
			Image image = (Image)ToLua.CheckObject(L, 1, typeof(Image));
			image.SetNativeSize();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		try
		{
			// Two arguments are required: the image and an UpdateContext, checked in that order.
			ToLua.CheckArgsCount(L, 2);
			Image image = (Image)ToLua.CheckObject(L, 1, typeof(Image));
			UpdateContext context = (UpdateContext)ToLua.CheckObject(L, 2, typeof(UpdateContext));
			image.Update(context);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PrintTo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Image image = (Image)ToLua.CheckObject(L, 1, typeof(Image));
			// The Mesh goes through CheckUnityObject because it is a UnityEngine object, while the
			// Rect struct uses CheckObject.
			Mesh mesh = (Mesh)ToLua.CheckUnityObject(L, 2, typeof(Mesh));
			Rect contentArea = (Rect)ToLua.CheckObject(L, 3, typeof(Rect));
			image.PrintTo(mesh, contentArea);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_texture(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell whether self was missing. If it is
		// null, the property access throws and the catch reports a nil-index message.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			NTexture texture = image.texture;
			ToLua.PushObject(L, texture);
			return 1;
		}
		catch (Exception e)
		{
			// A nil self gets the fixed "attempt to index" text. A non-null self that is not an
			// Image fails the cast, and that exception's own message is kept.
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index texture on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_color(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			Color color = image.color;
			// Color is a struct, so ToLua.Push passes it as a value rather than as an object
			// reference.
			ToLua.Push(L, color);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index color on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_touchDisabled(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			bool touchDisabled = image.touchDisabled;
			// C# bools map directly to Lua booleans with no userdata involved.
			LuaDLL.lua_pushboolean(L, touchDisabled);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index touchDisabled on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_flip(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			FlipType flip = image.flip;
			// Enums go through ToLua.Push, the same path used for fillMethod below.
			ToLua.Push(L, flip);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index flip on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fillMethod(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			FillMethod fillMethod = image.fillMethod;
			ToLua.Push(L, fillMethod);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fillMethod on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fillOrigin(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			int fillOrigin = image.fillOrigin;
			// fillOrigin is pushed as a Lua integer; the Lua side sees no enum here.
			LuaDLL.lua_pushinteger(L, fillOrigin);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fillOrigin on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fillClockwise(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			bool fillClockwise = image.fillClockwise;
			LuaDLL.lua_pushboolean(L, fillClockwise);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fillClockwise on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fillAmount(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			float fillAmount = image.fillAmount;
			// The float is widened to a Lua number on the push.
			LuaDLL.lua_pushnumber(L, fillAmount);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fillAmount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scale9Grid(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			// scale9Grid is a nullable Rect. Boxing it for PushObject yields null when no grid is
			// set and a boxed Rect otherwise.
			Rect? scale9Grid = image.scale9Grid;
			ToLua.PushObject(L, scale9Grid);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index scale9Grid on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scaleByTile(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			bool scaleByTile = image.scaleByTile;
			LuaDLL.lua_pushboolean(L, scaleByTile);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index scaleByTile on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tileGridIndice(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Image image = (Image)obj;
			int tileGridIndice = image.tileGridIndice;
			LuaDLL.lua_pushinteger(L, tileGridIndice);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index tileGridIndice on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_texture(IntPtr L)
	{
		// Setters follow the getter pattern: result holds self so the catch can choose between the
		// nil-index text and the exception message.
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// CheckObject validates argument 2 and raises if it is not an NTexture.
			NTexture texture = (NTexture)ToLua.CheckObject(L, 2, typeof(NTexture));
			image.texture = texture;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index texture on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_color(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// The Lua value at index 2 is converted to a Color struct before assignment.
			Color color = ToLua.ToColor(L, 2);
			image.color = color;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index color on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_touchDisabled(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// luaL_checkboolean requires a real boolean at index 2; other values raise instead of
			// being coerced.
			bool touchDisabled = LuaDLL.luaL_checkboolean(L, 2);
			image.touchDisabled = touchDisabled;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index touchDisabled on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_flip(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// The enum value is fetched as an object of type FlipType and unboxed.
			FlipType flip = (FlipType)ToLua.CheckObject(L, 2, typeof(FlipType));
			image.flip = flip;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index flip on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fillMethod(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			FillMethod fillMethod = (FillMethod)ToLua.CheckObject(L, 2, typeof(FillMethod));
			image.fillMethod = fillMethod;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index fillMethod on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fillOrigin(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// luaL_checknumber returns a double and the cast truncates toward zero: 2.9 becomes 2
			// and -1.5 becomes -1.
			int fillOrigin = (int)LuaDLL.luaL_checknumber(L, 2);
			image.fillOrigin = fillOrigin;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index fillOrigin on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fillClockwise(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			bool fillClockwise = LuaDLL.luaL_checkboolean(L, 2);
			image.fillClockwise = fillClockwise;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index fillClockwise on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fillAmount(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// The double from Lua is narrowed to float, so values such as 0.1 lose precision on
			// the way in.
			float fillAmount = (float)LuaDLL.luaL_checknumber(L, 2);
			image.fillAmount = fillAmount;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index fillAmount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scale9Grid(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// The value is checked against the nullable Rect type. If CheckVarObject returns null,
			// the cast yields an empty Rect? and scale9Grid is set to no grid.
			Rect? scale9Grid = (Rect?)ToLua.CheckVarObject(L, 2, typeof(Rect?));
			image.scale9Grid = scale9Grid;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index scale9Grid on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scaleByTile(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// As with touchDisabled, the value must be a Lua boolean.
			bool scaleByTile = LuaDLL.luaL_checkboolean(L, 2);
			image.scaleByTile = scaleByTile;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index scaleByTile on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tileGridIndice(IntPtr L)
	{
		object result = null;
		try
		{
			result = ToLua.ToObject(L, 1);
			Image image = (Image)result;
			// As with fillOrigin, the number is truncated toward zero: 3.7 stores 3.
			int tileGridIndice = (int)LuaDLL.luaL_checknumber(L, 2);
			image.tileGridIndice = tileGridIndice;
			return 0;
		}
		catch (Exception e)
		{
			// Errors report tileGridIndice by name so a Lua caller can see which field failed.
			return LuaDLL.toluaL_exception(L, e, (result != null) ? e.Message : "attempt to index tileGridIndice on a nil value");
		}
	}
}
