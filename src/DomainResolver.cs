using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class DomainResolver { internal static Domain Call(DirectoryContext context) { return Domain.GetDomain(context); } } }
