using System;
using System.Timers;

namespace UnityThreading
{
	/// <summary>
	/// Enum which represents when tasks get reordered.
	/// </summary>
	public enum TaskSortingSystem
	{
		/// <summary>
		/// <see cref="Task"/>s are never reordered after they are added.
		/// </summary>
		NeverReorder,
		/// <summary>
		/// <see cref="Task"/>s are reordered when they are added.
		/// </summary>
		ReorderWhenAdded,
		/// <summary>
		/// <see cref="Task"/>s are reordered when any of them is invoked.
		/// </summary>
		ReorderWhenExecuted
   }
}
