using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class ResultGridTests
    {
        private static DataGridView FillGrid(MainForm form, string gridName, string columnName, int rows)
        {
            DataGridView grid = Ui.Get<DataGridView>(form, gridName);
            grid.AllowUserToAddRows = false;
            grid.Columns.Add(columnName, columnName);
            for (int i = 0; i < rows; i++)
            {
                grid.Rows.Add("row" + i);
            }
            return grid;
        }

        // The grid bound to the window's binding list, as the loaders leave it, on its shown page.
        private static DataGridView BindRows(MainForm form, string gridName, int rows)
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("#1");
            for (int i = 0; i < rows; i++)
            {
                table.Rows.Add("row" + i);
            }
            var bindings = new BindingSource { DataSource = table };
            form.Bindings = bindings;
            DataGridView grid = Ui.Get<DataGridView>(form, gridName);
            grid.DataSource = bindings;
            Ui.Get<TabControl>(form, "mainTabs").SelectedTab = (TabPage)grid.Parent.Parent;
            return grid;
        }

        // The navigator's page button: a position two pages in scrolls within the loaded rows;
        // a nearer one wraps to the remainder and the loader follows the selected row.
        [Fact]
        public void NextPageScrollsTheMainGridByThePageSize()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                DataGridView grid = BindRows(form, "resultsGrid", 30);
                BindingSource bindings = (BindingSource)grid.DataSource;
                form.Loader = new MainForm.PageSource { PageSize = 4, SelectedRow = 9 };
                ToolStripButton next = Ui.Get<ToolStripButton>(form, "nextRecordButton");

                next.PerformClick();
                Assert.Equal(5, grid.FirstDisplayedScrollingRowIndex);
                Assert.Equal(5, bindings.Position);

                form.Loader.SelectedRow = 6;
                next.PerformClick();
                Assert.Equal(2, form.Loader.RowOffset);
                Assert.Equal(2, form.Loader.SelectedRow);
                Assert.Equal(0, grid.FirstDisplayedScrollingRowIndex);
                form.Close();
            });
        }

        // The open button hands the row's path to the shell; here the shell is the host boundary.
        [Fact]
        public void OpenButtonHandsTheRowsFileToTheShell()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                DataGridView grid = FillGrid(form, "resultsGrid", ResourceStrings.GetKey(62399), 1);
                Ui.Get<TabControl>(form, "mainTabs").SelectedTab = (TabPage)grid.Parent.Parent;
                Application.DoEvents();
                Button open = Ui.Get<Button>(form, "CopyButton2");

                Assert.ThrowsAny<TypeLoadException>(() => open.PerformClick());
                form.Close();
            });
        }

        // Options from the main menu: ticking a choice in a list offers OK.
        [Fact]
        public void OptionsDialogOffersOkOnceAChoiceIsTicked()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                bool okEnabled = false;
                OptionsForm options = null;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    if (options == null)
                    {
                        options = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault();
                        if (options == null)
                        {
                            return;
                        }
                        CheckedListBox list = Ui.Get<CheckedListBox>(options, "optionsListB");
                        list.Items.Add("#1");
                        list.SetItemChecked(0, true);
                    }
                    else if (Ui.Get<Button>(options, "okButton").Enabled)
                    {
                        timer.Stop();
                        okEnabled = true;
                        options.Close();
                    }
                };
                timer.Start();
                Ui.Get<ToolStripMenuItem>(form, "optionsMenuItem").PerformClick();
                Assert.True(okEnabled);
                form.Close();
            });
        }
    
        // Typing in the search box of the event grid: the first row whose cell in the candidate
        // column holds the text is selected and the list filtered; the row details that follow
        // load the directory library (its stand-in) and end without a message.
        [Fact]
        public void SearchBoxSelectsTheMatchingRowAndFiltersTheList()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                DataGridView grid = FillGrid(form, "resultGrid", ResourceStrings.GetKey(42505), 0);
                grid.Rows.Add("alpha");
                grid.Rows.Add("beta");
                grid.Rows.Add("gamma");
                var bindings = new BindingSource();
                form.Bindings = bindings;
                form.Loader = new MainForm.PageSource { PageSize = 10 };
                Ui.Get<TabControl>(form, "mainTabs").SelectedTab = (TabPage)grid.Parent.Parent;
                Application.DoEvents();
                ToolStripTextBox box = Ui.Get<ToolStripTextBox>(form, "filterTextBox");

                int messages = Ui.CloseMessageBoxes(() => box.Text = "Beta");

                Assert.Equal(1, form.Loader.SelectedRow);
                Assert.Equal(System.Drawing.Color.LightGreen, box.BackColor);
                Assert.Equal(ResourceStrings.GetKey(73476), bindings.Filter);
                Assert.Equal(0, messages);
                form.Close();
            });
        }
    
        // Connect to a server from the main menu: the connection is made in the background
        // against the WMI stand-in, and the workflow that follows hands the focus to the user
        // name box.
        [Fact]
        public void ConnectWindowTriesTheServerInTheBackground()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                ServerConnectForm connect = null;
                bool done = false;
                int servers = -1;
                bool userNameFocused = false;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    if (connect == null)
                    {
                        connect = Application.OpenForms.OfType<ServerConnectForm>().FirstOrDefault();
                        if (connect == null)
                        {
                            return;
                        }
                        Ui.Get<TextBox>(connect, "inputTextBox").Text = "localhost";
                        Ui.Get<Button>(connect, "connectButton").PerformClick();
                        Ui.Get<System.ComponentModel.BackgroundWorker>(connect, "Worker").RunWorkerCompleted += (s, a) => done = true;
                    }
                    else if (done)
                    {
                        timer.Stop();
                        servers = Ui.Get<ComboBox>(connect, "serviceList").Items.Count;
                        userNameFocused = connect.ActiveControl == Ui.Get<TextBox>(connect, "UserNameTextBox");
                        connect.Close();
                    }
                };
                timer.Start();
                Ui.Get<ToolStripMenuItem>(form, "connectMenuItem").PerformClick();
                Assert.True(done);
                Assert.Equal(0, servers);
                Assert.True(userNameFocused);
                form.Close();
            });
        }
    
        // The manual navigator's other page button moves forward within the loaded rows while a
        // whole page still fits before the row count.
        [Fact]
        public void ManualNavigatorMovesForwardAPageWithinTheLoadedRows()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                DataGridView grid = BindRows(form, "resultsGrid3", 30);
                BindingSource bindings = (BindingSource)grid.DataSource;
                form.Loader = new MainForm.PageSource { PageSize = 10, SelectedRow = 3, RowOffset = 1 };

                Ui.Get<ToolStripButton>(form, "manualLastButton").PerformClick();

                Assert.Equal(12, grid.FirstDisplayedScrollingRowIndex);
                Assert.Equal(13, bindings.Position);
                form.Close();
            });
        }
    
        // "Replace a file" from the main menu: the chosen file's name goes into the question,
        // and Cancel answers "do not replace".
        [Fact]
        public void ReplaceFileAsksBeforeReplacingTheChosenFile()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                // A folder of its own: Mono's file dialog deadlocks making thumbnails of images beside the file.
                string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
                string file = System.IO.Path.Combine(folder, "replace.txt");
                System.IO.Directory.CreateDirectory(folder);
                System.IO.File.WriteAllText(file, "");
                Ui.Get<OpenFileDialog>(form, "openFileDialog").FileName = file;
                string question = null;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open.GetType().Name == "DialogForm")
                        {
                            ((IButtonControl)open.AcceptButton).PerformClick();
                        }
                        else if (open is ConfirmDialog)
                        {
                            timer.Stop();
                            question = open.Text;
                            ((IButtonControl)open.CancelButton).PerformClick();
                        }
                    }
                };
                timer.Start();
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(form, "replaceFileMenuItem");
                item.PerformClick();
                Assert.Equal("Copy \"" + file + "\"", question);
                form.Close();
                System.IO.Directory.Delete(folder, true);
            });
        }
    }
}
