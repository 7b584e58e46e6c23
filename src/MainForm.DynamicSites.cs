using System;
using System.Runtime.CompilerServices;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// The late-bound call sites of the log field queries (LogQueryRunner.RunFirstQuery and
        /// RunSecondQuery): each is built on first use and kept for every later record and run.
        /// </summary>
        private static class DynamicSites
        {
            public static CallSite<Action<CallSite, object, object>> FirstFieldSite;
            public static CallSite<Action<CallSite, object, object>> SecondFieldSite;
        }
    }
}
