using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace App
{
    /// <summary>One row of the computer's TCP table: the endpoints, the state and the owning process.</summary>
    internal sealed class MemoryItem
    {
        public IPEndPoint LocalEndPoint;
        public IPEndPoint RemoteEndPoint;
        public TcpState State;
        public int OwningProcessId;
    }

    /// <summary>
    /// Reads the computer's IPv4 TCP table with the owning process of each connection
    /// (iphlpapi GetExtendedTcpTable, TCP_TABLE_OWNER_PID_ALL), optionally sorted.
    /// </summary>
    internal static class MemoryListReader
    {
        private const int AF_INET = 2;
        private const int TCP_TABLE_OWNER_PID_ALL = 5;

        [StructLayout(LayoutKind.Sequential)]
        private struct MIB_TCPROW_OWNER_PID
        {
            public uint State;
            public uint LocalAddr;
            public uint LocalPort;
            public uint RemoteAddr;
            public uint RemotePort;
            public int OwningPid;
        }

        [DllImport("iphlpapi.dll", SetLastError = true)]
        private static extern int GetExtendedTcpTable(IntPtr table, ref int size, bool order, int addressFamily, int tableClass, int reserved);

        internal static List<MemoryItem> ReadMemoryList(bool sorted)
        {
            int size = 0;
            GetExtendedTcpTable(IntPtr.Zero, ref size, sorted, AF_INET, TCP_TABLE_OWNER_PID_ALL, 0);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                int result = GetExtendedTcpTable(buffer, ref size, sorted, AF_INET, TCP_TABLE_OWNER_PID_ALL, 0);
                if (result != 0)
                {
                    throw new System.ComponentModel.Win32Exception(result);
                }
                int count = Marshal.ReadInt32(buffer);
                int rowSize = Marshal.SizeOf(typeof(MIB_TCPROW_OWNER_PID));
                List<MemoryItem> items = new List<MemoryItem>(count);
                for (int i = 0; i < count; i++)
                {
                    MIB_TCPROW_OWNER_PID row = (MIB_TCPROW_OWNER_PID)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + 4 + i * rowSize), typeof(MIB_TCPROW_OWNER_PID));
                    MemoryItem item = new MemoryItem();
                    item.LocalEndPoint = new IPEndPoint(row.LocalAddr, Port(row.LocalPort));
                    item.RemoteEndPoint = new IPEndPoint(row.RemoteAddr, Port(row.RemotePort));
                    item.State = (TcpState)row.State;
                    item.OwningProcessId = row.OwningPid;
                    items.Add(item);
                }
                return items;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        // The port is held in network byte order in the low 16 bits.
        private static int Port(uint value)
        {
            return ((int)(value & 0xFF) << 8) | (int)((value >> 8) & 0xFF);
        }
    }
}
