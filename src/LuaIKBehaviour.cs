/*
 * Adds the onAnimatorIK event, with its layer index, to the events LuaMonoBehaviour forwards.
 */
using LuaFramework;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class LuaIKBehaviour : LuaMonoBehaviour {
    void OnAnimatorIK(int layerIndex)
    {
        CallMethod("onAnimatorIK", layerIndex);
    }
}
