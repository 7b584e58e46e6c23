namespace App {
    using System;
    using System.Diagnostics;
    using System.Management;
    using System.Text;
    using System.Threading;
    
    
    /// <summary>
    /// A proxy type that helps a process start and tracked, send input (stdin), etc.
    /// </summary>
    internal sealed class CommandRunner {
        
        public static int InstanceCount;
        
        private Process process; // Contains the base Process.
        
        private ProcessStartInfo startInfo; // Holds the start info of the process.
        
        private StringBuilder outputBuilder; // Used to build the output string.
        
        private StringBuilder errorBuilder; // Used to build the error string.
        
        private EventHandler<LoadEventArgs> outputReceived; // Used to expose Process.OutputDataReceived event.
        
        private EventHandler<LoadEventArgs> errorReceived; // Used to expose Process.ErrorDataReceived event.
        
        private EventHandler exited; // Used to expose Process.Exited event.
        
        /// <summary>
        /// Used to get if the process is currently running or not
        /// </summary>
        private bool isRunning;
        
        /// <summary>
        /// Lets callers tell an exit caused by Kill apart from the process ending on its own.
        /// </summary>
        private bool isKillRequest; // Used to get if the process exited by its own or the kill
        
        private bool hasExited; // Used to get if the process has exited.
        
        /// <summary>
        /// Stays 0 until it is set. Kill(true) relies on 0 meaning "no ID known".
        /// </summary>
        private int processId; // Used to get the ID of the process.
        
        private int exitCode; // Used to get the exit code of the process.
        
        private static EventHandler<LoadEventArgs> defaultOutputHandler; // Helper to avoid a crash when binding if the field was not binded.
        
        private static EventHandler<LoadEventArgs> defaultErrorHandler; // Helper to avoid a crash when binding if the field was not binded.
        
        private static EventHandler defaultExitedHandler; // Helper to avoid a crash when binding if the field was not binded.
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandRunner"/> class.
        /// </summary>
        /// <param name="fileName">The filename of the console application to load.</param>
        /// <param name="arguments">The Arguments that will be passed to the filename. <see langword="Optional" />.</param>
        /// <param name="workingDirectory">The working directory of the console process. <see langword="Optional" />.</param>
        public CommandRunner(string fileName, string arguments="", string workingDirectory="") {
            // The default handlers are static and shared by every instance. Each event field
            // starts with a non-null empty delegate, so raising an event never needs a null check.
            // Two threads racing here may each create a delegate, but both wrap the same empty
            // method, so either result works.
            if ((defaultOutputHandler == null)) {
                defaultOutputHandler = new EventHandler<LoadEventArgs>(EmptyOutputHandler);
            }
            this.outputReceived = defaultOutputHandler;
            if ((defaultErrorHandler == null)) {
                defaultErrorHandler = new EventHandler<LoadEventArgs>(EmptyErrorHandler);
            }
            this.errorReceived = defaultErrorHandler;
            if ((defaultExitedHandler == null)) {
                defaultExitedHandler = new EventHandler(EmptyExitedHandler);
            }
            this.exited = defaultExitedHandler;
            this.outputBuilder = new StringBuilder();
            this.errorBuilder = new StringBuilder();
            // Counts constructed instances. The count is never decreased in this class.
            CommandRunner.InstanceCount++;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            SharedInstanceHolder120.Invoke(startInfo, fileName);
            Holder069.Invoke(startInfo, arguments);
            InstanceHolder57.Invoke(startInfo, workingDirectory);
            VectorPad.Invoke(startInfo, false);
            StaticHolder118.Invoke(startInfo, true);
            SharedInstanceHolder089.Invoke(startInfo, true);
            Holder107.Invoke(startInfo, true);
            SingletonHolder21.Invoke(startInfo, true);
            this.startInfo = startInfo;
            // The process is configured and its handlers attached here, but it is not started in
            // the constructor.
            Process process = new Process();
            ProcessStartInfoAssigner.Invoke(process, this.startInfo);
            InstanceHolder109.Invoke(process, Constants.GetResourceId(2692) != 0);
            this.process = process;
            // The output, error and exit handlers are attached once per instance. Attaching them
            // again would raise each event twice.
            SharedInstanceHolder105.Invoke(this.process, new DataReceivedEventHandler(this.OnOutputDataReceived));
            WidgetShelf.Invoke(this.process, new DataReceivedEventHandler(this.OnErrorDataReceived));
            InstanceHolder1202.Invoke(this.process, new EventHandler(this.OnProcessExited));
        }
        /// <summary>
        /// Gets a bool that indicates if the process is running.
        /// </summary>
        public bool IsRunning {
            get {
                return this.isRunning;
            }
            private set {
                this.isRunning = value;
            }
        }

        /// <summary>
        /// Gets a bool that indicates if the process exited because of the <see cref="Kill"/> method.
        /// </summary>
        public bool IsKillRequest {
            get {
                return this.isKillRequest;
            }
            private set {
                this.isKillRequest = value;
            }
        }
        
        /// <summary>
        /// Gets a bool that indicates if the process has exited.
        /// </summary>
        public bool HasExited {
            get {
                return this.hasExited;
            }
            private set {
                this.hasExited = value;
            }
        }
        
        /// <summary>
        /// Gets a int that indicates the ID of the process.
        /// </summary>
        public int ProcessId {
            get {
                return this.processId;
            }
            private set {
                this.processId = value;
            }
        }

        /// <summary>
        /// Gets a int that indicates the exit code of the process.
        /// </summary>
        public int ExitCode {
            get {
                return this.exitCode;
            }
            private set {
                this.exitCode = value;
            }
        }
        
        /// <summary>
        /// Gets a string representation of the console output of the process.
        /// </summary>
        public string Output {
            // Returns the text collected so far, so it can grow while the process is still
            // running.
            get {
                return BlockPool.Invoke(this.outputBuilder);
            }
        }
        
        /// <summary>
        /// Gets a string representation of the error output of the process.
        /// </summary>
        public string Error {
            get {
                return BlockPool.Invoke(this.errorBuilder);
            }
        }
        
        /// <summary>
        /// Represents the method that will handle the Process.OutputDataReceived event of the Process.
        /// </summary>
        public event EventHandler<LoadEventArgs> OutputReceived {
            add {
                EventHandler<LoadEventArgs> handler;
                EventHandler<LoadEventArgs> added;
                handler = this.outputReceived;
                do {
                    added = handler;
                    EventHandler<LoadEventArgs> changed = ((EventHandler<LoadEventArgs>)(FormReader.Call(added, value)));
                    // Compare-and-swap loop. If another thread replaced the delegate between the
                    // read and the exchange, CompareExchange returns that newer value, which does
                    // not match 'added', so the combine is retried on the fresh value.
                    // Subscriptions are therefore never lost without taking a lock. The loop ends
                    // only when the field still held exactly the delegate that was combined.
                    handler = Interlocked.CompareExchange(ref this.outputReceived, changed, added);
                } while (((object)handler != (object)added));
            }
            remove {
                EventHandler<LoadEventArgs> handler;
                EventHandler<LoadEventArgs> removed;
                handler = this.outputReceived;
                do {
                    removed = handler;
                    EventHandler<LoadEventArgs> changed = ((EventHandler<LoadEventArgs>)(InstanceHolder011.Call(removed, value)));
                    // Same retry rule as subscribing: the removal is recomputed until no other
                    // thread changed the field in between.
                    handler = Interlocked.CompareExchange(ref this.outputReceived, changed, removed);
                } while (((object)handler != (object)removed));
            }
        }

        /// <summary>
        /// Represents the method that will handle the Process.ErrorDataReceived event of the Process.
        /// </summary>
        public event EventHandler<LoadEventArgs> ErrorReceived {
            add {
                EventHandler<LoadEventArgs> handler;
                EventHandler<LoadEventArgs> added;
                handler = this.errorReceived;
                do {
                    added = handler;
                    EventHandler<LoadEventArgs> changed = ((EventHandler<LoadEventArgs>)(FormReader.Call(added, value)));
                    handler = Interlocked.CompareExchange(ref this.errorReceived, changed, added);
                } while (((object)handler != (object)added));
            }
            remove {
                EventHandler<LoadEventArgs> handler;
                EventHandler<LoadEventArgs> removed;
                handler = this.errorReceived;
                do {
                    removed = handler;
                    EventHandler<LoadEventArgs> changed = ((EventHandler<LoadEventArgs>)(InstanceHolder011.Call(removed, value)));
                    handler = Interlocked.CompareExchange(ref this.errorReceived, changed, removed);
                } while (((object)handler != (object)removed));
            }
        }

        /// <summary>
        /// Represents the method that will handle the Process.Exited event of the Process.
        /// </summary>
        public event EventHandler Exited {
            add {
                EventHandler handler;
                EventHandler added;
                handler = this.exited;
                do {
                    added = handler;
                    EventHandler changed = ((EventHandler)(FormReader.Call(added, value)));
                    handler = Interlocked.CompareExchange(ref this.exited, changed, added);
                } while (((object)handler != (object)added));
            }
            remove {
                EventHandler handler;
                EventHandler removed;
                handler = this.exited;
                do {
                    removed = handler;
                    EventHandler changed = ((EventHandler)(InstanceHolder011.Call(removed, value)));
                    handler = Interlocked.CompareExchange(ref this.exited, changed, removed);
                } while (((object)handler != (object)removed));
            }
        }
        
        /// <summary>
        /// Starts the process
        /// </summary>
        /// <param name="timeout">Specifies the amount of time in milisecond to wait for the process to exit. By default this is infinite. <see langword="Optional" />.</param>
        public void WaitForExit(int timeout=0) {
            // Waits only in the state where RunningQuery and SelfHolder142 both report false.
            // Otherwise the call returns at once without waiting.
            if ((RunningQuery.Call(this) == false)) {
                if ((SelfHolder142.Call(this) == false)) {
                    // UpdateExitState is called before waiting, so the steps it performs take
                    // effect before the wait begins.
                    this.UpdateExitState();
                    // A timeout of 0 means wait with no time limit, not "do not wait". Any other
                    // value is passed on as milliseconds.
                    if ((timeout == 0)) {
                        Holder058.Invoke(this.process);
                    }
                    else {
                        // The timed wait's result is kept in a local and not used, so the caller
                        // cannot tell a timeout from an exit.
                        bool exitedInTime = OrderTally.Invoke(this.process, timeout);
                    }
                }
            }
        }
        
        /// <summary>
        /// Method that start to receive stdout, stderr, etc.
        /// </summary>
        public void UpdateExitState() {
            // The block under InstanceHolder92 runs only from the same state that WaitForExit
            // requires.
            if ((RunningQuery.Call(this) == false)) {
                if ((SelfHolder142.Call(this) == false)) {
                    if ((InstanceHolder92.Invoke(this.process) == true)) {
                        InstanceHolder014.Call(this, Constants.GetResourceId(2648) != 0);
                        ComboControl.Call(this, Constants.GetResourceId(2652) != 0);
                        SharedHolder087.Call(this, ComponentHolder087.Invoke(this.process));
                        OutputReader.Invoke(this.process);
                        PivotTable.Invoke(this.process);
                    }
                }
            }
        }
        
        /// <summary>
        /// Sends input to the process.
        /// </summary>
        /// <param name="input">The input that will be sent to the stdin of the process.</param>
        public void SendInput(string input) {
            // Input is written only while the running flag is set. Otherwise it is dropped without
            // any error.
            if ((RunningQuery.Call(this) == true)) {
                if ((SelfHolder142.Call(this) == false)) {
                    BuilderLathe.Invoke(SingletonHolder08.Invoke(this.process), input);
                }
            }
        }
        
        /// <summary>
        /// Kills the process.
        /// </summary>
        /// <param name="killTree">Kills the entire process tree too. <see langword="Optional" />.</param>
        public void Kill(bool killTree=false) {
            if ((killTree == true)) {
                // The tree kill runs only when a process ID has been recorded. With no ID, or when
                // killTree is false, it falls back to the single-process path below. After a tree
                // kill the method returns, so the single kill is never also attempted.
                if ((ProcessIdGetter.Call(this) != 0)) {
                    this.KillProcessTree(ProcessIdGetter.Call(this));
                    ComboControl.Call(this, Constants.GetResourceId(2656) != 0);
                    return;
                }
            }
            // The single kill only acts while the running flag is set and the other state check is
            // false. Calling it otherwise does nothing.
            if ((RunningQuery.Call(this) == true)) {
                if ((SelfHolder142.Call(this) == false)) {
                    InstanceHolder45.Invoke(this.process);
                    ComboControl.Call(this, Constants.GetResourceId(2660) != 0);
                }
            }
        }
        
        /// <summary>
        /// Walks the tree depth-first: every child found for parentId is killed, with its own
        /// children first, before parentId itself. Descendants are therefore handled while the
        /// parent is still there to be queried.
        /// </summary>
        private void KillProcessTree(int parentId) {
            ManagementObjectSearcher searcher = PolicyHolder.Call(InstanceHolder068.Call(ResourceStrings.GetKey(5012), ((object)(parentId))));
            try {
                ManagementObjectCollection objectCollection = QueryExecutor.Invoke(searcher);
                try {
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Invoke(objectCollection);
                    try {
                        while (EnumeratorCursor.Invoke(enumerator)) {
                            ManagementObject managementObject = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(enumerator));
                            int childId = PropertyBin.Call(PropertyReader.Invoke(managementObject, ResourceStrings.GetKey(5129)));
                            this.KillProcessTree(childId);
                        }
                    }
                    finally {
                        // Disposal runs in reverse order of creation (enumerator, collection,
                        // searcher), and each runs even if the inner step throws.
                        if ((enumerator != null)) {
                            Holder143.Invoke(enumerator);
                        }
                    }
                }
                finally {
                    if ((objectCollection != null)) {
                        Holder143.Invoke(objectCollection);
                    }
                }
            }
            finally {
                if ((searcher != null)) {
                    Holder143.Invoke(searcher);
                }
            }
            // An ArgumentException from this step is swallowed, so a process that cannot be
            // resolved here does not abort killing the rest of the tree.
            try {
                InstanceHolder45.Invoke(SelfHolder05.Call(parentId));
            }
            catch (System.ArgumentException ) {
            }
        }
        
        /// <summary>
        /// Method that will handle the Process.OutputDataReceived event of the Process.
        /// </summary>
        /// <param name="sender">Source component of the event.</param>
        /// <param name="e">A DataReceivedEventArgs that contains the event data.</param>
        private void OnOutputDataReceived(object sender, DataReceivedEventArgs e) {
            // Every line is appended to the builder before subscribers are raised. Output and
            // Error therefore hold the full text even when no handler is attached.
            StringBuilder builder = SelfHolder31.Invoke(this.outputBuilder, InstanceHolder071.Invoke(e));
            // The same line text is handed to subscribers. Because the field is never null, this
            // raise never needs a null check.
            OutputEventInvoker.Invoke(this.outputReceived, this, new LoadEventArgs(InstanceHolder071.Invoke(e)));
        }
        
        /// <summary>
        /// Method that will handle the Process.ErrorDataReceived event of the Process.
        /// </summary>
        /// <param name="sender">Source component of the event.</param>
        /// <param name="e">A DataReceivedEventArgs that contains the event data.</param>
        private void OnErrorDataReceived(object sender, DataReceivedEventArgs e) {
            StringBuilder builder = SelfHolder31.Invoke(this.errorBuilder, InstanceHolder071.Invoke(e));
            OutputEventInvoker.Invoke(this.errorReceived, this, new LoadEventArgs(InstanceHolder071.Invoke(e)));
        }
        
        /// <summary>
        /// Method that will handle the Process.Exited event of the Process.
        /// </summary>
        /// <param name="sender">Source component of the event.</param>
        /// <param name="e">A EventArgs that contains the event data.</param>
        private void OnProcessExited(object sender, System.EventArgs e) {
            // All state fields, including the exit code, are updated before the Exited subscribers
            // run, so handlers read the final state.
            StaticHolder063.Call(this, Constants.GetResourceId(2664) != 0);
            InstanceHolder014.Call(this, Constants.GetResourceId(2668) != 0);
            ExitCodeSetter.Call(this, Holder047.Invoke(this.process));
            StaticHolder057.Invoke(this.exited, this, e);
        }
        
        /// <summary>
        /// Helper method to avoid the method to try and call a null method.
        /// </summary>
        private static void EmptyOutputHandler(object sender, LoadEventArgs e) {
        }

        /// <summary>
        /// Helper method to avoid the method to try and call a null method.
        /// </summary>
        private static void EmptyErrorHandler(object sender, LoadEventArgs e) {
        }

        /// <summary>
        /// Helper method to avoid the method to try and call a null method.
        /// </summary>
        private static void EmptyExitedHandler(object sender, System.EventArgs e) {
        }
    }
}
