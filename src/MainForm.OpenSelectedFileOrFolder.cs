using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Management;

namespace App
{
    public sealed partial class MainForm : Form
    {

        private void OnOpenButtonClick(object sender, EventArgs e)
        {
            if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(62399)))
            {
                string filepath = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(62399)].Value.ToString();
                bool useless = ShellOpenFile(filepath);
            }
            else
            {
                if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(6638)) && resultsGrid.Columns.Contains(ResourceStrings.GetKey(41937)))
                {
                    if (resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(41937)].Value.ToString() != "")
                    {
                        string directory = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(6638)].Value.ToString();
                        string fileName = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(6621)].Value.ToString();
                        try
                        {
                            if (File.Exists(string.Concat(directory, ResourceStrings.GetKey(2732), fileName)) || File.Exists(string.Concat(directory, fileName)))
                            {
                                if (directory.EndsWith(ResourceStrings.GetKey(72505)))
                                {
                                    bool useless = ShellOpenFile(string.Concat(directory, fileName));
                                }
                                else
                                {
                                    bool useless2 = ShellOpenFile(string.Concat(directory, ResourceStrings.GetKey(2732), fileName));
                                }
                            }
                        }
                        catch
                        {
                        }
                        return;
                    }
                    MessageBox.Show(ResourceStrings.GetKey(75189));
                    return;
                }
                if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(60870)))
                {
                    string filepath = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(60980)].Value.ToString();
                    if (filepath != "")
                    {
                        bool useless = ShellOpenFile(filepath);
                    }
                    else
                    {
                        MessageBox.Show(ResourceStrings.GetKey(75284));
                    }
                }
                else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(34056)))
                {
                    string filepath = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(34031)].Value.ToString();
                    if (filepath != "")
                    {
                        bool useless = ShellOpenFile(filepath);
                    }
                    else
                    {
                        MessageBox.Show(ResourceStrings.GetKey(75385));
                    }
                }
                else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(33937)))
                {
                    string filepath = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(61804)].Value.ToString();
                    int index = filepath.IndexOf(ResourceStrings.GetKey(67601));
                    filepath = filepath.Substring(Constants.GetResourceId(26824), index + Constants.GetResourceId(26828));
                    filepath = filepath.Replace(ResourceStrings.GetKey(67642), "");
                    if (filepath != "")
                    {
                        bool useless = ShellOpenFile(filepath);
                    }
                    else
                    {
                        MessageBox.Show(ResourceStrings.GetKey(75515));
                    }
                }
                else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(68700)))
                {
                    string filepath = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(61804)].Value.ToString();
                    if (filepath != "")
                    {
                        bool useless = ShellOpenFile(filepath);
                    }
                    else
                    {
                        MessageBox.Show(ResourceStrings.GetKey(75616));
                    }
                }
                else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(67447)))
                {
                    string filepath = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(67470)].Value.ToString();
                    if (filepath != "")
                    {
                        bool useless = ShellOpenFile(filepath);
                    }
                    else
                    {
                        MessageBox.Show(ResourceStrings.GetKey(75715));
                    }
                }
            }
        }
        private void OpenSelectedLink(object sender, EventArgs e)
        {
            string path = "";
            if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(62399)))
            {
                path = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(62399)].Value.ToString();
                string filepath = Path.GetDirectoryName(path);
                path = filepath;
            }
            else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(6638)))
            {
                path = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(6638)].Value.ToString();
                if (path != "")
                {
                    if (!Directory.Exists(path))
                    {
                        path = "";
                    }
                }
                else
                {
                    MessageBox.Show(ResourceStrings.GetKey(75810));
                }
            }
            else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(60870)))
            {
                path = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(60980)].Value.ToString();
                if (path != "")
                {
                    string directory = Path.GetDirectoryName(path);
                    path = directory;
                }
                else
                {
                    MessageBox.Show(ResourceStrings.GetKey(75917));
                }
            }
            else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(34056)))
            {
                path = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(34031)].Value.ToString();
                if (path != "")
                {
                    string directory = Path.GetDirectoryName(path);
                    path = directory;
                }
                else
                {
                    MessageBox.Show(ResourceStrings.GetKey(76022));
                }
            }
            else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(33937)))
            {
                path = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(61804)].Value.ToString();
                int index = path.IndexOf(ResourceStrings.GetKey(67601));
                path = path.Substring(Constants.GetResourceId(26832), index + Constants.GetResourceId(26836));
                path = path.Replace(ResourceStrings.GetKey(67642), "");
                if (path != "")
                {
                    string directory = Path.GetDirectoryName(path);
                    path = directory;
                }
                else
                {
                    MessageBox.Show(ResourceStrings.GetKey(76141));
                }
            }
            else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(68700)))
            {
                path = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(61804)].Value.ToString();
                if (path != "")
                {
                    string directory = Path.GetDirectoryName(path);
                    path = directory;
                }
                else
                {
                    MessageBox.Show(ResourceStrings.GetKey(76246));
                }
            }
            else if (resultsGrid.Columns.Contains(ResourceStrings.GetKey(67447)))
            {
                path = resultsGrid.CurrentRow.Cells[ResourceStrings.GetKey(67470)].Value.ToString();
                if (path != "")
                {
                    string directory = Path.GetDirectoryName(path);
                    path = directory;
                }
                else
                {
                    MessageBox.Show(ResourceStrings.GetKey(76349));
                }
            }
            if (path != "")
            {
                try
                {
                    System.Diagnostics.ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = ResourceStrings.GetKey(40162);
                    startInfo.Arguments = path;
                    startInfo.Verb = ResourceStrings.GetKey(76448);
                    startInfo.WorkingDirectory = "";
                    System.Diagnostics.Process viewapp = new System.Diagnostics.Process();
                    viewapp.StartInfo = startInfo;
                    bool useless = viewapp.Start();
                }
                catch (Exception)
                {
                }
            }
        }
        private void UpdateOpenButtonState(object sender, EventArgs e)
        {
            if (resultsGrid.Rows.GetRowCount((DataGridViewElementStates)Constants.GetResourceId(26840)) > Constants.GetResourceId(26844))
            {
                CopyButton2.PerformClick();
            }
        }
    }
}
