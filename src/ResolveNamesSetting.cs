using System;
using System.Configuration;
namespace App { internal sealed class ResolveNamesSetting { internal static bool Get() { return Convert.ToBoolean(ConfigurationManager.AppSettings["ResolveHostNames"]); } } }
