/*
 * Only logs its own call through Debug.LogError; nothing else happens.
 */
using UnityEngine;

public class ReplayKit
{
    public static void startRecord()
    {
        UnityEngine.Debug.LogError("ReplayKit.startRecord");
    }
}
