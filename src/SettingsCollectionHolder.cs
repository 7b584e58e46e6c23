using System.Collections.Specialized;
namespace App { internal sealed class SettingsCollectionHolder { internal static NameValueCollection Value; } }
