/*
 * Relays each Animator state and state-machine callback to UtilEx.sendUnityMessage as a lowercase
 * event name followed by that callback's arguments. A handler therefore receives the animator,
 * state info and layer, or the animator and path hash. GetBehaviour returns the first such
 * behaviour on an animator's controller.
 */
using UnityEngine;
using LuaInterface;

namespace LuaFramework
{
    public class LuaStateMachineBehaviour : StateMachineBehaviour
    {
        /// <summary>
        /// Unity's GetBehaviour returns null when the controller holds no behaviour of this type.
        /// </summary>
        public static LuaStateMachineBehaviour GetBehaviour(Animator animator)
        {
            return animator.GetBehaviour<LuaStateMachineBehaviour>();
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallMethod("onStateEnter", animator, stateInfo, layerIndex);
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallMethod("onStateUpdate", animator, stateInfo, layerIndex);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallMethod("onStateExit", animator, stateInfo, layerIndex);
        }

        public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CallMethod("onStateIK", animator, stateInfo, layerIndex);
        }

        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
            CallMethod("onStateMachineEnter", animator, stateMachinePathHash);
        }

        public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
            CallMethod("onStateMachineExit", animator, stateMachinePathHash);
        }

		/// <summary>
		/// Repeats LuaMonoBehaviour.CallMethod, because this class derives from
		/// StateMachineBehaviour instead.
		/// </summary>
		private void CallMethod(params object[] args){
			UtilEx.sendUnityMessage(this, args);
        }
    }
}
