using System;
using System.Threading;

namespace App
{
    /// <summary>
    /// The progress records that a file job hands to its progress dialog
    /// (MainForm.ExportCompletionState.UpdateProgress).
    /// </summary>
    internal static class FileWriterStarter
    {
        /// <summary>What the job is doing; the dialog shows the member's name.</summary>
        internal enum ExtractionActivity
        {
            ReadingFile = 0,
            Finished = 1,
        }

        /// <summary>
        /// One progress step: the activity, the file it concerns, and the bar's value and maximum.
        /// It is an IAsyncResult so that it can be passed where the dialog takes one.
        /// </summary>
        internal sealed class ActivityProgressInfo : IAsyncResult
        {
            private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

            public ActivityProgressInfo(ExtractionActivity activity, string name, int value, int maximum)
            {
                Activity = activity;
                Name = name;
                Value = value;
                Maximum = maximum;
            }

            public ExtractionActivity Activity { get; private set; }

            public string Name { get; private set; }

            public int Value { get; private set; }

            public int Maximum { get; private set; }

            public object AsyncState => this;

            public WaitHandle AsyncWaitHandle => waitHandle;

            public bool CompletedSynchronously => true;

            public bool IsCompleted => true;
        }
    }
}
