/*
 * Forwards Unity lifecycle events to UtilEx.sendUnityMessage, passing the event name first and
 * then any arguments. Subclasses call CallMethod to forward further events.
 */
using UnityEngine;

namespace LuaFramework
{
    public class LuaMonoBehaviour : MonoBehaviour
    {
        void Awake()
        {
            CallMethod("onCreate");
        }
        void OnEnable()
        {
            CallMethod("onEnable");
        }
        void OnDisable()
        {
            CallMethod("onDisable");
        }
		void OnDestroy()
		{
			CallMethod("onDestroy");
		}

        protected void CallMethod(params object[] args){
            UtilEx.sendUnityMessage(this, args);
        }
    }
}
