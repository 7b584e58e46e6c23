using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        public static partial class FileAssociation
        {
            /// <summary>
            /// The shell's associations object (shlwapi IQueryAssociations), its first two
            /// methods in their table order, the ones QueryAssociationStringViaCom calls.
            /// </summary>
            [ComImport]
            [Guid("c46ca590-3c3f-11d2-bee6-0000f805ca57")]
            [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            public interface IQueryAssociations
            {
                void Init(AssocFlags flags, [MarshalAs(UnmanagedType.LPWStr)] string association, UIntPtr progIdKey, IntPtr window);

                void GetString(AssocFlags flags, AssocStringKind kind, [MarshalAs(UnmanagedType.LPWStr)] string extra, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder output, [In, Out] ref int outputLength);
            }
        }
    }
}
