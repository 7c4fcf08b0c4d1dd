/*
 * Turns Lua functions into typed .NET delegates so C# code can store and invoke Lua callbacks.
 * Register fills dict with one factory per supported delegate type, and CreateDelegate throws
 * until it has run. CreateDelegate finds the factory and reuses a cached delegate for the same
 * type, function and self. Otherwise it builds a new one through LuaDelegateEvent.Make. Make binds
 * the type to a generic ActionN or FuncN method on a new LuaDelegateEvent, which passes the
 * arguments to the Lua function and converts its first result to the delegate's return type.
 */
using System;
using LuaInterface;
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;
using Ionic.Zlib;
	
public static partial class DelegateFactory {
    /// <summary>
    /// Null until Register runs, and Register replaces the whole dictionary each time it is called.
    /// </summary>
    public static Dictionary<Type, DelegateValue> dict;
}

/// <summary>
/// Factory signature stored in dict: builds a delegate for func with self as the optional first Lua
/// argument, and CreateDelegate passes flag as self != null.
/// </summary>
public delegate Delegate DelegateValue(LuaFunction func, LuaTable self, bool flag);

public static partial class DelegateFactory
{
    /// <summary>
    /// Keyed by delegate type and Lua function; each list holds one delegate per self table and is
    /// searched linearly. Calls with a null func never reach it.
    /// </summary>
    static readonly Dictionary<KeyValuePair<Type, LuaFunction>, List<KeyValuePair<LuaTable, Delegate>>> made = new Dictionary<KeyValuePair<Type, LuaFunction>, List<KeyValuePair<LuaTable, Delegate>>>();

    public static void Init()
    {
        Register();
    }

    /// <summary>
    /// The delegate types that the wraps make from Lua functions.
    /// </summary>
    public static void Register()
    {
        // Only dict is rebuilt here; made is left as it is, so delegates cached earlier stay
        // reusable.
        dict = new Dictionary<Type, DelegateValue>();
        // Each type listed must have a parameter count that Make can match by name: up to five
        // parameters with no return value, or up to three with one.
        Add<System.Action<Lyric.KLyricData>>();
        Add<System.Action<Lyric.KWordData>>();
        Add<System.Action<LuaWindow>>();
        Add<EventCallback1>();
        Add<System.Action>();
        Add<System.Action<string, string>>();
        Add<System.Action<int>>();
        Add<System.Action<bool>>();
        Add<System.Func<string, UnityEngine.Shader>>();
        Add<System.Action<UnityEngine.Vector3, float, bool>>();
        Add<System.Func<string, bool>>();
        Add<DG.Tweening.TweenCallback>();
        Add<System.Func<UnityEngine.Vector2, UnityEngine.Matrix4x4>>();
        Add<LuaFramework.CameraActionHodler<string>>();
        Add<LuaFramework.CameraActionHodler<UnityEngine.Vector3>>();
        Add<ThirdPersonUserControl.StopMove>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TouchCancelHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.Cancel2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TouchStartHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TouchDownHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TouchUpHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.SimpleTapHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.DoubleTapHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.LongTapStartHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.LongTapHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.LongTapEndHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.DragStartHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.DragHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.DragEndHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.SwipeStartHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.SwipeHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.SwipeEndHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TouchStart2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TouchDown2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TouchUp2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.SimpleTap2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.DoubleTap2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.LongTapStart2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.LongTap2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.LongTapEnd2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TwistHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.TwistEndHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.PinchHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.PinchInHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.PinchOutHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.PinchEndHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.DragStart2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.Drag2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.DragEnd2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.SwipeStart2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.Swipe2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.SwipeEnd2FingersHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.EasyTouchIsReadyHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.OverUIElementHandler>();
        Add<HedgehogTeam.EasyTouch.EasyTouch.UIElementTouchUpHandler>();
        Add<System.Action<UnityThreading.ActionThread>>();
        Add<System.Func<System.Collections.IEnumerator>>();
        Add<System.Func<UnityThreading.ThreadBase, System.Collections.IEnumerator>>();
        Add<LuaFramework.UpdateManager.CheckFinishDelegate>();
        Add<LuaFramework.UpdateManager.OnUpdateEventDelegate>();
        Add<WebFileDownloadToFile.OnFinishCallback>();
        Add<WebFileDownloadToFile.OnProgressCallback>();
        Add<WebUploadToFileServer.UploadFinishDelegate>();
    }

    /// <summary>
    /// Registering the same T twice overwrites its entry. The stored lambda builds a new delegate
    /// on every call, and reuse happens only in CreateDelegate.
    /// </summary>
    static void Add<T>()
    {
        dict[typeof(T)] = (func, self, flag) => LuaDelegateEvent.Make(typeof(T), func, self);
    }

    /// <summary>
    /// With func left null, this yields a delegate that calls nothing.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func = null)
    {
        return CreateDelegate(t, func, null);
    }

    /// <summary>
    /// A delegate of type t calling func (with self first when given); the same type, function and
    /// self give the same delegate, so that removing it from an event works.
    /// </summary>
    public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
    {
        DelegateValue create;
        // The null check turns a call made before Init or Register into the same LuaException as
        // an unregistered type.
        if (dict == null || !dict.TryGetValue(t, out create))
        {
            throw new LuaException(string.Format("Delegate {0} not register", t.FullName));
        }
        // Not cached: each call returns a new delegate whose Lua call is skipped. A void delegate
        // then does nothing, and a Func returns default(R), e.g. false for Func<string, bool>.
        if (func == null)
        {
            return create(null, self, self != null);
        }
        // Dictionary lookup relies on the struct's default equality over its two fields, the type
        // and the function.
        KeyValuePair<Type, LuaFunction> key = new KeyValuePair<Type, LuaFunction>(t, func);
        List<KeyValuePair<LuaTable, Delegate>> list;
        if (!made.TryGetValue(key, out list))
        {
            made[key] = list = new List<KeyValuePair<LuaTable, Delegate>>();
        }
        foreach (KeyValuePair<LuaTable, Delegate> pair in list)
        {
            if (pair.Key == self) return pair.Value;
        }
        // Delegates are equal only when target and method match, and every create call makes a new
        // target, so only the cached instance can equal one added earlier.
        Delegate d = create(func, self, self != null);
        list.Add(new KeyValuePair<LuaTable, Delegate>(self, d));
        return d;
    }
}

/// <summary>
/// The target of the delegates that DelegateFactory makes: calls the Lua function with the
/// delegate's arguments (self first when given) and returns its first result.
/// </summary>
public class LuaDelegateEvent : LuaDelegate
{
    public LuaDelegateEvent(LuaFunction func, LuaTable self) : base(func, self)
    {
    }

    public static Delegate Make(Type t, LuaFunction func, LuaTable self)
    {
        // The Invoke method carries the delegate's signature, e.g. Action<string, string> gives
        // two string parameters and a void return.
        System.Reflection.MethodInfo invoke = t.GetMethod("Invoke");
        System.Reflection.ParameterInfo[] ps = invoke.GetParameters();
        bool isVoid = invoke.ReturnType == typeof(void);
        List<Type> types = new List<Type>();
        foreach (System.Reflection.ParameterInfo p in ps) types.Add(p.ParameterType);
        // The return type goes last to match the FuncN<..., R> pattern, so Func<string, bool>
        // becomes Func1<string, bool>.
        if (!isVoid) types.Add(invoke.ReturnType);
        // System.Action picks Action0, and Action<Vector3, float, bool> picks Action3. GetMethod
        // by name finds only public methods, so these targets must stay public.
        System.Reflection.MethodInfo m = typeof(LuaDelegateEvent).GetMethod((isVoid ? "Action" : "Func") + ps.Length);
        // Only Action0 is not generic, and it is the only case with an empty type list; Func0
        // still receives its return type.
        if (types.Count > 0) m = m.MakeGenericMethod(types.ToArray());
        // Binds m as an instance method on a new target holding func and self. The generic
        // arguments above make m's signature match t exactly.
        return Delegate.CreateDelegate(t, new LuaDelegateEvent(func, self), m);
    }

    object Invoke(params object[] args)
    {
        if (func == null) return null;
        object[] all = args;
        if (self != null)
        {
            // self becomes the first Lua argument: with self S and arguments (a, b), the Lua
            // function receives (S, a, b).
            all = new object[args.Length + 1];
            all[0] = self;
            args.CopyTo(all, 1);
        }
        object[] r = func.Call(all);
        // Extra Lua results are dropped, and no result gives null.
        return r.Length > 0 ? r[0] : null;
    }

    static R As<R>(object o)
    {
        // A nil result gives false for bool, 0 for int, and null for reference types.
        if (o == null) return default(R);
        if (o is R) return (R)o;
        // Enums go through a 64-bit integer: a numeric 2.0 becomes 2 and then the enum member with
        // value 2.
        if (typeof(R).IsEnum) return (R)Enum.ToObject(typeof(R), Convert.ToInt64(o));
        // Other types rely on IConvertible, e.g. a double 2.0 for an int return becomes 2. A value
        // that cannot convert throws here, inside the delegate call.
        return (R)Convert.ChangeType(o, typeof(R));
    }

    /// <summary>
    /// Make finds these by the exact name pattern ActionN or FuncN, so supporting another parameter
    /// count needs a method with that name.
    /// </summary>
    public void Action0() { Invoke(); }
    public void Action1<T1>(T1 a) { Invoke(a); }
    public void Action2<T1, T2>(T1 a, T2 b) { Invoke(a, b); }
    public void Action3<T1, T2, T3>(T1 a, T2 b, T3 c) { Invoke(a, b, c); }
    public void Action4<T1, T2, T3, T4>(T1 a, T2 b, T3 c, T4 d) { Invoke(a, b, c, d); }
    public void Action5<T1, T2, T3, T4, T5>(T1 a, T2 b, T3 c, T4 d, T5 e) { Invoke(a, b, c, d, e); }
    /// <summary>
    /// Results pass through As, so a Lua number can satisfy an int, float or enum return.
    /// </summary>
    public R Func0<R>() { return As<R>(Invoke()); }
    public R Func1<T1, R>(T1 a) { return As<R>(Invoke(a)); }
    public R Func2<T1, T2, R>(T1 a, T2 b) { return As<R>(Invoke(a, b)); }
    public R Func3<T1, T2, T3, R>(T1 a, T2 b, T3 c) { return As<R>(Invoke(a, b, c)); }
}
