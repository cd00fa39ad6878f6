/*
 * Marshals actions onto the thread that owns the given synchronization context. Send waits until
 * the action has run, while Post queues it and returns at once.
 */
using System.Threading;

namespace Alderex.Core
{
    public class UiThread : IUiThread
    {
        private readonly SynchronizationContext synchContext;

        public UiThread(SynchronizationContext synchContext)
        {
            this.synchContext = synchContext;
        }

        public void Send(System.Action action)
        {
            this.synchContext.Send(o => action(), null);
        }

        public void Post(System.Action action)
        {
            this.synchContext.Post(o => action(), null);
        }
    }
}
