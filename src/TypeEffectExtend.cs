/*
 * Plays a TypingEffect on a coroutine hosted by Timers.inst and runs a callback once printing
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using System;

public static class TypeEffectExtend
{
    /// <summary>
    /// 扩展typeEffect播放方法带回调
    /// </summary>
    /// <param name="typeEffect"></param>
    /// <param name="interval"></param>
    /// <param name="callback"></param>
    public static void PrintAll(this TypingEffect typeEffect, float interval, Action callback)
    {
        Timers.inst.StartCoroutine(Print(typeEffect, interval, callback));
    }

    public static IEnumerator Print(this TypingEffect typeEffect,float interval, Action callback) 
    {
        // Yielding the effect's own enumerator makes the callback wait until printing is complete.
        yield return typeEffect.Print(interval);

        if (callback != null)
        {
            callback();
        }

        yield return null;
    }
}
