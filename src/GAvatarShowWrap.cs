/*
 * Exposes the C# GAvatarShow class to Lua scripts through ToLua, so Lua can build an instance,
 * call its methods and read or write its fields. Register builds the Lua class table and binds
 * each Lua name to one of the static callbacks below. Every callback follows the same stack
 * protocol: it reads its arguments from the Lua stack, calls the matching C# member, pushes any
 * result and returns how many values it pushed. Overloaded entry points choose a branch by
 * checking the argument count and types in a fixed order, and the first branch that matches wins.
 * Any exception is turned into a Lua error instead of crossing the native boundary. The firstLayer
 * and positionOffset properties are static, so a write through any instance changes the value
 * every instance sees.
 */
using System;
using LuaInterface;

public class GAvatarShowWrap
{
	/// <summary>
	/// Has to run while the Lua state is being set up, before any script touches GAvatarShow. All
	/// registrations must sit between BeginClass and EndClass so they land in the same class table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Gives object as the base type, so the Lua class inherits no members from any other bound
		// C# class.
		L.BeginClass(typeof(GAvatarShow), typeof(object));
		L.RegFunction("Dispose", new LuaCSFunction(Dispose));
		L.RegFunction("CreateGAvatarShow", new LuaCSFunction(CreateGAvatarShow));
		L.RegFunction("SetAvatar", new LuaCSFunction(SetAvatar));
		L.RegFunction("ChangeBackground", new LuaCSFunction(ChangeBackground));
		// Binds Lua's GAvatarShow.New(...) to the overloaded constructor dispatcher below.
		L.RegFunction("New", new LuaCSFunction(_CreateGAvatarShow));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter callback. firstLayer and positionOffset map to
		// static C# fields, so their accessors ignore the receiver.
		L.RegVar("firstLayer", new LuaCSFunction(get_firstLayer), new LuaCSFunction(set_firstLayer));
		L.RegVar("positionOffset", new LuaCSFunction(get_positionOffset), new LuaCSFunction(set_positionOffset));
		L.RegVar("loadAvatar", new LuaCSFunction(get_loadAvatar), new LuaCSFunction(set_loadAvatar));
		L.RegVar("unloadAvatar", new LuaCSFunction(get_unloadAvatar), new LuaCSFunction(set_unloadAvatar));
		// A null setter makes camera read-only from Lua, so an assignment to it fails on the Lua
		// side.
		L.RegVar("camera", new LuaCSFunction(get_camera), null);
		L.EndClass();
	}

	/// <summary>
	/// Constructor dispatcher. It picks one of seven GAvatarShow constructors from the number of
	/// Lua arguments and their types, then pushes the new object as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGAvatarShow(IntPtr L)
	{
		try
		{
			// For a constructor call there is no self argument, so the stack depth equals the
			// number of user arguments. For example, New(graph, true) gives 2.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				GAvatarShow o = new GAvatarShow();
				ToLua.PushObject(L, o);
				return 1;
			}
			// CheckTypes validates the argument types before any conversion, so CheckObject in
			// each branch is only reached with matching types. A rejected branch falls through to
			// the next test.
			if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(FairyGUI.GGraph)))
			{
				FairyGUI.GGraph graph2 = (FairyGUI.GGraph)ToLua.CheckObject(L, 1, typeof(FairyGUI.GGraph));
				GAvatarShow o2 = new GAvatarShow(graph2);
				ToLua.PushObject(L, o2);
				return 1;
			}
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject)))
			{
				FairyGUI.GGraph graph4 = (FairyGUI.GGraph)ToLua.CheckObject(L, 1, typeof(FairyGUI.GGraph));
				FairyGUI.GObject parent = (FairyGUI.GObject)ToLua.CheckObject(L, 2, typeof(FairyGUI.GObject));
				GAvatarShow o3 = new GAvatarShow(graph4, parent);
				ToLua.PushObject(L, o3);
				return 1;
			}
			// This branch has the same count as the GObject branch above and differs only in the
			// second type. A Lua boolean second argument selects the differentScale constructor
			// here.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(FairyGUI.GGraph), typeof(bool)))
			{
				FairyGUI.GGraph graph6 = (FairyGUI.GGraph)ToLua.CheckObject(L, 1, typeof(FairyGUI.GGraph));
				bool differentScale = LuaDLL.luaL_checkboolean(L, 2);
				GAvatarShow o4 = new GAvatarShow(graph6, differentScale);
				ToLua.PushObject(L, o4);
				return 1;
			}
			// At three arguments, a third value that is a GObject selects the background-object
			// constructor. A third value that is a boolean falls to the next branch.
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(FairyGUI.GObject)))
			{
				FairyGUI.GGraph graph8 = (FairyGUI.GGraph)ToLua.CheckObject(L, 1, typeof(FairyGUI.GGraph));
				FairyGUI.GObject parent2 = (FairyGUI.GObject)ToLua.CheckObject(L, 2, typeof(FairyGUI.GObject));
				FairyGUI.GObject backgroundObj = (FairyGUI.GObject)ToLua.CheckObject(L, 3, typeof(FairyGUI.GObject));
				GAvatarShow o5 = new GAvatarShow(graph8, parent2, backgroundObj);
				ToLua.PushObject(L, o5);
				return 1;
			}
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(bool)))
			{
				FairyGUI.GGraph graph10 = (FairyGUI.GGraph)ToLua.CheckObject(L, 1, typeof(FairyGUI.GGraph));
				FairyGUI.GObject parent3 = (FairyGUI.GObject)ToLua.CheckObject(L, 2, typeof(FairyGUI.GObject));
				bool differentScale2 = LuaDLL.luaL_checkboolean(L, 3);
				GAvatarShow o6 = new GAvatarShow(graph10, parent3, differentScale2);
				ToLua.PushObject(L, o6);
				return 1;
			}
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(FairyGUI.GObject), typeof(bool)))
			{
				FairyGUI.GGraph graph12 = (FairyGUI.GGraph)ToLua.CheckObject(L, 1, typeof(FairyGUI.GGraph));
				FairyGUI.GObject parent4 = (FairyGUI.GObject)ToLua.CheckObject(L, 2, typeof(FairyGUI.GObject));
				FairyGUI.GObject backgroundObj2 = (FairyGUI.GObject)ToLua.CheckObject(L, 3, typeof(FairyGUI.GObject));
				bool differentScale3 = LuaDLL.luaL_checkboolean(L, 4);
				GAvatarShow o7 = new GAvatarShow(graph12, parent4, backgroundObj2, differentScale3);
				ToLua.PushObject(L, o7);
				return 1;
			}
			// Reached when no count and type combination matched, such as five arguments or a
			// number where a GGraph was expected. It raises a Lua error naming the constructor.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GAvatarShow.New");
		}
		catch (Exception e)
		{
			// Converts the C# exception into a Lua error so the script sees a normal Lua failure.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		try
		{
			// Requires exactly one argument, the instance itself, which obj:Dispose() supplies
			// through the colon syntax.
			ToLua.CheckArgsCount(L, 1);
			GAvatarShow gAvatarShow = (GAvatarShow)ToLua.CheckObject(L, 1, typeof(GAvatarShow));


			gAvatarShow.Dispose();
			// Zero means nothing is returned to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Dispatcher for the eleven CreateGAvatarShow overloads. The receiver is argument 1, so every
	/// count here is one more than the C# parameter count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateGAvatarShow(IntPtr L)
	{
		try
		{
			// Example: obj:CreateGAvatarShow(graph, 0.5) gives a depth of 3. That fails the
			// count-2 test, then passes the (GAvatarShow, GGraph, float) test, and calls the
			// overload that takes a float.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph)))
			{
				// ToObject is used without a second type check because CheckTypes has already
				// confirmed every argument type for this branch.
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				gAvatarShow.CreateGAvatarShow(gGraph);
				return 0;
			}
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(float)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph2 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				float num2 = (float)LuaDLL.lua_tonumber(L, 3);
				gAvatarShow.CreateGAvatarShow(gGraph2, num2);
				return 0;
			}
			// Shares the count of 3 with the float and bool branches. The type of the third
			// argument alone chooses between them, tried in the order float, GObject, bool.
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph3 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				gAvatarShow.CreateGAvatarShow(gGraph3, gObject);
				return 0;
			}
			if (num == 3 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(bool)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph4 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				bool differentScale = LuaDLL.lua_toboolean(L, 3);
				gAvatarShow.CreateGAvatarShow(gGraph4, differentScale);
				return 0;
			}
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(FairyGUI.GObject)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph5 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject2 = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				FairyGUI.GObject gObject3 = (FairyGUI.GObject)ToLua.ToObject(L, 4);
				gAvatarShow.CreateGAvatarShow(gGraph5, gObject2, gObject3);
				return 0;
			}
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(float), typeof(int)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph6 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				float num3 = (float)LuaDLL.lua_tonumber(L, 3);
				// The Lua number is cast to int, which drops the fractional part. For example, 2.9
				// becomes 2 and -1.5 becomes -1.
				int num4 = (int)LuaDLL.lua_tonumber(L, 4);
				gAvatarShow.CreateGAvatarShow(gGraph6, num3, num4);
				return 0;
			}
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(float)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph7 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject4 = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				float num5 = (float)LuaDLL.lua_tonumber(L, 4);
				gAvatarShow.CreateGAvatarShow(gGraph7, gObject4, num5);
				return 0;
			}
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(bool)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph8 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject5 = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				bool differentScale2 = LuaDLL.lua_toboolean(L, 4);
				gAvatarShow.CreateGAvatarShow(gGraph8, gObject5, differentScale2);
				return 0;
			}
			// At five arguments, the fourth argument decides: a number leads here to the (GObject,
			// float, int) overload, and a GObject leads to the next branch with a boolean.
			if (num == 5 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(float), typeof(int)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph9 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject6 = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				float num6 = (float)LuaDLL.lua_tonumber(L, 4);
				int num7 = (int)LuaDLL.lua_tonumber(L, 5);
				gAvatarShow.CreateGAvatarShow(gGraph9, gObject6, num6, num7);
				return 0;
			}
			if (num == 5 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(FairyGUI.GObject), typeof(bool)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph10 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject7 = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				FairyGUI.GObject gObject8 = (FairyGUI.GObject)ToLua.ToObject(L, 4);
				bool differentScale3 = LuaDLL.lua_toboolean(L, 5);
				gAvatarShow.CreateGAvatarShow(gGraph10, gObject7, gObject8, differentScale3);
				return 0;
			}
			// The longer overloads extend the (GGraph, GObject, GObject, bool) form one trailing
			// parameter at a time: a float at six arguments, then a float and an int at seven.
			if (num == 6 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(FairyGUI.GObject), typeof(bool), typeof(float)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph11 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject9 = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				FairyGUI.GObject gObject10 = (FairyGUI.GObject)ToLua.ToObject(L, 4);
				bool differentScale4 = LuaDLL.lua_toboolean(L, 5);
				float num8 = (float)LuaDLL.lua_tonumber(L, 6);
				gAvatarShow.CreateGAvatarShow(gGraph11, gObject9, gObject10, differentScale4, num8);
				return 0;
			}
			if (num == 7 && TypeChecker.CheckTypes(L, 1, typeof(GAvatarShow), typeof(FairyGUI.GGraph), typeof(FairyGUI.GObject), typeof(FairyGUI.GObject), typeof(bool), typeof(float), typeof(int)))
			{
				GAvatarShow gAvatarShow = (GAvatarShow)ToLua.ToObject(L, 1);
				FairyGUI.GGraph gGraph12 = (FairyGUI.GGraph)ToLua.ToObject(L, 2);
				FairyGUI.GObject gObject11 = (FairyGUI.GObject)ToLua.ToObject(L, 3);
				FairyGUI.GObject gObject12 = (FairyGUI.GObject)ToLua.ToObject(L, 4);
				bool differentScale5 = LuaDLL.lua_toboolean(L, 5);
				float num9 = (float)LuaDLL.lua_tonumber(L, 6);
				int num10 = (int)LuaDLL.lua_tonumber(L, 7);
				gAvatarShow.CreateGAvatarShow(gGraph12, gObject11, gObject12, differentScale5, num9, num10);
				return 0;
			}
			// Raised when the argument list matches none of the eleven shapes above.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: GAvatarShow.CreateGAvatarShow");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAvatar(IntPtr L)
	{
		try
		{
			// Requires exactly the receiver and one GameObject.
			ToLua.CheckArgsCount(L, 2);
			GAvatarShow gAvatarShow = (GAvatarShow)ToLua.CheckObject(L, 1, typeof(GAvatarShow));
			// Uses the Unity-object check instead of the plain object check for the GameObject
			// argument.
			UnityEngine.GameObject dstGameObj = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));


			gAvatarShow.SetAvatar(dstGameObj);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeBackground(IntPtr L)
	{
		try
		{
			// Requires the receiver plus two GObject arguments, and passes both through in order.
			ToLua.CheckArgsCount(L, 3);
			GAvatarShow gAvatarShow = (GAvatarShow)ToLua.CheckObject(L, 1, typeof(GAvatarShow));
			FairyGUI.GObject bg = (FairyGUI.GObject)ToLua.CheckObject(L, 2, typeof(FairyGUI.GObject));
			FairyGUI.GObject bg2 = (FairyGUI.GObject)ToLua.CheckObject(L, 3, typeof(FairyGUI.GObject));


			gAvatarShow.ChangeBackground(bg, bg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_firstLayer(IntPtr L)
	{
		try
		{
			// Reads the static field directly and never looks at argument 1, so the result is the
			// same whatever receiver Lua indexes through.
			LuaDLL.lua_pushinteger(L, GAvatarShow.firstLayer);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_positionOffset(IntPtr L)
	{
		try
		{
			// Pushes the static Vector3 value; the receiver is ignored just as in get_firstLayer.
			ToLua.Push(L, GAvatarShow.positionOffset);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loadAvatar(IntPtr L)
	{
		// Declared outside the try block so the catch can tell a nil receiver apart from other
		// failures.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			GAvatarShow gAvatarShow = (GAvatarShow)obj;
			Action loadAvatar = gAvatarShow.loadAvatar;
			ToLua.Push(L, loadAvatar);
			return 1;
		}
		catch (Exception e)
		{
			// A nil receiver makes the field access throw. The catch then reports the Lua-style
			// "index on a nil value" message instead of the C# one, and any other failure keeps
			// its own message.
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index loadAvatar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unloadAvatar(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GAvatarShow gAvatarShow = (GAvatarShow)o;
			Action<bool> unloadAvatar = gAvatarShow.unloadAvatar;
			ToLua.Push(L, unloadAvatar);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unloadAvatar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_camera(IntPtr L)
	{
		object obj = null;
		try
		{
			// camera is only readable, since Register gives it no setter.
			obj = ToLua.ToObject(L, 1);
			GAvatarShow gAvatarShow = (GAvatarShow)obj;
			UnityEngine.Camera camera = gAvatarShow.camera;
			ToLua.Push(L, camera);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index camera on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_firstLayer(IntPtr L)
	{
		try
		{
			// In a property assignment, argument 1 is the receiver and argument 2 is the new
			// value. The value must be a number and is cast to int, so 3.9 is stored as 3.
			int firstLayer = (int)LuaDLL.luaL_checknumber(L, 2);
			GAvatarShow.firstLayer = firstLayer;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_positionOffset(IntPtr L)
	{
		try
		{
			// The new Vector3 is read from argument 2 and stored in the shared static field, which
			// changes it for every instance.
			UnityEngine.Vector3 positionOffset = ToLua.ToVector3(L, 2);
			GAvatarShow.positionOffset = positionOffset;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loadAvatar(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GAvatarShow gAvatarShow = (GAvatarShow)o;
			Action loadAvatar = null;
			// Two sources are accepted. A Lua function is wrapped into a C# Action, while any
			// other value must already be an Action object passed from C#.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				loadAvatar = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds an Action whose call invokes the Lua function, so C# code
				// can run the Lua callback through loadAvatar.
				loadAvatar = DelegateFactory.CreateDelegate(typeof(Action), func) as Action;
			}
			gAvatarShow.loadAvatar = loadAvatar;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index loadAvatar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unloadAvatar(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			GAvatarShow gAvatarShow = (GAvatarShow)o;
			Action<bool> unloadAvatar = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Works like set_loadAvatar, except the target delegate type is Action<bool>, so a
			// wrapped Lua function receives one boolean argument.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				unloadAvatar = (Action<bool>)ToLua.CheckObject(L, 2, typeof(Action<bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				unloadAvatar = (DelegateFactory.CreateDelegate(typeof(Action<bool>), func) as Action<bool>);
			}
			// Replaces any earlier delegate instead of adding to it, so only the last assigned
			// callback stays attached.
			gAvatarShow.unloadAvatar = unloadAvatar;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (o == null) ? "attempt to index unloadAvatar on a nil value" : e.Message);
		}
	}
}
