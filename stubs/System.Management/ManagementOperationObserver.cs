// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
using System.Threading;

namespace System.Management
{
    public delegate void ObjectReadyEventHandler(object sender, ObjectReadyEventArgs e);

    public delegate void CompletedEventHandler(object sender, CompletedEventArgs e);

    public class ObjectReadyEventArgs : EventArgs
    {
        internal ObjectReadyEventArgs(ManagementBaseObject newObject)
        {
            NewObject = newObject;
        }

        public ManagementBaseObject NewObject { get; }
    }

    public class CompletedEventArgs : EventArgs
    {
        internal CompletedEventArgs(ManagementStatus status)
        {
            Status = status;
        }

        public ManagementStatus Status { get; }
    }

    /// <summary>
    /// Receives the results of an asynchronous operation. The repository holds no objects, so
    /// ObjectReady is never raised; Completed is raised once, on a thread-pool thread.
    /// </summary>
    public class ManagementOperationObserver
    {
#pragma warning disable CS0067 // never raised: no object is ever ready
        public event ObjectReadyEventHandler ObjectReady;
#pragma warning restore CS0067

        public event CompletedEventHandler Completed;

        /// <summary>The operations finish as soon as they start, so nothing is left to cancel.</summary>
        public void Cancel()
        {
        }

        internal void Complete(ManagementStatus status)
        {
            ThreadPool.QueueUserWorkItem(_ => Completed?.Invoke(this, new CompletedEventArgs(status)));
        }
    }
}
