using System;
using System.Threading;
using System.Threading.Tasks;

namespace App
{
    /// <summary>
    /// Runs the follow-up of a window's background work on the window's thread: the scheduler is
    /// taken when the runner is created, on that thread.
    /// </summary>
    public class TaskRunner2
    {
        private readonly TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

        // The action runs only when the task ran to completion; a cancelled or faulted task skips it.
        public Task ContinueOnSuccess<T>(Task<T> task, Action action)
        {
            return task.ContinueWith(done => action(), CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, scheduler);
        }

        public Task ContinueOnSuccess(Task task, Action action)
        {
            return task.ContinueWith(done => action(), CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, scheduler);
        }

        // Queues the action on the window's thread without waiting for it.
        public void RunDetached(Action action)
        {
            Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.None, scheduler);
        }
    }
}
