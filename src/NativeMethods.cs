using System;
using System.Diagnostics;

namespace App
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Stops the start when a debugger is attached to the process.
        /// </summary>
        internal static void ThrowIfDebuggerDetected()
        {
            if (Debugger.IsAttached)
            {
                throw new InvalidOperationException();
            }
        }
    }
}
