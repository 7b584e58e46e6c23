using System;
using System.Management;
namespace App { internal sealed class ManagementBaseObjectHandleGetter { internal static RuntimeTypeHandle GetManagementBaseObjectHandle() { return typeof(ManagementBaseObject).TypeHandle; } } }
