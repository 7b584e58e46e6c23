/*
 * Wraps advapi32 registry calls to read a key's last write time and to query a value's kind and
 * byte size, in the 32- or 64-bit registry view. GetKeyLastWriteTime either opens the key locally
 * or first connects to another machine with RegConnectRegistry. It then reads the key's FILETIME
 * through RegQueryInfoKey. ReadDwordValues opens the key and calls RegQueryValueEx twice, first
 * for the size and then into a buffer, showing a MessageBox on failure. Every handle and buffer a
 * method opens through OpenKey or AllocHGlobal is released in its finally block.
 */
using System;
using System.Text;
using System.DirectoryServices.AccountManagement;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Security.Permissions;
using System.Runtime.Caching;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.ServiceProcess;

namespace App
{
    #region NativeRegistry
    public sealed class NativeRegistry
    {
        /// <summary>レジストリキーのMicrosoft.Win32.RegistryKeyへのハンドルを取得します</summary>
        [DllImport(@"advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static extern int OpenKey(
            UIntPtr hKey,
            string lpSubKey,
            int ulOptions,
            int sam,
            out UIntPtr phkResult
        );

        /// <summary>
        /// Access-mask flags for the sam argument of OpenKey; the methods here combine QueryValue
        /// with exactly one of WOW64_32Key or WOW64_64Key.
        /// </summary>
        private enum RegSAM
        {
            QueryValue = 0x0001,
            SetValue = 0x0002,
            CreateSubKey = 0x0004,
            EnumerateSubKeys = 0x0008,
            Notify = 0x0010,
            CreateLink = 0x0020,
            WOW64_32Key = 0x0200,
            WOW64_64Key = 0x0100,
            WOW64_Res = 0x0300,
            Read = 0x00020019,
            Write = 0x00020006,
            Execute = 0x00020019,
            AllAccess = 0x000f003f
        }

        /// <summary>
        /// Predefined root key handles, in the form OpenKey and RegConnectRegistry take as hKey.
        /// </summary>
        private static UIntPtr HKEY_CLASSES_ROOT = new UIntPtr(0x80000000u);
        private static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
        private static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);
        private static UIntPtr HKEY_USERS = new UIntPtr(0x80000003u);
        private static UIntPtr HKEY_CURRENT_CONFIG = new UIntPtr(0x80000005u);
        private static UIntPtr HKEY_PERFORMANCE_DATA = new UIntPtr(0x80000004u);

        /// <summary>
        /// This is shared static state; GetKeyLastWriteTime keeps its own local value instead, so a
        /// call whose open fails returns DateTime.MinValue.
        /// </summary>
        private static DateTime _keyUpdateTime;

        ///<summary>レジストリキーの最終更新日時を取得します</summary>
        ///<param name="Key">レジストリキーのUIntPtrハンドル（[HKEY_XXX])</param>
        ///<param name="KeyPath">レジストリキーのパス（[HKEY_XXX]を除く）</param>
        ///<param name="RegView">32 or 64</param>
        ///<returns>レジストリキーの最終更新日時</returns>
        public static DateTime GetKeyLastWriteTime(UIntPtr Key, string KeyPath, int RegView)
        {
            DateTime _keyUpdateTime = DateTime.MinValue;
            UIntPtr _regKey = UIntPtr.Zero;

            int _options = 0;
            int _opennResultTextBox1 = 0;
            // RegView 32 selects the 32-bit view (0x0200); any other number, not just 64, selects
            // the 64-bit view (0x0100), so the access mask becomes 0x0201 or 0x0101.
            int _view = RegView == 32 ? (int)RegSAM.WOW64_32Key : (int)RegSAM.WOW64_64Key;
            UIntPtr _regsubKey = UIntPtr.Zero;
            IntPtr KeyHandle = IntPtr.Zero;

            try
            {
                // An empty AppSettings.StatusText means a local lookup straight from Key;
                // otherwise the else branch reads the key on the machine named by
                // AppSettings.CurrentLabel.
                if (AppSettings.StatusText == "")
                {
                    // On success _regKey holds the opened handle, which the finally block closes.
                    _opennResultTextBox1 = OpenKey(Key, KeyPath, _options, (int)RegSAM.QueryValue | _view, out _regKey);

                    if (_opennResultTextBox1 == 0)
                    {
                        StringBuilder _sb = new StringBuilder();
                        UInt32 _sb_len = 255;
                        UInt32 _sub_keys, _max_sub_key_len, _max_class_len, _values, _max_value_name_len, _max_value_len, _sec_desc;
                        IntPtr _class_len = IntPtr.Zero;
                        uint[] _tab = new uint[2];

                        // Only the last write time is kept from this call; its FILETIME is written
                        // into _tab as two 32-bit halves. The return code is not checked, so on
                        // failure _tab stays zero.
                        int _opennResultTextBox2 = RegQueryInfoKey(
                            _regKey,
                            out _sb,
                            ref _sb_len,
                            _class_len,
                            out _sub_keys,
                            out _max_sub_key_len,
                            out _max_class_len,
                            out _values,
                            out _max_value_name_len,
                            out _max_value_len,
                            out _sec_desc,
                            _tab
                            );


                        // _tab[0] is the low half and _tab[1] the high half, e.g. high 1 and low 2
                        // give 0x100000002 = 4294967298 ticks of 100 ns. FromFileTime converts the
                        // result to local time, so zeros give the FILETIME epoch in local time.
                        Int64 ftlastWrite = (((Int64)_tab[1]) << 32) + _tab[0];
                        _keyUpdateTime = DateTime.FromFileTime(ftlastWrite);
                    }
                }
                else
                {
                    // A nonzero return means the connection failed; the method then falls through
                    // and returns DateTime.MinValue.
                    if (RegConnectRegistry(AppSettings.CurrentLabel, Key, ref _regsubKey) == 0)
                    {
                        // The IntPtr overload of OpenKey is used here, so KeyHandle is an IntPtr
                        // and the matching RegQueryInfoKey overload is picked below.
                        _opennResultTextBox1 = OpenKey(_regsubKey, KeyPath, _options, (int)RegSAM.QueryValue | _view, out KeyHandle);

                        if (_opennResultTextBox1 == 0)
                        {
                            StringBuilder _sb = new StringBuilder();
                            UInt32 _sb_len = 255;
                            UInt32 _sub_keys, _max_sub_key_len, _max_class_len, _values, _max_value_name_len, _max_value_len, _sec_desc;
                            IntPtr _class = IntPtr.Zero;
                            uint[] _tab = new uint[2];

                            int _opennResultTextBox2 = RegQueryInfoKey(
                                KeyHandle,
                                out _sb,
                                ref _sb_len,
                                _class,
                                out _sub_keys,
                                out _max_sub_key_len,
                                out _max_class_len,
                                out _values,
                                out _max_value_name_len,
                                out _max_value_len,
                                out _sec_desc,
                                _tab
                                );

                            Int64 ftlastWrite = (((Int64)_tab[1]) << 32) + _tab[0];
                            _keyUpdateTime = DateTime.FromFileTime(ftlastWrite);
                        }
                    }
                }
            }
            finally
            {
                // The finally block runs on every exit path and closes whichever of the two
                // handles was actually opened.
                if (_regKey != UIntPtr.Zero)
                {
                    int _closeKeyReturn = CloseKey(_regKey);  //レジストリハンドルを開放[System.Runtime.InteropServices.DllImport]
                }

                if (KeyHandle != IntPtr.Zero)
                {
                    // CloseKey only takes UIntPtr, so the IntPtr handle is converted through its
                    // 64-bit value.
                    int _closeKeyReturn = CloseKey(new UIntPtr((ulong)KeyHandle.ToInt64()));  //レジストリハンドルを開放[System.Runtime.InteropServices.DllImport]
                }
            }
            return _keyUpdateTime;
        }


        /// <summary>
        /// Overload for handles opened by the UIntPtr form of OpenKey; lpftLastWriteTime receives
        /// the FILETIME as two uints.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegQueryInfoKey(UIntPtr hKey, out StringBuilder
          lpClass, ref UInt32 lpcbClass, IntPtr lpReserved, out UInt32 lpcSubKeys,
          out UInt32 lpcbMaxSubKeyLen, out UInt32 lpcbMaxClassLen, out UInt32 lpcValues,
          out UInt32 lpcbMaxValueNameLen, out UInt32 lpcbMaxValueLen, out UInt32
          lpcbSecurityDescriptor, UInt32[] lpftLastWriteTime);

        /// <summary>
        /// Same import as above, taking an IntPtr handle so it accepts the output of the IntPtr
        /// form of OpenKey.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegQueryInfoKey(IntPtr hKey, out StringBuilder
          lpClass, ref UInt32 lpcbClass, IntPtr lpReserved, out UInt32 lpcSubKeys,
          out UInt32 lpcbMaxSubKeyLen, out UInt32 lpcbMaxClassLen, out UInt32 lpcValues,
          out UInt32 lpcbMaxValueNameLen, out UInt32 lpcbMaxValueLen, out UInt32
          lpcbSecurityDescriptor, UInt32[] lpftLastWriteTime);

        /// <summary>
        /// Returns 0 on success and stores in phkResult a handle to the predefined key hKey on the
        /// machine lpMachineName.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern int RegConnectRegistry(string lpMachineName, UIntPtr hKey, ref UIntPtr phkResult);

        /// <summary>レジストリキーのMicrosoft.Win32.RegistryKeyへのハンドルを取得します</summary>
        [DllImport(@"advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Auto)]
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static extern int OpenKey(
            UIntPtr hKey,
            string lpSubKey,
            int ulOptions,
            int sam,
            out IntPtr phkResult
        );

        /// <summary>
        /// Holds the same handle value as HKEY_CLASSES_ROOT.
        /// </summary>
        private static UIntPtr HKEY_CLASSES_DiGiTAL = new UIntPtr(0x80000000u);


        [DllImport(@"advapi32.dll", SetLastError = true)]
        private static extern uint RegQueryValueEx(
            UIntPtr hKey,
            string lpValueName,
            int lpReserved,
            ref RegistryValueKind lpType,
            IntPtr lpData,
            ref int lpcbData
        );

        ///<summary>レジストリキーの値の名前と値の種類、値を取得します</summary>
        ///<param name="Key">レジストリキーのUIntPtrハンドル（[HKEY_XXX])</param>
        ///<param name="KeyPath">レジストリキーのパス（[HKEY_XXX]を除く）</param>
        ///<param name="ValueName1">レジストリキーの値の名前</param>
        ///<param name="RegView">32 or 64</param>
        ///<returns>配列</returns>
        public static int[] ReadDwordValues(UIntPtr Key, string KeyPath, string ValueName1, int RegView)
        {
            UIntPtr _regKey = UIntPtr.Zero;

            int _options = 0;
            IntPtr _data = IntPtr.Zero;
            int _view = RegView == 32 ? (int)RegSAM.WOW64_32Key : (int)RegSAM.WOW64_64Key;
            // Element 0 receives the value kind as an int and element 1 the data size in bytes;
            // every failure path leaves element 0 at 0. For a DWORD value the result is {4, 4}:
            // kind DWord (4) and four bytes.
            int[] ReturnArray = new int[] { 0, 0 };

            try
            {
                if (OpenKey(Key, KeyPath, _options, (int)RegSAM.QueryValue | _view, out _regKey) == 0)
                {

                    uint _return;
                    int _lData = 0;
                    RegistryValueKind _type = 0;

                    // Passing IntPtr.Zero as the buffer makes this first call report only the
                    // value's type and required size in _lData.
                    _return = RegQueryValueEx(
                        _regKey,
                        ValueName1,
                        0,
                        ref _type,
                        IntPtr.Zero,
                        ref _lData
                        );


                    // The size is stored before the zero check, so a missing value returns {0, 0}.
                    ReturnArray[1] = _lData;
                    // A size of 0 covers both a missing value name and a value with empty data;
                    // both show the same message and return early, and the finally block still
                    // closes the key.
                    if (_lData == 0)
                    {
                        MessageBox.Show("該当する値が存在しません。管理者権限で実行されているか確認してください。");
                        ReturnArray[0] = 0;
                        return ReturnArray;
                    }
                    else
                    {
                        // The buffer is exactly the reported size and is freed in the finally
                        // block, also on the early return below.
                        _data = Marshal.AllocHGlobal(_lData);

                        // Only the success code and _type from this second call are kept; element
                        // 1 still holds the size from the first call.
                        _return = RegQueryValueEx(
                            _regKey,
                            ValueName1,
                            0,
                            ref _type,
                            _data,
                            ref _lData
                            );

                        if (_return != 0)
                        {
                            ReturnArray[0] = 0;
                            // The message shows both Marshal.GetLastWin32Error and the status code
                            // returned directly by RegQueryValueEx.
                            MessageBox.Show(string.Format("RegQueryValueExによる値の取得でエラーが発生しました。\r\n\r\nキーパス：{0}{1}\r\n\r\nError Code={2} ({3})", KeyPath, ValueName1, Marshal.GetLastWin32Error(), _return));
                            return ReturnArray;
                        }
                        else
                        {
                            ReturnArray[0] = (int)_type;
                        }
                    }
                }
                else
                {
                    ReturnArray[0] = 0;
                    MessageBox.Show(string.Format("該当するキーが存在しません。管理者権限で実行されているか確認してください。\r\n\r\nキーパス：{0}\r\n\r\nError Code={1}", KeyPath, (object)Marshal.GetLastWin32Error()));
                    return ReturnArray;
                }
            }
            finally
            {
                if (_regKey != UIntPtr.Zero)
                {
                    int _closeKeyReturn = CloseKey(_regKey);
                }

                if (_data != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_data);
                }
            }

            return ReturnArray;
        }


        /// <summary>
        /// Returns 0 on success; the callers here store the result without inspecting it.
        /// </summary>
        [DllImport(@"advapi32.dll", EntryPoint = "RegCloseKey", SetLastError = true)]
        public static extern int CloseKey(UIntPtr hKey);

        private enum KeyInfoField : uint
        {
            None = 0u,
            ClassName = 1u,
            SubKeyCount = 2u,
            MaxSubKeyNameLength = 3u,
            MaxClassNameLength = 4u,
            ValueCount = 4u,
            MaxValueNameLength = 5u,
            MaxValueDataLength = 6u,
            SecurityDescriptorSize = 7u,
            LastWriteTime = 8u,
            Reserved = 9u,
            Unused = 10u,
            Extended = 11u,
        }
    }
    #endregion
}
