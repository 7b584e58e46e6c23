using System;
using System.Management;
namespace App { internal sealed class InstanceHolder1072 { internal static DateTime ToDateTime(string dmtfDate) { return ManagementDateTimeConverter.ToDateTime(dmtfDate); } internal static DateTime Call(string dmtfDate) { return ManagementDateTimeConverter.ToDateTime(dmtfDate); } internal static DateTime Invoke(string dmtfDate) { return ManagementDateTimeConverter.ToDateTime(dmtfDate); } } }
