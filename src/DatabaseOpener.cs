using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WindowsInstaller;

namespace App
{
    /// <summary>
    /// Opens MSI packages for the table pickers and the table checks, through the Windows Installer
    /// automation object that the rest of the MSI code creates by its ProgID.
    /// </summary>
    internal static class DatabaseOpener
    {
        /// <summary>The open modes of Installer.OpenDatabase.</summary>
        internal enum OpenMode
        {
            ReadOnly = 0,
            Transact = 1,
            Direct = 2,
            Create = 3,
            CreateDirect = 4
        }

        /// <summary>One open package; disposing it releases the installer's database handle.</summary>
        internal sealed class MsiDatabase : IDisposable
        {
            private Database database;

            internal MsiDatabase(string path, OpenMode mode)
            {
                Installer installer = InstallerCast.CastToInstaller(ComActivator2.Invoke(AlertTrove.Invoke(ResourceStrings.GetKey(90156))));
                database = installer.OpenDatabase(path, (int)mode);
            }

            internal View OpenView(string query)
            {
                return database.OpenView(query);
            }

            public void Dispose()
            {
                if (database != null && Marshal.IsComObject(database))
                {
                    Marshal.FinalReleaseComObject(database);
                }
                database = null;
            }
        }

        /// <summary>The rows of a view, read when it is made; disposing it closes the view.</summary>
        internal sealed class TableDefinition : IDisposable
        {
            private readonly View view;

            internal readonly List<Record> Records = new List<Record>();

            internal TableDefinition(View view)
            {
                this.view = view;
                view.Execute();
                for (Record record = view.Fetch(); record != null; record = view.Fetch())
                {
                    Records.Add(record);
                }
            }

            public void Dispose()
            {
                view.Close();
            }
        }
    }
}
