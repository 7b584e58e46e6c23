using System.DirectoryServices.AccountManagement;
namespace App { internal sealed class PrincipalCaster { internal static Principal CastToPrincipal(object value) { return (Principal)value; } } }
