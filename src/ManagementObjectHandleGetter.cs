using System;
using System.Management;
namespace App { internal sealed class ManagementObjectHandleGetter { internal static RuntimeTypeHandle GetManagementObjectHandle() { return typeof(ManagementObject).TypeHandle; } } }
