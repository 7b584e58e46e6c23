/*
 * Declares the Windows netapi32.dll calls that list shares, sessions and open files on a server,
 * plus structs whose sequential layouts match the records those calls return. Each enum call sets
 * a ref IntPtr to a buffer the API allocates, holding entriesread records back to back. The caller
 * then hands that buffer to NetApiBufferFree. A MoreData status plus the resume handle let the
 * caller repeat the call for the remaining entries.
 */
using System;
using System.Runtime.InteropServices;

namespace App
{
    public sealed class NetApiNative
    {
        public static int SharedCounter;

        #region Enums & Structs
        /// <summary>
        /// NetShareEnum called with dwLevel 1 returns an array of these records.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShareInfo1
        {
            public string NetName;
            public uint Type;
            public string Remark;

            public ShareInfo1(string sharename, uint sharetype, string remark)
            {
                this.NetName = sharename;
                this.Type = sharetype;
                this.Remark = remark;
            }

            /// <summary>
            /// Returns the share name so lists and debug views display it.
            /// </summary>
            public override string ToString()
            {
                return NetName;
            }
        }

        /// <summary>
        /// Field order matches the level-502 session record, so NetSessionEnum must be called with
        /// Level 502 to be read through this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SessionInfo
        {
            public string ClientName;
            public string UserName;
            public uint NumOpens;
            public uint SessionTime;
            public uint IdleTime;
            public SessionUserFlags UserFlags;
            public string ClientType;
            public string Transport;

            /// <summary>
            /// Gives the unmanaged stride for walking the returned array, so record i starts at
            /// bufptr + i * StructSize. In a 64-bit process it is 48 bytes: four 8-byte string
            /// pointers plus four 4-byte values. In a 32-bit process it is 32 bytes.
            /// </summary>
            public static readonly int StructSize = Marshal.SizeOf(typeof(SessionInfo));
        }

        /// <summary>
        /// Matches level 0, which returns only the share name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShareNameEntry
        {
            public string NetName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct OpenFileInfo
        {
            public int FileId;
            public int Permissions;
            public int NumLocks;
            /// <summary>
            /// The explicit LPWStr keeps these strings as UTF-16 even though the struct's CharSet
            /// is Auto.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string PathName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string OwnerUserName;
        }

        public enum SessionUserFlags : uint
        {
            Guest = 1,
            NoEncryption = 2
        }

        /// <summary>
        /// SecurityDescriptor is a raw pointer into the API's buffer and is invalid once that
        /// buffer is freed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShareInfo502
        {
            public string NetName;
            public uint Type;
            public string Remark;
            public int Permissions;
            public int MaxUses;
            public int CurrentUses;
            public string Path;
            public string Password;
            public int Reserved;
            public IntPtr SecurityDescriptor;
        }

        private enum NetErrorCode : uint
        {
            NoError = 0,
            Code2100 = 2100,
            Code2116 = 2116,
            Code2118 = 2118,
            Code2123 = 2123
        }

        public enum NetApiStatus : uint
        {
            NoError = 0,
            Code2351 = 2351,
            Code2226 = 2226,
            Code2234 = 2234,
            Code2452 = 2452,
            Code2203 = 2203,
            Code2245 = 2245,
            Code2221 = 2221,
            AccessDenied = 5,
            InvalidHandle = 8,
            InvalidParameter = 87,
            InvalidName = 123,
            InvalidLevel = 124,
            MoreData = 234,
            SessionCredentialConflict = 1219
        }

        private enum ShareType : uint
        {
            DiskTree = 0,
            PrintQueue = 1,
            Device = 2,
            Ipc = 3,
            /// <summary>
            /// This value is the top bit alone, a flag that is combined with a base type. For
            /// example, Ipc | Special = 2147483651.
            /// </summary>
            Special = 2147483648
        }

        #endregion
        #region Pinvoke & GC
        /// <summary>
        /// Returns a status code rather than throwing; NetApiStatus names the common values.
        /// </summary>
        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int NetShareEnum(
             string lpServerName,
             int dwLevel,
             ref IntPtr lpBuffer,
             uint dwPrefMaxLen,
             ref int entriesread,
             ref int totalentries,
             ref int resume_handle
             );

        /// <summary>
        /// This declaration has no CharSet, so the string parameters rely on their explicit LPWStr
        /// marshalling.
        /// </summary>
        [DllImport("netapi32.dll", SetLastError = true)]
        public static extern int NetSessionEnum(
          [In, MarshalAs(UnmanagedType.LPWStr)] string ServerName,
          [In, MarshalAs(UnmanagedType.LPWStr)] string UncClientName,
          [In, MarshalAs(UnmanagedType.LPWStr)] string UserName,
          int Level,
          ref IntPtr bufptr,
          uint prefmaxlen,
          ref int entriesread,
          ref int totalentries,
          ref int resume_handle);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int NetFileEnum(
            string servername,
            string basepath,
            string username,
            int level,
           ref IntPtr bufptr,
            uint prefmaxlen,
          ref int entriesread,
          ref int totalentries,
          ref int resume_handle);



        /// <summary>
        /// Call this once for each buffer an enum call returned, including when the status was
        /// MoreData.
        /// </summary>
        [DllImport("netapi32.dll")]
        public static extern uint
          NetApiBufferFree(
            IntPtr Buffer);
        #endregion
    }
}
