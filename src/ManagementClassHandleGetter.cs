using System;
using System.Management;
namespace App { internal sealed class ManagementClassHandleGetter { internal static RuntimeTypeHandle GetManagementClassTypeHandle() { return typeof(ManagementClass).TypeHandle; } } }
