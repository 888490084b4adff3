using System.Threading;

namespace System
{
    /// <summary>
    /// Remembers the synchronization context it was created on and runs actions there.
    /// </summary>
    class SynchronizationContextObject
    {
        private readonly SynchronizationContext inContext = SynchronizationContext.Current;

        /// <summary>
        /// Runs the action on the creating context, or at once where there was none
        /// </summary>
        protected void Post(Action action)
        {
            if (inContext == null)
                action();
            else
                inContext.Post(state => action(), null);
        }
    }
}
