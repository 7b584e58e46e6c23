using System;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.Caching;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
using System.Diagnostics;
using System.Management.Automation;
using System.ServiceProcess;

namespace App
{
    /// <summary>
    /// One shared stopwatch for the whole process. Overlapping measurements overwrite each other.
    /// </summary>
    public static class ExecutionTimer
    {

        #region methods

        private static Stopwatch stopwatch = StopwatchFactory.Call();

        /// <summary>
        /// The stopwatch is reset before it is restarted, so each measurement starts from zero.
        /// </summary>
        public static void RestartTimer()
        {
            StopwatchResetter.CallOn(stopwatch);
            XmlMapper.CallOn(stopwatch);
        }

        /// <summary>
        /// Stops the stopwatch and reports the elapsed time together with count. The suffix wording
        /// depends on whether count equals a constant. Calling this without RestartTimer measures
        /// from the last reset or from creation.
        /// </summary>
        public static string BuildTimingMessage(int count)
        {
            StopwatchStopper.CallOn(stopwatch);
            // Ticks divided by Frequency gives seconds. For example, 5,000,000 ticks at a
            // frequency of 10,000,000 gives 0.5 s.
            double delta = ElapsedTicksReader.CallOn(stopwatch) / (double)Stopwatch.Frequency;
            string suffix = count == Constants.GetResourceId(104) ? ResourceStrings.GetKey(215) : ResourceStrings.GetKey(196);
            // Short runs are reported in seconds. Longer ones switch to the component format built
            // from the TimeSpan.
            if (delta < Constants.GetDoubleValue(108))
            {
                return StringFormatter2.Call(ResourceStrings.GetKey(232), (object)delta, (object)count, suffix);
            }
            else
            {
                TimeSpan ts = SocketHolder.CallOn(stopwatch);
                String format = ResourceStrings.GetKey(335);
                object[] args = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(116));
                args[Constants.GetResourceId(120)] = SelfHolder042.Call(ref ts);
                args[Constants.GetResourceId(124)] = JitterBuffer.Call(ref ts);
                // Integer division here truncates the component rather than rounding it.
                args[Constants.GetResourceId(128)] = ArgumentBuffer.Call(ref ts) / Constants.GetResourceId(132);
                args[Constants.GetResourceId(136)] = count;
                args[Constants.GetResourceId(140)] = suffix;
                return SingletonHolder65.Call(format, args);
            }
        }
        #endregion
    }
}
