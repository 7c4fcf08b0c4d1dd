/*
 * Boots the game with a Lua listener that records each Unity message as
 * "name:extra-argument-count". It then drives an Animator carrying the IK and state-machine
 * behaviours through create, one engine step, deactivate and destroy. The test checks the exact
 * order of the messages and that the last sender was the IK behaviour.
 */
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;
using Xunit;

public class LuaBehaviourTests
{
    const string Listener = @"
        messages = {}
        unityMessageListener = {}
        function unityMessageListener.sendUnityMessage(id, name, ...)
            messages[#messages + 1] = name .. ':' .. select('#', ...)
            lastId = id
        end
        function Main() end";

    [Fact]
    public void UnityMessagesReachLuaInOrder()
    {
        LuaInterface.LuaState lua = LuaStart.Run(Listener);
        GameObject go = new GameObject("actor");
        Animator animator = go.AddComponent<Animator>();
        LuaIKBehaviour ik = go.AddComponent<LuaIKBehaviour>();
        LuaStateMachineBehaviour states = ScriptableObject.CreateInstance<LuaStateMachineBehaviour>();
        animator.AddBehaviour(states);
        // GetBehaviour must return the very instance that AddBehaviour attached.
        Assert.Same(states, LuaStateMachineBehaviour.GetBehaviour(animator));
        animator.Play("Dance");
        Engine.Step();
        go.SetActive(false);
        Object.DestroyImmediate(go);

        // "onStateEnter:3" means three arguments after the id and name, and "onAnimatorIK:1" means
        // one. Any change to a message's arguments changes this string.
        Assert.Equal("onCreate:0|onEnable:0|onStateEnter:3|onStateUpdate:3|onStateIK:3|onAnimatorIK:1|onDisable:0|onDestroy:0",
            lua.Eval("return table.concat(messages, '|')"));
        // Lua numbers come back as double, so the instance id is cast to match. onDestroy is the
        // last message recorded.
        Assert.Equal((double)ik.GetInstanceID(), lua.Eval("return lastId"));
    }
}
