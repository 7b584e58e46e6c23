using System;
using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class LogonTimeFinder { internal static PrincipalSearchResult<UserPrincipal> Invoke(PrincipalContext context, DateTime time, MatchType type) { return UserPrincipal.FindByLogonTime(context, time, type); } } }
