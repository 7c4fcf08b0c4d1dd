/*
 * Binds ItemBaseVectorLine to Lua through ToLua. Register opens the class with ItemBase as its Lua
 * base, maps each Lua name to a static callback and each public field or property to a getter and
 * setter pair, then closes with EndClass; it must run before Lua scripts use the type. Each method
 * callback checks the argument count, reads self from stack slot 1 and the arguments after it,
 * calls the C# member, pushes any result and returns how many values it pushed. Exceptions are
 * caught and turned into Lua errors by toluaL_exception, so they do not cross back into native
 * code.
 */
using System;
using LuaInterface;

public class ItemBaseVectorLineWrap
{
	public static void Register(LuaState L)
	{
		// Naming ItemBase as the base links this class's Lua table to the ItemBase binding for
		// inherited members.
		L.BeginClass(typeof(ItemBaseVectorLine), typeof(ItemBase), null);
		L.RegFunction("setLineDepth", setLineDepth);
		L.RegFunction("destory", destory);
		L.RegFunction("getBoundingBox", getBoundingBox);
		L.RegFunction("moveTo", moveTo);
		L.RegFunction("scale", scale);
		L.RegFunction("scaleStart", scaleStart);
		L.RegFunction("scaleEnd", scaleEnd);
		L.RegFunction("setLinePosition", setLinePosition);
		L.RegFunction("update", update);
		L.RegFunction("setHeight", setHeight);
		L.RegFunction("getHeight", getHeight);
		L.RegFunction("setName", setName);
		L.RegFunction("setLineMaterial", setLineMaterial);
		L.RegFunction("setLineColor", setLineColor);
		L.RegFunction("setBorderColor", setBorderColor);
		L.RegFunction("getVectorLineCount", getVectorLineCount);
		L.RegFunction("drawTimeLine", drawTimeLine);
		// New is the Lua-side constructor. Lua calls it with a dot, so it receives no self and
		// must get zero arguments.
		L.RegFunction("New", _CreateItemBaseVectorLine);
		// __tostring lets Lua's tostring and print show the wrapped object through ToLua's shared
		// converter.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar pairs a getter with a setter so Lua reads and writes these members like fields.
		// For example, item.borderVisible = false ends in set_borderVisible.
		L.RegVar("vectorLine", get_vectorLine, set_vectorLine);
		L.RegVar("borderVectorLine", get_borderVectorLine, set_borderVectorLine);
		L.RegVar("defaultBorderVectorLine", get_defaultBorderVectorLine, set_defaultBorderVectorLine);
		L.RegVar("timeMarkVectorLine", get_timeMarkVectorLine, set_timeMarkVectorLine);
		L.RegVar("startPostion", get_startPostion, set_startPostion);
		L.RegVar("endPosition", get_endPosition, set_endPosition);
		L.RegVar("borderVisible", get_borderVisible, set_borderVisible);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks each static callback as callable from native Lua code, which
	/// ahead-of-time compiled builds need.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateItemBaseVectorLine(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, and any count other than 0 is
			// rejected below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ItemBaseVectorLine obj = new ItemBaseVectorLine();
				ToLua.PushObject(L, obj);
				return 1;
			}

			// luaL_throw raises a Lua error whose message names the constructor, so New(1) fails
			// instead of ignoring the extra value.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ItemBaseVectorLine.New");
		}
		catch (Exception e)
		{
			// A C# exception during construction is reported to Lua as an error, and the value
			// toluaL_exception returns becomes the callback result.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLineDepth(IntPtr L)
	{
		try
		{
			// Two slots are required, self and the depth. item:setLineDepth(3) puts the item in
			// slot 1 and 3 in slot 2.
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// The Lua number is cast to int, dropping any fraction: 2.9 becomes 2, which
			// setLineDepth then raises to depth 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.setLineDepth(arg0);
			// Returning 0 tells Lua that no values were pushed as results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int destory(IntPtr L)
	{
		try
		{
			// Only self is expected, so any extra argument makes the call fail before destory
			// runs.
			ToLua.CheckArgsCount(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			obj.destory();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getBoundingBox(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			UnityEngine.Rect ret = obj.getBoundingBox();
			// The Rect is pushed as a value, and returning 1 gives Lua that single result.
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int moveTo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// Slot 2 is converted by ToVector2 into the target position passed to moveTo.
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.moveTo(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int scale(IntPtr L)
	{
		try
		{
			// Three slots are read: self, the x factor and the y factor, in that order, matching
			// scale(xScale, yScale).
			ToLua.CheckArgsCount(L, 3);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.scale(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int scaleStart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// The factor is read as a Lua number and narrowed to float before scaleStart
			// multiplies the x values.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.scaleStart(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int scaleEnd(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.scaleEnd(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLinePosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			obj.setLinePosition();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int update(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// Lua can call update directly to redraw the plotted and border lines.
			obj.update();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setHeight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// The height arrives as a Lua number cast to float, and setHeight clamps it to a line
			// width of at least 1.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.setHeight(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getHeight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			float ret = obj.getHeight();
			// The width goes back as a Lua number, so after setHeight(3.7) Lua reads 3.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// Slot 2 is read through CheckString, so the name reaches setName as a C# string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.setName(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLineMaterial(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// CheckUnityObject checks that slot 2 holds a Material before it is passed on.
			UnityEngine.Material arg0 = (UnityEngine.Material)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Material));
			obj.setLineMaterial(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setLineColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			// ToColor reads slot 2 as a Color, the same conversion that setBorderColor below uses.
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.setLineColor(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setBorderColor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			UnityEngine.Color arg0 = ToLua.ToColor(L, 2);
			obj.setBorderColor(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getVectorLineCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			int ret = obj.getVectorLineCount();
			// The point count, including the two trailing points, is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int drawTimeLine(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)ToLua.CheckObject(L, 1, typeof(ItemBaseVectorLine));
			obj.drawTimeLine();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_vectorLine(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil self from any other failure.
		object o = null;

		try
		{
			// Field access skips CheckArgsCount. Slot 1 is taken as is and cast, so a wrong type
			// throws and lands in the catch.
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			Vectrosity.VectorLine ret = obj.vectorLine;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil self yields the index-on-nil message; otherwise the exception's own message is
			// reported.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_borderVectorLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			Vectrosity.VectorLine ret = obj.borderVectorLine;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index borderVectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_defaultBorderVectorLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			Vectrosity.VectorLine ret = obj.defaultBorderVectorLine;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultBorderVectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_timeMarkVectorLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			Vectrosity.VectorLine ret = obj.timeMarkVectorLine;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkVectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_startPostion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			UnityEngine.Vector2 ret = obj.startPostion;
			// The Vector2 struct goes back through ToLua.Push, which converts it into a Lua value.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startPostion on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_endPosition(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			UnityEngine.Vector2 ret = obj.endPosition;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endPosition on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_borderVisible(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			bool ret = obj.borderVisible;
			// borderVisible is a property, and its value is pushed as a Lua boolean.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index borderVisible on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_vectorLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			// The new line is type-checked against VectorLine before it replaces the field. The
			// previous line is only replaced here, not destroyed.
			Vectrosity.VectorLine arg0 = (Vectrosity.VectorLine)ToLua.CheckObject(L, 2, typeof(Vectrosity.VectorLine));
			obj.vectorLine = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index vectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_borderVectorLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			Vectrosity.VectorLine arg0 = (Vectrosity.VectorLine)ToLua.CheckObject(L, 2, typeof(Vectrosity.VectorLine));
			// Replacing the border line does not relink drawTransform; setLinePosition sets that
			// for whichever lines are current.
			obj.borderVectorLine = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index borderVectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_defaultBorderVectorLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			Vectrosity.VectorLine arg0 = (Vectrosity.VectorLine)ToLua.CheckObject(L, 2, typeof(Vectrosity.VectorLine));
			obj.defaultBorderVectorLine = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index defaultBorderVectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_timeMarkVectorLine(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			Vectrosity.VectorLine arg0 = (Vectrosity.VectorLine)ToLua.CheckObject(L, 2, typeof(Vectrosity.VectorLine));
			// Once a time-mark line is assigned here, drawTimeLine acts on it; while the field is
			// null, drawTimeLine does nothing.
			obj.timeMarkVectorLine = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeMarkVectorLine on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_startPostion(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			// Slot 2 is converted to a Vector2 and stored, and no line points move because of this
			// assignment.
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.startPostion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startPostion on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_endPosition(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			obj.endPosition = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index endPosition on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_borderVisible(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ItemBaseVectorLine obj = (ItemBaseVectorLine)o;
			// luaL_checkboolean requires a Lua boolean in slot 2 before the property setter runs.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.borderVisible = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index borderVisible on a nil value" : e.Message);
		}
	}
}
