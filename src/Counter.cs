using System.ComponentModel;
using System.Management;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Reads values from the target computer for the main window's reports.
    /// </summary>
    public sealed class Counter
    {
        /// <summary>The namespace on the target computer that the lookups below read.</summary>
        public ManagementScope Scope;

        /// <summary>
        /// Looks up the object that a result names by its WMI path in Scope and returns its text as
        /// WMI gives it; "" for an empty path.
        /// </summary>
        public string QueryWmiValue(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            ManagementObject item = new ManagementObject(Scope, new ManagementPath(path), null);
            item.Get();
            return item.GetText(TextFormat.Mof);
        }

        /// <summary>
        /// The value in the units WMI reports sizes in (bytes, KB, MB, GB, TB), one text each.
        /// </summary>
        public string[] QueryWmiProperties(long value)
        {
            string[] parts = new string[5];
            double amount = value;
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = amount.ToString("0.##");
                amount /= 1024;
            }
            return parts;
        }

        /// <summary>
        /// The description of a result: its name, the system's message for its status code, its
        /// type code and the parts given.
        /// </summary>
        public string FormatSystemMessage(string name, uint status, uint type, string[] parts)
        {
            string message = new Win32Exception((int)status).Message;
            return string.Join(" ", name, message, type.ToString(), string.Join(" ", parts ?? new string[0])).Trim();
        }
    }
}
