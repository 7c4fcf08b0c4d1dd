/*
 * Wraps FairyGUI's Timers.inst and gives each registration an int id mapped to its callback, so
 * callers can later check or cancel it by id. Ids come from one shared counter and are not reused.
 * Timers itself is addressed by callback, so Exists and Remove look up the callback for an id and
 * pass that to Timers. An id stays in m_dic until Remove is called, even after its timer has
 * finished, which is why Exists also asks Timers.
 */
using FairyGUI;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器扩展
/// desc:
/// （1）为Timers类提供某些添加或移除定时器的批量操作
/// </summary>
public static class TimersEx
{
    #region Public Static Methods

    /// <summary>
    /// 创建定时器
    /// </summary>
    public static int Add(float interval, int repeat, TimerCallback callback)
    {
        int result = m_count++;

        Timers.inst.Add(interval, repeat, callback, null);
        m_dic[result] = callback;

        return result;
    }
    /// <summary>
    /// 创建定时器（带回调参数）
    /// </summary>
    public static int Add(float interval, int repeat, TimerCallback callback, object callbackParam)
    {
        int result = m_count++;

        Timers.inst.Add(interval, repeat, callback, callbackParam);
        m_dic[result] = callback;

        return result;
    }
    /// <summary>
    /// 每帧调用
    /// </summary>
    public static int AddUpdate(TimerCallback callback)
    {
        return AddUpdate(callback, null);
    }
    /// <summary>
    /// 每帧调用
    /// </summary>
    public static int AddUpdate(TimerCallback callback, object callbackParam)
    {
        // Reserves an id without scheduling a timer, then schedules the callback to run every
        // frame.
        int result = Add(callback);

        Timers.inst.AddUpdate(callback, callbackParam);

        return result;
    }

    /// <summary>
    /// 是否存在未过期的定时器
    /// </summary>
    public static bool Exists(int id)
    {
        // True only when the id is still mapped here and Timers still holds that callback.
        return m_dic.ContainsKey(id) && Timers.inst.Exists(m_dic[id]);
    }
    /// <summary>
    /// 删除定时器
    /// </summary>
    public static void Remove(int id)
    {
        if (m_dic.ContainsKey(id))
        {
            Timers.inst.Remove(m_dic[id]);
            m_dic.Remove(id);
        }
    }

    #endregion

    #region Private Static Methods

    static int Add(TimerCallback callback)
    {
        int result = m_count++;
        m_dic[result] = callback;
        return result;
    }

    #endregion

    #region Private Static Members

    static Dictionary<int, TimerCallback> m_dic = new Dictionary<int, TimerCallback>();
    static int m_count = 0;

    #endregion
}
