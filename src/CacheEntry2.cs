using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A class of the WMI explorer's class list: the class, its names, and the instances found for
    /// it with the state of their load.
    /// </summary>
    public sealed class CacheEntry2
    {
        public CacheEntry2(ManagementClass managementClass)
        {
            Class = managementClass;
        }

        public ManagementClass Class { get; }

        public string Path
        {
            get { return Class.Path.Path; }
        }

        public string Name
        {
            get { return Class.Path.ClassName; }
        }

        public string Key
        {
            get { return Class.Path.RelativePath; }
        }

        // The class's description qualifier, when it has one.
        public string Comment
        {
            get { return QualifierText("Description"); }
        }

        public bool IsAbstract
        {
            get { return QualifierText("abstract") != ""; }
        }

        public List<ListViewItem> Instances { get; } = new List<ListViewItem>();

        public bool IsEmpty
        {
            get { return Instances.Count == 0; }
        }

        public bool IsLoading;
        public bool IsLoaded;
        public bool IsCanceled;
        public bool IsRefreshed;
        public string Status;
        public DateTime LastUpdate;
        public TimeSpan Duration;

        public event EventHandler InstancesLoaded;

        public void AddInstanceItem(ListViewItem item)
        {
            Instances.Add(item);
        }

        public void OnInstancesLoaded()
        {
            InstancesLoaded?.Invoke(this, EventArgs.Empty);
        }

        private string QualifierText(string name)
        {
            foreach (QualifierData qualifier in Class.Qualifiers)
            {
                if (string.Equals(qualifier.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return Convert.ToString(qualifier.Value);
                }
            }
            return "";
        }
    }
}
