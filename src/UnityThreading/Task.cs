using System.Timers;

namespace UnityThreading
{
    #region Delegates
    /// <summary>
    /// <see cref="Task"/> ended event handler delegate.
    /// </summary>
    public delegate void TaskEndedEventHandler(Task sender);
    #endregion
}
