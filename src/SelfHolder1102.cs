using System;
using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class SelfHolder1102 { internal static DateTime? Call(UserPrincipal user) { return user.LastLogon; } } }
