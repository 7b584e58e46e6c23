using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class ExplorerSlot89 { internal static DirectoryContext Call(DirectoryContextType type, string name) { return new DirectoryContext(type, name); } internal static DirectoryContext Create(DirectoryContextType type, string name) { return new DirectoryContext(type, name); } } }
