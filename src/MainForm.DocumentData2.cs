using System.Windows.Forms;
using System.Xml;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DocumentData
        {
            // The computer part of the catalogue (FillFromXml).
            public string ComputerName;
            public string ManagementIp;
            public string OperatingSystemName;
            public string Memory;
            public string LinkAddress;
            public string Notes;
            public string Cpu;
            public string Networks;
            public string InstalledSoftware;

            // The detail part of the catalogue (FillFromXml).
            public string DetailAttribute;
            public string DetailShortName;
            public string DetailFirst;
            public string DetailSecond;
            public string DetailManagementIp;
            public string DetailItemName;
            public string DetailFirstList;
            public string DetailSecondList;

            // Reads the file into the document; node-path lookups resolve prefixes through the
            // namespace manager of its name table.
            private void LoadDocument()
            {
                document.Load(FilePath);
                NamespaceManager = new XmlNamespaceManager(document.NameTable);
            }

            // The node paths of the catalogue strings are not part of these sources, so each
            // list starts empty.
            private void InitializeColumns()
            {
                AutoInstallNodePaths = new string[0];
                CatalogTitleNodePaths = new string[0];
                CatalogDescriptionPaths = new string[0];
                CatalogKeywordPaths = new string[0];
                CatalogIconPaths = new string[0];
            }

            // The catalogue strings: each field takes the text of the first of its node paths
            // that the document holds, and keeps its value when none does.
            private void LoadStringTables()
            {
                App_GEN_AutoInstall = ReadFirst(AutoInstallNodePaths, App_GEN_AutoInstall);
                App_CAT_Title = ReadFirst(CatalogTitleNodePaths, App_CAT_Title);
                App_CAT_Description = ReadFirst(CatalogDescriptionPaths, App_CAT_Description);
                App_CAT_Keywords = ReadFirst(CatalogKeywordPaths, App_CAT_Keywords);
                App_CAT_Icon = ReadFirst(CatalogIconPaths, App_CAT_Icon);
            }

            private string ReadFirst(string[] paths, string current)
            {
                foreach (string path in paths)
                {
                    XmlNode node = document.SelectSingleNode(path, NamespaceManager);
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
                return current;
            }
        }

        // The setters that DocumentData.ResetFields calls, one per text field, in its order.
        private sealed class FieldProxy01 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_Title = value; } }
        private sealed class SelfHolder312 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_Description = value; } }
        private sealed class ExplorerSlot130 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_Publisher = value; } }
        private sealed class FieldProxy04 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_SoftwareVersion = value; } }
        private sealed class Holder010 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_CustomId = value; } }
        private sealed class ExplorerSlot17 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_ReleaseDate = value; } }
        private sealed class FieldProxy07 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_AutoInstall = value; } }
        private sealed class FieldProxy08 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_Owners = value; } }
        private sealed class ExplorerSlot80 { internal static void Invoke(DocumentData data, string value) { data.App_GEN_Contacts = value; } }
        private sealed class FieldProxy10 { internal static void Invoke(DocumentData data, string value) { data.App_CAT_Language = value; } }
        private sealed class SnapHolder { internal static void Invoke(DocumentData data, string value) { data.App_CAT_Title = value; } }
        private sealed class HeaderMap { internal static void Invoke(DocumentData data, string value) { data.App_CAT_UserCategories = value; } }
        private sealed class FieldProxy13 { internal static void Invoke(DocumentData data, string value) { data.App_CAT_InfoUrl = value; } }
        private sealed class FieldProxy14 { internal static void Invoke(DocumentData data, string value) { data.App_CAT_InfoUrlText = value; } }
        private sealed class ManagerHolder { internal static void Invoke(DocumentData data, string value) { data.App_CAT_Description = value; } }
        private sealed class FieldProxy16 { internal static void Invoke(DocumentData data, string value) { data.App_CAT_Keywords = value; } }
        private sealed class CacheEntry { internal static void Invoke(DocumentData data, string value) { data.App_CAT_Icon = value; } }
    }
}
