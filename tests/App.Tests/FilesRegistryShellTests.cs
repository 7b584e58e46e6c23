using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class FilesRegistryShellTests
    {
        private static ToolStripItem MenuItem(MainForm form, string text)
        {
            return Ui.MenuItem(form, "filesRegistryMenuItem", text);
        }

        // The selected folder's permissions: the WMI stand-in finds no security setting for the
        // folder, so the code shows its error and raises it again.
        [Fact]
        public void FolderPermissionsStopAtTheSecuritySettingQuery()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                TreeView tree = Ui.Get<TreeView>(form, "classTree");
                TreeNode node = new TreeNode("temp") { Tag = new FileNameParts { Directory = Path.GetTempPath() } };
                tree.Nodes.Add(node);
                tree.SelectedNode = node;
                Exception error = null;
                int boxes = Ui.CloseMessageBoxes(() => error = Record.Exception(() => MenuItem(form, "Folder and file permissions").PerformClick()));
                Assert.Equal(1, boxes);
                Assert.StartsWith("#82080", error.Message);
                form.Close();
            });
        }

        // File associations: the associations class reads its COM ids from hidden texts, so it
        // cannot be initialised.
        [Fact]
        public void FileAssociationsStopAtTheHiddenClassId()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                Exception error = Record.Exception(() => form.ShowFileAssociations(".txt"));
                Assert.IsType<TypeInitializationException>(error);
                Assert.IsType<FormatException>(error.InnerException);
                form.Close();
            });
        }

        // The selected row's registry key: the row asks for credentials, and the key is opened on
        // the target that AppSettings names, which stops at its hidden divisor.
        [Fact]
        public void RegistryKeyPermissionsStopAtTheTargetSetting()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                DataGridView grid = Ui.Get<DataGridView>(form, "resultsGrid");
                grid.Columns.Add("key", "key");
                grid.Rows.Add("please enter your credentials...");
                grid.Rows[0].Cells[0].Selected = true;
                Button search = Ui.Get<Button>(form, "SearchButton");
                Ui.Reveal(search);
                Exception error = Record.Exception(() => search.PerformClick());
                Assert.IsType<TypeInitializationException>(error);
                form.Close();
            });
        }

        // A zip with two entries: the listing's first column takes its type from a hidden type
        // name, which does not resolve, so the read stops before the directory is listed.
        [Fact]
        public void ZipListingStopsAtItsFirstColumnType()
        {
            string zip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            using (ZipArchive archive = new ZipArchive(File.Create(zip), ZipArchiveMode.Create))
            {
                foreach (string name in new[] { "a.txt", "dir/b.txt" })
                {
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry(name).Open()))
                    {
                        writer.Write(name);
                    }
                }
            }
            try
            {
                Ui.Run(() =>
                {
                    MainForm form = new MainForm();
                    form.Show();
                    Task listing = form.ListArchive(zip);
                    Assert.True(Ui.WaitFor(() => listing.IsCompleted, 10000));
                    ArgumentNullException error = Assert.IsType<ArgumentNullException>(listing.Exception.InnerException);
                    Assert.Equal("dataType", error.ParamName);
                    Assert.Equal(0, Ui.Get<DataGridView>(form, "resultsGrid").RowCount);
                    // The reader reports a missing archive once, as a failed open.
                    bool opened = true;
                    Assert.Equal(1, Ui.CloseMessageBoxes(() => opened = new ZipDirectoryReader().Open(zip + ".missing")));
                    Assert.False(opened);
                    form.Close();
                });
            }
            finally
            {
                File.Delete(zip);
            }
        }

        // The XML catalogue: its progress dialog centres itself over the window by a hidden
        // divisor, which is zero.
        [Fact]
        public void XmlCatalogueStopsAtTheProgressDialogsCentring()
        {
            string xml = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(xml, "<catalog><computes><compute><short>pc1</short><cpu>x86</cpu></compute></computes></catalog>");
            try
            {
                Ui.Run(() =>
                {
                    MainForm form = new MainForm();
                    form.Show();
                    Exception error = Record.Exception(() => form.LoadCatalogue(xml));
                    Assert.IsType<DivideByZeroException>(error);
                    form.Close();
                });
            }
            finally
            {
                File.Delete(xml);
            }
        }
    }
}
