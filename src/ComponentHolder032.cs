using System.DirectoryServices.ActiveDirectory;
namespace App { internal sealed class ComponentHolder032 { internal static Forest Create(DirectoryContext context) { return Forest.GetForest(context); } } }
