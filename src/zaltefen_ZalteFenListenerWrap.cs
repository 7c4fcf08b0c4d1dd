/*
 * Exposes the listener's callback methods to Lua through ToLua bindings. Register builds the
 * listener's class table by mapping each Lua name to a static LuaCSFunction, plus __eq and
 * __tostring metamethods; these names exist in Lua only after Register has run. Each bound
 * function reads the listener and its arguments off the Lua stack, converts them to CLR values,
 * calls the matching listener method and returns how many values it pushed. Overloaded callbacks
 * branch on the stack size and probe argument types in a fixed order, raising a Lua error when
 * nothing matches. Single-signature callbacks check the count and types strictly. Every exception
 * thrown inside a binding is turned into a Lua error by toluaL_exception rather than left to
 * escape into native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for zaltefen.ZalteFenListener. Every function here expects the listener itself in
/// stack slot 1, so Lua calls them with colon syntax. The argument count therefore always includes
/// that self slot.
/// </summary>
public class zaltefen_ZalteFenListenerWrap
{
	/// <summary>
	/// Holds no state; the binding work is all done by the static members.
	/// </summary>
	public zaltefen_ZalteFenListenerWrap()
	{
	}

	/// <summary>
	/// Each RegFunction between BeginClass and EndClass adds one entry to the listener's class
	/// table, so the string passed is the exact name Lua code must use.
	/// </summary>
	public static void Register(LuaState L)
	{
		// MonoBehaviour is passed as the base type, so this class is tied to the base type's
		// registration rather than standing alone.
		L.BeginClass(typeof(zaltefen.ZalteFenListener), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("onInitSuccess", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onInitSuccess));
		L.RegFunction("onInitFailed", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onInitFailed));
		L.RegFunction("onLoginSuccess", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onLoginSuccess));
		L.RegFunction("onSwitchAccountSuccess", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onSwitchAccountSuccess));
		L.RegFunction("onLoginFailed", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onLoginFailed));
		L.RegFunction("onLogoutSuccess", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onLogoutSuccess));
		L.RegFunction("onCreateOrUpdateRoleSuccess", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onCreateOrUpdateRoleSuccess));
		L.RegFunction("onPaySuccess", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onPaySuccess));
		L.RegFunction("onPayFailed", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onPayFailed));
		L.RegFunction("onPayCancel", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onPayCancel));
		L.RegFunction("onExitSuccess", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onExitSuccess));
		L.RegFunction("onEntranceChange", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onEntranceChange));
		L.RegFunction("onReceiveMessage", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onReceiveMessage));
		L.RegFunction("closeVoice", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.closeVoice));
		L.RegFunction("onInviteFriend", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onInviteFriend));
		L.RegFunction("onShareSucceed", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onShareSucceed));
		L.RegFunction("onShareFailed", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onShareFailed));
		L.RegFunction("onShareCancel", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onShareCancel));
		L.RegFunction("onCreateUserInfo", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.onCreateUserInfo));
		L.RegFunction("heroOnEntranceChange", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.heroOnEntranceChange));
		L.RegFunction("heroOnReceiveMessage", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.heroOnReceiveMessage));
		L.RegFunction("heroCloseVoice", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.heroCloseVoice));
		L.RegFunction("heroOnInviteFriend", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.heroOnInviteFriend));
		L.RegFunction("heroOnShareSucceed", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.heroOnShareSucceed));
		L.RegFunction("heroOnShareFailed", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.heroOnShareFailed));
		L.RegFunction("heroOnShareCancel", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.heroOnShareCancel));
		// Binding __eq means a Lua `a == b` on two listener userdata runs op_Equality instead of
		// comparing userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(zaltefen_ZalteFenListenerWrap.op_Equality));
		// __tostring reuses ToLua's shared converter instead of a listener-specific one.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT platforms hand this static method to native Lua as a callable
	/// function pointer; every binding here carries it for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onInitSuccess(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			// The stack size counts the self slot. For example, `listener:onInitSuccess()` gives 1
			// and takes the no-argument branch, while `listener:onInitSuccess("ok")` gives 2 and
			// takes the string branch.
			nArgs = LuaDLL.lua_gettop(L);

			if (nArgs == 1)
			{
				// CheckTypes starting at index 1 compares consecutive stack slots with the listed
				// types, so here only slot 1 is checked.
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					obj.onInitSuccess();
					// Returning 0 tells Lua that no results were pushed, so the call yields
					// nothing.
					return 0;
				}
			}
			else if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onInitSuccess(arg0);
					return 0;
				}
			}
			// Reached when the slot count is neither 1 nor 2, or when the types in the matching
			// branch fail the check. An example is a call with three slots.
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onInitSuccess");
		}
		catch (Exception e)
		{
			// Converts the CLR exception into a Lua error so that it does not unwind across the
			// native Lua call boundary.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onInitFailed(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			// Only the self slot plus one argument is accepted. A string is probed first and an
			// ErrorMsg second, so a value that passes the string check never reaches the ErrorMsg
			// overload.
			if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onInitFailed(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.ErrorMsg)))
				{
					// Reached only after slot 2 passes the ErrorMsg type check, so the cast of the
					// fetched object matches the checked type.
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.ErrorMsg arg0 = (zaltefen.ErrorMsg)ToLua.ToObject(L, 2);
					obj.onInitFailed(arg0);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onInitFailed");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onLoginSuccess(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			// Same two-way dispatch as onInitFailed, but the object overload takes a UserInfo. A
			// call with only the self slot falls through to the error.
			if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onLoginSuccess(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.UserInfo)))
				{
					// The UserInfo comes from the userdata in slot 2, which CheckTypes has just
					// confirmed.
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.UserInfo arg0 = (zaltefen.UserInfo)ToLua.ToObject(L, 2);
					obj.onLoginSuccess(arg0);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onLoginSuccess");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onSwitchAccountSuccess(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			// Mirrors onLoginSuccess exactly: a string is probed first, then a UserInfo, with two
			// slots required.
			if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onSwitchAccountSuccess(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.UserInfo)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.UserInfo arg0 = (zaltefen.UserInfo)ToLua.ToObject(L, 2);
					obj.onSwitchAccountSuccess(arg0);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onSwitchAccountSuccess");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onLoginFailed(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			// Mirrors onInitFailed: the same ErrorMsg-or-string choice, with two slots required.
			if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onLoginFailed(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.ErrorMsg)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.ErrorMsg arg0 = (zaltefen.ErrorMsg)ToLua.ToObject(L, 2);
					obj.onLoginFailed(arg0);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onLoginFailed");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onLogoutSuccess(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			// Shaped like onInitSuccess: one slot calls the parameterless overload and two slots
			// call the string overload.
			if (nArgs == 1)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					obj.onLogoutSuccess();
					return 0;
				}
			}
			else if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onLogoutSuccess(arg0);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onLogoutSuccess");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onCreateOrUpdateRoleSuccess(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			if (nArgs == 2)
			{
				// String is tried before ZalteFenGameRoleInfo.
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onCreateOrUpdateRoleSuccess(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.ZalteFenGameRoleInfo)))
				{
					// Reached only when slot 2 is not accepted as a string but passes the
					// ZalteFenGameRoleInfo check.
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.ZalteFenGameRoleInfo roleinfo = (zaltefen.ZalteFenGameRoleInfo)ToLua.ToObject(L, 2);
					obj.onCreateOrUpdateRoleSuccess(roleinfo);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onCreateOrUpdateRoleSuccess");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onPaySuccess(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			// The pay callbacks here and in onPayFailed and onPayCancel share one shape: two
			// slots, with a string tried before a PayResult object.
			if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onPaySuccess(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.PayResult)))
				{
					// The PayResult is fetched only after slot 2 has passed the type check, so the
					// cast matches the checked type.
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.PayResult payResult = (zaltefen.PayResult)ToLua.ToObject(L, 2);
					obj.onPaySuccess(payResult);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onPaySuccess");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onPayFailed(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onPayFailed(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.PayResult)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.PayResult payResult = (zaltefen.PayResult)ToLua.ToObject(L, 2);
					obj.onPayFailed(payResult);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onPayFailed");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onPayCancel(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onPayCancel(arg0);
					return 0;
				}
				else if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(zaltefen.PayResult)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					zaltefen.PayResult payResult = (zaltefen.PayResult)ToLua.ToObject(L, 2);
					obj.onPayCancel(payResult);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onPayCancel");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onExitSuccess(IntPtr L)
	{
		int nArgs = 0;

		try
		{
			nArgs = LuaDLL.lua_gettop(L);

			// Same one-or-two-slot dispatch as onInitSuccess and onLogoutSuccess.
			if (nArgs == 1)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					obj.onExitSuccess();
					return 0;
				}
			}
			else if (nArgs == 2)
			{
				if (TypeChecker.CheckTypes(L, 1, typeof(zaltefen.ZalteFenListener), typeof(string)))
				{
					zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.ToObject(L, 1);
					string arg0 = ToLua.ToString(L, 2);
					obj.onExitSuccess(arg0);
					return 0;
				}
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: zaltefen.ZalteFenListener.onExitSuccess");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onEntranceChange(IntPtr L)
	{
		try
		{
			// Unlike the overloaded bindings above, this one accepts exactly one slot, the
			// listener itself. Any other count fails the call through the catch below.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject both fetches slot 1 and enforces that it is a listener, so no separate
			// TypeChecker probe is needed.
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			obj.onEntranceChange();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onReceiveMessage(IntPtr L)
	{
		try
		{
			// Two slots are required: self plus the message string.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			// The string is read with the checking variant, so a slot that CheckString rejects
			// ends the call with an error instead of reaching the listener.
			string message = ToLua.CheckString(L, 2);
			obj.onReceiveMessage(message);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int closeVoice(IntPtr L)
	{
		try
		{
			// Same self-plus-one-string shape as onReceiveMessage, so `listener:closeVoice(s)` is
			// the only accepted form.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string slogin = ToLua.CheckString(L, 2);
			obj.closeVoice(slogin);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onInviteFriend(IntPtr L)
	{
		try
		{
			// Five slots are required: self plus four strings passed positionally. Swapping two of
			// them in Lua is not detected, because all four share the string type.
			ToLua.CheckArgsCount(L, 5);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string inviteData = ToLua.CheckString(L, 2);
			string roleInfo = ToLua.CheckString(L, 3);
			// Slots 4 and 5 follow slots 2 and 3 in the same order as the listener method's
			// parameters.
			string gameServerCode = ToLua.CheckString(L, 4);
			string playerName = ToLua.CheckString(L, 5);
			obj.onInviteFriend(inviteData, roleInfo, gameServerCode, playerName);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onShareSucceed(IntPtr L)
	{
		try
		{
			// Requires self plus one string. The failed variant below takes two strings and the
			// cancel variant takes one.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.onShareSucceed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onShareFailed(IntPtr L)
	{
		try
		{
			// Three slots are required, so `listener:onShareFailed(a, b)` is the only accepted
			// form, and both values must pass CheckString.
			ToLua.CheckArgsCount(L, 3);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.onShareFailed(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onShareCancel(IntPtr L)
	{
		try
		{
			// Same shape as onShareSucceed: self plus one string.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.onShareCancel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onCreateUserInfo(IntPtr L)
	{
		try
		{
			// Two slots are required: self plus a string that is passed unchanged to the listener.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener listener = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string jsonStr = ToLua.CheckString(L, 2);
			// This is the only listener callback bound here that returns a value; its UserInfo
			// result goes back to Lua.
			zaltefen.UserInfo obj = listener.onCreateUserInfo(jsonStr);
			// PushObject wraps the returned UserInfo as Lua userdata on top of the stack.
			ToLua.PushObject(L, obj);
			// Returning 1 tells Lua to take that pushed UserInfo as the call's single result.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int heroOnEntranceChange(IntPtr L)
	{
		try
		{
			// Unlike onEntranceChange, which accepts only the self slot, this variant requires
			// self plus one string.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.heroOnEntranceChange(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int heroOnReceiveMessage(IntPtr L)
	{
		try
		{
			// Same self-plus-one-string shape as onReceiveMessage.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.heroOnReceiveMessage(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int heroCloseVoice(IntPtr L)
	{
		try
		{
			// Same shape as closeVoice: self plus one string.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.heroCloseVoice(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int heroOnInviteFriend(IntPtr L)
	{
		try
		{
			// Takes a single string, whereas onInviteFriend requires four separate strings, so the
			// two are not interchangeable from Lua.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.heroOnInviteFriend(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int heroOnShareSucceed(IntPtr L)
	{
		try
		{
			// The share callbacks with this prefix all take exactly self plus one string,
			// including the failed variant, which differs from the two-string onShareFailed.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.heroOnShareSucceed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int heroOnShareFailed(IntPtr L)
	{
		try
		{
			// Only one string is accepted here, while onShareFailed requires two.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.heroOnShareFailed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int heroOnShareCancel(IntPtr L)
	{
		try
		{
			// Same self-plus-one-string shape as heroOnShareSucceed.
			ToLua.CheckArgsCount(L, 2);
			zaltefen.ZalteFenListener obj = (zaltefen.ZalteFenListener)ToLua.CheckObject(L, 1, typeof(zaltefen.ZalteFenListener));
			string arg0 = ToLua.CheckString(L, 2);
			obj.heroOnShareCancel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			// Exactly two slots are required, which matches how Lua invokes __eq with both
			// operands.
			ToLua.CheckArgsCount(L, 2);
			// ToObject fetches without a type check; the casts to UnityEngine.Object make the
			// comparison use Unity's equality operator.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == compares the underlying engine objects and also treats a
			// destroyed object as equal to null.
			bool b = obj == obj2;
			// The boolean is pushed, and returning 1 makes it the result of the Lua comparison.
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
