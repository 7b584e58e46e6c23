using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class ComponentHolder108 { internal static DomainCollection Invoke(Forest forest) { return forest.Domains; } } }
