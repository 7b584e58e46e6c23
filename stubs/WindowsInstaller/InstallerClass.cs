// Stands in for the Windows Installer service's automation object (WindowsInstaller.Installer) on a
// computer where it can read no package: a path that names no file, or a file that is not an MSI
// database (an OLE compound file), fails with the COMException that the installer raises,
// "OpenDatabase,DatabasePath,OpenMode" (E_FAIL). Reading a real MSI database's tables is beyond this
// stand-in and says so. Records are real: fields indexed from 1, as text.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WindowsInstaller
{
    public class InstallerClass : Installer
    {
        private const int E_FAIL = unchecked((int)0x80004005);
        private static readonly byte[] CompoundFileSignature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

        public Database OpenDatabase(string DatabasePath, object OpenMode)
        {
            if (!IsCompoundFile(DatabasePath))
            {
                throw new COMException("OpenDatabase,DatabasePath,OpenMode", E_FAIL);
            }
            throw new NotSupportedException("Reading the tables of an MSI database is not part of this stand-in: " + DatabasePath);
        }

        public Record CreateRecord(int Count)
        {
            return new FieldRecord(Count);
        }

        private static bool IsCompoundFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return false;
            }
            byte[] head = new byte[CompoundFileSignature.Length];
            using (FileStream stream = File.OpenRead(path))
            {
                if (stream.Read(head, 0, head.Length) != head.Length)
                {
                    return false;
                }
            }
            for (int i = 0; i < head.Length; i++)
            {
                if (head[i] != CompoundFileSignature[i])
                {
                    return false;
                }
            }
            return true;
        }

        private sealed class FieldRecord : Record
        {
            private readonly string[] fields;

            internal FieldRecord(int count)
            {
                fields = new string[count + 1];
            }

            public string get_StringData(int Field)
            {
                return fields[Field] ?? "";
            }

            public void set_StringData(int Field, string Value)
            {
                fields[Field] = Value;
            }

            public int FieldCount { get { return fields.Length - 1; } }

            public RecordStringData StringData { get { return new RecordStringData(this); } }
        }
    }
}
