using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class DomainControllerCast { internal static DomainController CastToDomainController(object value) { return (DomainController)value; } } }
