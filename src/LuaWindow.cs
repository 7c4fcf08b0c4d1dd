/*
 * Routes each FairyGUI window lifecycle hook to an assignable callback that receives the window.
 * When no callback is assigned for the show or hide animation, OnShown or HideImmediately runs
 * directly, so the window still finishes showing or hiding. The other hooks do nothing without a
 * callback.
 */
using System;
using FairyGUI;

public class LuaWindow : Window
{
    public Action<LuaWindow> Window_OnInit_Action;

    public Action<LuaWindow> Window_OnShown_Action;

    public Action<LuaWindow> Window_OnHide_Action;

    public Action<LuaWindow> Window_OnShowAnimation_Action;

    public Action<LuaWindow> Window_OnHideAnimation_Action;

    protected override void OnInit()
    {
        ActionCall(Window_OnInit_Action);
    }

    protected override void OnShown()
    {
        ActionCall(Window_OnShown_Action);
    }

    protected override void OnHide()
    {
        ActionCall(Window_OnHide_Action);
    }

    protected override void DoShowAnimation()
    {
        ActionCall(Window_OnShowAnimation_Action, OnShown);
    }

    protected override void DoHideAnimation()
    {
        ActionCall(Window_OnHideAnimation_Action, HideImmediately);
    }

    /// <summary>
    /// The assigned callback takes priority; the default action runs only when the callback is
    /// null.
    /// </summary>
    private void ActionCall(Action<LuaWindow> luaFunc, Action defaultAction = null)
    {
        if (luaFunc != null)
        {
            luaFunc(this);
        }
        else if (defaultAction != null)
        {
            defaultAction();
        }
    }
}
