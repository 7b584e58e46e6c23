using System.Management;
namespace App { internal sealed class ZoomLevel { internal static ObjectQuery Invoke(string query) { return new ObjectQuery(query); } internal static ObjectQuery Create(string query) { return new ObjectQuery(query); } } }
