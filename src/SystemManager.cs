/*
 * Opens a subkey under HKEY_LOCAL_MACHINE on a named machine and hands it to a callback while a
 * read permission is asserted. It also supplies extension methods that build full registry path
 * strings and test whether a string contains a substring. RegistryWriter uses GetKeyValue to turn
 * the caller's key and path into the permission's target string.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Management;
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
    #region RegistryWriter
    public sealed class RegistryWriter
    {
        /// <summary>
        /// Key only shapes the permission path; the key actually opened is always LocalMachine on
        /// MachineName. The callback runs only when Bits is 32; any other value asserts and reverts
        /// without calling it.
        /// </summary>
        public static void GetWashableRegistryValue(
            RegistryKey Key, string inRegKeyPath, string MachineName, int Bits, Action<RegistryKey> _Action)
        {
            string Subkey = Key.GetKeyValue(inRegKeyPath);
            // Bits 64 gives Registry64, and every other number gives Registry32.
            RegistryView view = (Bits == 64) ? RegistryView.Registry64 : RegistryView.Registry32;

            // Key HKEY_LOCAL_MACHINE with path SOFTWARE\X yields the target
            // "HKEY_LOCAL_MACHINE\SOFTWARE\X".
            RegistryPermission rp = new RegistryPermission(RegistryPermissionAccess.Read, Subkey);
            rp.Assert();  // Subkeyに対するパーミッションを取得する

            try
            {
                if (Bits == 32)
                {
                    using (RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, MachineName, view))
                    {
                    // OpenSubKey returns null when the subkey cannot be opened, and using accepts
                    // null, so _Action can receive null.
                    RegistryKey regKey = baseKey.OpenSubKey(inRegKeyPath);

                    using (regKey)
                    {
                        _Action(regKey);
                    }
                    }
                }
            }
            finally
            {
                // Placed in finally so the assertion is removed even when the remote open or the
                // callback throws.
                RegistryPermission.RevertAssert();  // Subkeyに対してのAssertを取り消す
            }
        }
    }
    #endregion

    #region 拡張メソッド
    public static class RegistryPathExtensions
    {
        /// <summary>
        /// Root key names such as "HKEY_LOCAL_MACHINE", read once when the class is first used.
        /// </summary>
        public static readonly string CurrentConfigPath = Registry.CurrentConfig.Name;
        public static readonly string ClassesRootPath = Registry.ClassesRoot.Name;
        public static readonly string CurrentUserPath = Registry.CurrentUser.Name;
        public static readonly string LocalMachinePath = Registry.LocalMachine.Name;
        public static readonly string PerformanceDataPath = Registry.PerformanceData.Name;
        public static readonly string UsersPath = Registry.Users.Name;

        //*********************************************************************************
        // 機　能：Registryの各キーのフルパスを返す関数（RegConnectRegistryのためのリモートマシン対応）
        // 　　　　MSDNライブラリの「RegistryKey クラス」から
        // 　　　　RegistryKey クラス (Microsoft.Win32)
        // 　　　　http://msdn.microsoft.com/ja-jp/library/cc785389.aspx
        // 引き数：regKey       レジストリキー
        //        subKey       サブキー
        // 備　考：
        //*********************************************************************************
        public static string GetKeyValue(this RegistryKey regKey, string subKey)
        {
            // Joins the key's full name and subKey through the string overload, e.g.
            // HKEY_CURRENT_USER with Software gives "HKEY_CURRENT_USER\Software".
            string result = RegistryPathExtensions.GetKeyValue(regKey.Name, subKey);

            return result;
        }

        //*********************************************************************************
        // 機　能：Registryの各キーのフルパスを返す関数（RegConnectRegistryのためのリモートマシン対応）
        // 　　　　MSDNライブラリの「RegistryKey クラス」から
        // 　　　　RegistryKey クラス (Microsoft.Win32)
        // 　　　　http://msdn.microsoft.com/ja-jp/library/cc785389.aspx
        // 引き数：regKey       レジストリキー
        //        subRegKey    サブキー
        // 備　考：
        //*********************************************************************************
        public static string GetKeyValue(this RegistryKey regKey, RegistryKey subRegKey)
        {
            // regKey is ignored; the result is just subRegKey's own full name.
            return subRegKey.Name;
        }

        public static string GetKeyValue(
            this string value,
            string subKey)
        {
            // No separators are trimmed, so "A\" and "B" give "A\\B" with two backslashes.
            string result = string.Format(@"{0}\{1}", value, subKey);
            return result;
        }

        public static bool ContainsText(this string i, string cond,
            StringComparison c = StringComparison.CurrentCulture)
        {
            // An empty cond makes IndexOf return 0, so the result is true; culture-sensitive
            // comparison is the default unless c says otherwise.
            bool result = i.IndexOf(cond, c) >= 0;
            return result;
        }

    }
    #endregion
}
