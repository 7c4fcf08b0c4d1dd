/*
 * Keeps one static instance, set in Awake. A second instance logs an error and clears the slot, so
 * GetInstance then returns null.
 */
using UnityEngine;

namespace Independent
{
	public class BaseManager : MonoBehaviour
	{

		private static BaseManager instance;
		
		public static BaseManager GetInstance ()
		{
			return instance;
		}

		void Awake(){
			if(instance==null){
				instance=this;
			}else {
				Debug.LogError("An AudioVisualizationManager has already existed");
				instance=null;
			}
		}
	}
}
