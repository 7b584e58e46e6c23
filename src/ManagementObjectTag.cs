using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The WMI tree's entry for a connected computer: its object, the classes found under it and
    /// the state of their load.
    /// </summary>
    public sealed class ManagementObjectTag
    {
        public ManagementObjectTag(ManagementObject managementObject)
        {
            ManagementObject = managementObject;
        }

        public ManagementObject ManagementObject { get; }

        public string Path
        {
            get { return ManagementObject.Path.Path; }
        }

        public string ScopePath
        {
            get { return ManagementObject.Scope.Path.Path; }
        }

        public string Name
        {
            get { return Path; }
        }

        public string DisplayName
        {
            get { return ScopePath; }
        }

        // The key of the classes in the cache.
        public string ClassPath
        {
            get { return Path; }
        }

        public bool IsValid
        {
            get { return ManagementObject != null; }
        }

        public List<ListViewItem> Classes { get; } = new List<ListViewItem>();

        public int ClassCount
        {
            get { return Classes.Count; }
        }

        public int ItemCount
        {
            get { return Classes.Count; }
        }

        // The figure shown in the class list's caption: the number of classes.
        public string Caption
        {
            get { return ItemCount.ToString(); }
        }

        public bool IsLoading;
        public bool IsLoaded;
        public bool IsCanceled;
        public bool IsRefreshed;
        public string Status;
        public string ErrorMessage;
        public DateTime LastUpdate;
        public TimeSpan Duration;

        public event EventHandler ClassesLoaded;

        public void AddClassItem(ListViewItem item)
        {
            Classes.Add(item);
        }

        public void OnClassesLoaded()
        {
            ClassesLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
