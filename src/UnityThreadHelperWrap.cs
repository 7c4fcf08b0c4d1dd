/// <summary>
/// Exposes UnityThreadHelper to Lua through the ToLua binding layer. Register declares the class
/// and binds each Lua-visible name to a static callback. Each callback reads its arguments from the
/// Lua stack at L, calls the matching UnityThreadHelper member, pushes any result and returns how
/// many values it pushed. Every callback catches .NET exceptions and hands them to
/// toluaL_exception, so they are reported as Lua errors rather than unwinding into the native
/// caller.
/// </summary>
public class UnityThreadHelperWrap
{
    public static void Register(LuaInterface.LuaState L)
    {
        // Every RegFunction and RegVar between BeginClass and EndClass attaches to this class, so
        // new bindings must be added before EndClass.
        L.BeginClass(typeof(UnityThreadHelper), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("EnsureHelper", (LuaInterface.LuaCSFunction)EnsureHelper);
        L.RegFunction("CreateThread", (LuaInterface.LuaCSFunction)CreateThread);
        // The __eq metamethod routes Lua's == on two wrapped objects to op_Equality.
        L.RegFunction("__eq", (LuaInterface.LuaCSFunction)op_Equality);
        L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
        // Passing null as the setter makes each of these four properties read-only from Lua.
        // Dispatcher and TaskDistributor read static members, while the two Current getters read
        // from the instance at stack slot 1.
        L.RegVar("Dispatcher", (LuaInterface.LuaCSFunction)get_Dispatcher, (LuaInterface.LuaCSFunction)null);
        L.RegVar("TaskDistributor", (LuaInterface.LuaCSFunction)get_TaskDistributor, (LuaInterface.LuaCSFunction)null);
        L.RegVar("CurrentDispatcher", (LuaInterface.LuaCSFunction)get_CurrentDispatcher, (LuaInterface.LuaCSFunction)null);
        L.RegVar("CurrentTaskDistributor", (LuaInterface.LuaCSFunction)get_CurrentTaskDistributor, (LuaInterface.LuaCSFunction)null);
        L.EndClass();
    }

    /// <summary>
    /// The attribute marks the method as a native callback target, which ahead-of-time compiled
    /// platforms need in order to call it from native code.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int EnsureHelper(System.IntPtr L)
    {
        int result;
        try
        {
            // Rejects any call that passes arguments, so it must be called as a static function
            // with dot syntax. The result of 0 tells Lua that nothing was pushed.
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            UnityThreadHelper.EnsureHelper();
            result = 0;
        }
        catch (System.Exception e)
        {
            // The value returned by toluaL_exception is passed back unchanged as the callback's
            // result.
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, (string)null);
        }
        return result;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int CreateThread(System.IntPtr L)
    {
        int result;
        try
        {
            // The number of stack values, together with the type checks below, chooses which
            // CreateThread overload is called.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Branches are tried from top to bottom, and the first one whose CheckTypes passes is
            // taken. Reordering them changes which overload an argument reaches. For one argument
            // the order is Action, Func<ThreadBase,IEnumerator>, Func<IEnumerator>, then
            // Action<ActionThread>.
            if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Action)))
            {
                System.Action action;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                // A value that is not a Lua function is taken to be an already wrapped .NET
                // delegate and is cast directly. A Lua function is wrapped by DelegateFactory into
                // a delegate of the exact type this branch needs.
                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    action = (System.Action)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval1 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    // The as-cast yields null rather than throwing if the factory returns a
                    // delegate of another type.
                    action = DelegateFactory.CreateDelegate(typeof(System.Action), funcval1) as System.Action;
                }

                UnityThreading.ActionThread thread = UnityThreadHelper.CreateThread(action);
                // The new thread is pushed as a wrapped object, and returning 1 tells Lua there is
                // one result.
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>)))
            {
                System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator> threadFunc;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    threadFunc = (System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval2 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    threadFunc = DelegateFactory.CreateDelegate(typeof(System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>), funcval2) as System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>;
                }

                // The Func overloads return ThreadBase, while the Action overloads return
                // ActionThread, so the pushed object's static type differs by branch.
                UnityThreading.ThreadBase thread = UnityThreadHelper.CreateThread(threadFunc);
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Func<System.Collections.IEnumerator>)))
            {
                System.Func<System.Collections.IEnumerator> func;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    func = (System.Func<System.Collections.IEnumerator>)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval3 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    func = DelegateFactory.CreateDelegate(typeof(System.Func<System.Collections.IEnumerator>), funcval3) as System.Func<System.Collections.IEnumerator>;
                }

                UnityThreading.ThreadBase thread = UnityThreadHelper.CreateThread(func);
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Action<UnityThreading.ActionThread>)))
            {
                System.Action<UnityThreading.ActionThread> threadAction;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    threadAction = (System.Action<UnityThreading.ActionThread>)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval4 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    threadAction = DelegateFactory.CreateDelegate(typeof(System.Action<UnityThreading.ActionThread>), funcval4) as System.Action<UnityThreading.ActionThread>;
                }

                UnityThreading.ActionThread thread = UnityThreadHelper.CreateThread(threadAction);
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Func<System.Collections.IEnumerator>), typeof(bool)))
            {
                // The two-argument forms take an autoStart flag second. They are checked in a
                // different order from the one-argument forms: Func<IEnumerator>,
                // Action<ActionThread>, Func<ThreadBase,IEnumerator>, then Action.
                System.Func<System.Collections.IEnumerator> func;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    func = (System.Func<System.Collections.IEnumerator>)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval5 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    func = DelegateFactory.CreateDelegate(typeof(System.Func<System.Collections.IEnumerator>), funcval5) as System.Func<System.Collections.IEnumerator>;
                }

                // lua_toboolean follows Lua truthiness: nil and false give false, and any other
                // value gives true.
                bool autoStart = LuaInterface.LuaDLL.lua_toboolean(L, 2);
                UnityThreading.ThreadBase thread = UnityThreadHelper.CreateThread(func, autoStart);
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Action<UnityThreading.ActionThread>), typeof(bool)))
            {
                System.Action<UnityThreading.ActionThread> threadAction;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    threadAction = (System.Action<UnityThreading.ActionThread>)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval6 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    threadAction = DelegateFactory.CreateDelegate(typeof(System.Action<UnityThreading.ActionThread>), funcval6) as System.Action<UnityThreading.ActionThread>;
                }

                bool autoStart = LuaInterface.LuaDLL.lua_toboolean(L, 2);
                UnityThreading.ActionThread thread = UnityThreadHelper.CreateThread(threadAction, autoStart);
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>), typeof(bool)))
            {
                System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator> threadFunc;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    threadFunc = (System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval7 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    threadFunc = DelegateFactory.CreateDelegate(typeof(System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>), funcval7) as System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>;
                }

                bool autoStart = LuaInterface.LuaDLL.lua_toboolean(L, 2);
                UnityThreading.ThreadBase thread = UnityThreadHelper.CreateThread(threadFunc, autoStart);
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Action), typeof(bool)))
            {
                System.Action action;
                LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);

                if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)
                {
                    action = (System.Action)LuaInterface.ToLua.ToObject(L, 1);
                }
                else
                {
                    LuaInterface.LuaFunction funcval8 = LuaInterface.ToLua.ToLuaFunction(L, 1);
                    action = DelegateFactory.CreateDelegate(typeof(System.Action), funcval8) as System.Action;
                }

                bool autoStart = LuaInterface.LuaDLL.lua_toboolean(L, 2);
                UnityThreading.ActionThread thread = UnityThreadHelper.CreateThread(action, autoStart);
                LuaInterface.ToLua.PushObject(L, thread);
                return 1;
            }
            else
            {
                // This is reached when the argument count is not 1 or 2, or when no type check
                // matched. It raises a Lua error naming the method, and luaL_throw's return value
                // is returned.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UnityThreadHelper.CreateThread");
            }
        }
        catch (System.Exception e)
        {
            // Exceptions thrown by the helper or by the delegate conversion are turned into Lua
            // errors here.
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, (string)null);
        }
        return result;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int op_Equality(System.IntPtr L)
    {
        int result;
        try
        {
            // A binary metamethod always receives exactly two operands.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // Both operands are cast to UnityEngine.Object, so the comparison below uses Unity's
            // overloaded == and not plain reference identity. An operand of another type makes the
            // cast throw, which the catch reports.
            UnityEngine.Object a = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
            UnityEngine.Object b = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
            bool o = a == b;
            // The comparison result goes back to Lua as a boolean.
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, (string)null);
        }
        return result;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Dispatcher(System.IntPtr L)
    {
        int result;
        try
        {
            // The getter reads a static property and never looks at the stack, so it works the
            // same whether or not an instance is passed.
            LuaInterface.ToLua.PushObject(L, UnityThreadHelper.Dispatcher);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, (string)null);
        }
        return result;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_TaskDistributor(System.IntPtr L)
    {
        int result;
        try
        {
            LuaInterface.ToLua.PushObject(L, UnityThreadHelper.TaskDistributor);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, (string)null);
        }
        return result;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_CurrentDispatcher(System.IntPtr L)
    {
        // o is declared outside the try so the catch can tell whether the receiver was nil.
        object o = null;
        int result;
        try
        {
            o = LuaInterface.ToLua.ToObject(L, 1);
            // If the receiver is nil, o is null and the cast succeeds, but reading the property
            // throws. If the receiver is some other type, the cast itself throws.
            UnityThreadHelper unityThreadHelper = (UnityThreadHelper)o;
            UnityThreading.Dispatcher currentDispatcher = unityThreadHelper.CurrentDispatcher;
            LuaInterface.ToLua.PushObject(L, currentDispatcher);
            result = 1;
        }
        catch (System.Exception e)
        {
            // When o is null, the message becomes "attempt to index CurrentDispatcher on a nil
            // value". Otherwise the exception's own message is reported. For example, calling the
            // getter on nil yields the nil-index message, not a NullReferenceException text.
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index CurrentDispatcher on a nil value");
        }
        return result;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_CurrentTaskDistributor(System.IntPtr L)
    {
        object o = null;
        int result;
        try
        {
            // The receiver comes from stack slot 1, the same way as in get_CurrentDispatcher.
            o = LuaInterface.ToLua.ToObject(L, 1);
            UnityThreadHelper unityThreadHelper = (UnityThreadHelper)o;
            // Reading the property on a null receiver throws, and the catch below turns that into
            // the nil-index message.
            UnityThreading.TaskDistributor currentTaskDistributor = unityThreadHelper.CurrentTaskDistributor;
            LuaInterface.ToLua.PushObject(L, currentTaskDistributor);
            result = 1;
        }
        catch (System.Exception e)
        {
            // The message is chosen the same way as for CurrentDispatcher, naming
            // CurrentTaskDistributor instead.
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index CurrentTaskDistributor on a nil value");
        }
        return result;
    }
}
