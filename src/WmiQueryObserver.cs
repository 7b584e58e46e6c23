/*
 * Collects the asynchronous results of one WMI query, for classes or for instances depending on
 * which constructor built it. Each constructor marks its target as loading and starts a stopwatch.
 * OnObjectReady and OnCompleted match the ObjectReady and Completed events of
 * ManagementOperationObserver. OnObjectReady turns each returned object into a ListViewItem and
 * adds it to the target. OnCompleted stops the timer, records status and timing, stores the
 * collected results in MainForm.PrimaryCache under the target's name and raises its loaded
 * callback.
 */
namespace App
{
    using System;
    using System.Diagnostics;
    using System.Management;
    using System.Runtime.Caching;
    using System.Windows.Forms;

    /// <summary>
    /// Represents a simple observer pattern implementation for observing the results of CIM queries
    /// for classes or instances.
    /// </summary>
    internal sealed class WmiQueryObserver
    {
        /// <summary>
        /// Exactly one of the two flags is set, by whichever constructor ran, and the other target
        /// field stays null.
        /// </summary>
        private readonly bool observesInstances;
        private readonly bool observesClasses;
        /// <summary>
        /// Started in either constructor and stopped in OnCompleted, so Duration spans from
        /// construction to completion.
        /// </summary>
        private readonly Stopwatch stopwatch;
        private readonly CacheEntry2 instanceEntry;
        private readonly ManagementObjectTag classTag;
        private GridOptions gridOptions;
        private bool isComplete;

        public WmiQueryObserver(ManagementObjectTag classTag, GridOptions gridOptions)
        {
            stopwatch = new Stopwatch();
            this.gridOptions = gridOptions;
            this.classTag = classTag;
            this.classTag.IsLoading = true;
            observesClasses = true;
            stopwatch.Start();
        }

        public WmiQueryObserver(CacheEntry2 instanceEntry)
        {
            stopwatch = new Stopwatch();
            this.instanceEntry = instanceEntry;
            this.instanceEntry.IsLoading = true;
            observesInstances = true;
            stopwatch.Start();
        }

        public bool IsComplete
        {
            get
            {
                return isComplete;
            }
            private set
            {
                isComplete = value;
            }
        }

        public void OnCompleted(object sender, CompletedEventArgs args)
        {
            stopwatch.Stop();

            if (observesClasses)
            {
                // Stopping due to user cancellation.
                if (args.Status == ManagementStatus.OperationCanceled)
                {
                    classTag.IsCanceled = true;
                    classTag.IsRefreshed = false;
                    // Only a cancelled class query resets the grid cursor; a normal completion
                    // leaves it unchanged.
                    gridOptions.Cursor = Cursors.Default;
                }
                else
                {
                    classTag.IsCanceled = false;
                    classTag.IsRefreshed = true;
                }

                classTag.IsLoaded = true;
                classTag.IsLoading = false;
                classTag.Status = args.Status.ToString();
                classTag.LastUpdate = DateTime.Now;
                classTag.Duration = stopwatch.Elapsed;

                // The cache key is the tag's name, so a later query for the same name overwrites
                // this entry under MainForm.CachePolicy.
                CacheItem classItem = new CacheItem(classTag.Name, classTag.Classes);
                MainForm.PrimaryCache.Set(classItem, MainForm.CachePolicy);

                // Raised after the flags, timing and cache are updated, so handlers see the final
                // state.
                classTag.OnClassesLoaded();
            }

            if (observesInstances)
            {
                // Stopping due to user cancellation.
                if (args.Status == ManagementStatus.OperationCanceled)
                {
                    instanceEntry.IsCanceled = true;
                    instanceEntry.IsRefreshed = false;
                }
                else
                {
                    instanceEntry.IsCanceled = false;
                    instanceEntry.IsRefreshed = true;
                }

                instanceEntry.IsLoaded = true;
                instanceEntry.IsLoading = false;
                // Instance entries are refreshed only when the query was not cancelled.
                instanceEntry.IsRefreshed = !instanceEntry.IsCanceled;
                // Stores the enum name, for example "OperationCanceled" for a cancelled query.
                instanceEntry.Status = args.Status.ToString();
                instanceEntry.LastUpdate = DateTime.Now;
                instanceEntry.Duration = stopwatch.Elapsed;

                CacheItem instanceItem = new CacheItem(instanceEntry.Name, instanceEntry.Instances);
                MainForm.PrimaryCache.Set(instanceItem, MainForm.CachePolicy);

                instanceEntry.OnInstancesLoaded();
            }

            // Set after both branches, so a caller polling IsComplete sees true only once caching
            // and callbacks are done.
            IsComplete = true;
        }

        public void OnObjectReady(object sender, ObjectReadyEventArgs args)
        {
            // Classes and instances both arrive through this one event, so the path kind picks the
            // branch, and an object whose kind this observer does not watch is ignored.
            ManagementObject candidate = (ManagementObject)args.NewObject;

            if (candidate.Path.IsClass)
            {
                if (observesClasses)
                {
                    var classEntry = new CacheEntry2(candidate as ManagementClass);

                    ListViewItem item = new ListViewItem();
                    item.Text = classEntry.Name;
                    item.ToolTipText = classEntry.Comment;
                    item.Name = classEntry.Path;
                    item.Tag = classEntry;

                    // Sub-items follow the main text in order: the abstract flag as "True" or
                    // "False", then path, then name. This order decides which column each value
                    // appears in.
                    ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                    bool isAbstract = classEntry.IsAbstract;
                    subItems.Add(isAbstract.ToString());
                    item.SubItems.Add(classEntry.Path);
                    item.SubItems.Add(classEntry.Name);

                    classTag.AddClassItem(item);
                }
            }

            if (candidate.Path.IsInstance && observesInstances)
            {
                // Instances use the relative path as text and the full path as both tooltip and
                // item key, read through WmiItem's cached properties.
                var wmiItem = new WmiItem(candidate);

                ListViewItem instanceItem = new ListViewItem();
                instanceItem.Text = wmiItem.Name;
                instanceItem.ToolTipText = wmiItem.Description;
                instanceItem.Name = wmiItem.Description;
                instanceItem.Tag = wmiItem;

                instanceEntry.AddInstanceItem(instanceItem);
            }
        }
    }
}
