/*
 * Reads the Windows Installer database named in NameBox and prints the table chosen in
 * RightListBox into outputBox. The handler passes over that table twice. The first pass treats
 * each row as a file record: it prints the name, size and version, then builds a path from the
 * row's Directory_ key and two levels of the Directory table. The second pass reprints columns one
 * to four of every row and swaps a few folder property names for fixed paths. The row counts from
 * both passes go into PreviewGroup's caption.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace App {
    public sealed partial class MainForm : System.Windows.Forms.Form {
        private void RunQuery(object sender, System.EventArgs e) {
            Type installerType = Type.GetTypeFromProgID("WindowsInstaller.Installer");
            WindowsInstaller.Installer installer = (WindowsInstaller.Installer)Activator.CreateInstance(installerType);
            // Mode 0 opens the database read-only. This one database object serves every view
            // opened below.
            WindowsInstaller.Database database = installer.OpenDatabase(NameBox.Text, 0);
            string fileName = "";
            int fileCount = 0;
            // The table name comes straight from the list box selection. Columns are then read by
            // position: column 1 is kept as the file key, 2 is shown as the name, 3 as the size
            // and 4 as the version.
            string fileQuery = "SELECT * FROM " + RightListBox.SelectedItem;
            WindowsInstaller.View fileView = database.OpenView(fileQuery);
            fileView.Execute(null);
            WindowsInstaller.Record fileRecord = fileView.Fetch();
            outputBox.Clear();
            outputBox.ForeColor = HighlightColor;
            RichTextBoxExtensions.AppendColoredText(outputBox, "Category: " + LeftListBox.SelectedItem, Color.LightPink, true);
            RichTextBoxExtensions.AppendColoredText(outputBox, "Table: " + RightListBox.SelectedItem, Color.LightPink, true);
            outputBox.AppendText(Environment.NewLine);
            while (fileRecord != null) {
                // Kept as the last segment of the path built further down.
                fileName = fileRecord.get_StringData(1);
                fileCount += 1;
                outputBox.AppendText("\t");
                RichTextBoxExtensions.AppendColoredText(outputBox, fileRecord.get_StringData(2), Color.LightGreen, true);
                // Column 3 must parse as a float, or float.Parse throws a FormatException. The
                // COMException handler below does not cover it, because this loop lies outside the
                // try.
                string fileSize = LicenseManager.FormatByteSize(float.Parse(fileRecord.get_StringData(3)));
                RichTextBoxExtensions.AppendColoredText(outputBox, "Size: " + fileSize, Color.LightPink, true);
                RichTextBoxExtensions.AppendColoredText(outputBox, "Version: " + fileRecord.get_StringData(4), Color.LightPink, true);

                // The selected table needs a Directory_ column, or OpenView fails here, also
                // outside the try.
                string keyQuery = "SELECT Directory_ FROM " + RightListBox.SelectedItem;
                WindowsInstaller.View keyView = database.OpenView(keyQuery);
                keyView.Execute(null);
                WindowsInstaller.Record keyRecord = keyView.Fetch();
                string directoryKey = "";
                int keyRow = 0;
                // Rows of the selected table are read up to the current file record's position, so
                // each file record resolves its path from its own row's Directory_ value. If the
                // table is empty, the key stays empty.
                while (keyRecord != null && keyRow < fileCount) {
                    directoryKey = keyRecord.get_StringData(1);
                    keyRow += 1;
                    keyRecord = keyView.Fetch();
                }

                // The same parameterized query runs twice: first to find the file's directory,
                // then that directory's parent.
                string directoryQuery = "SELECT Directory_Parent, DefaultDir FROM Directory WHERE Directory = ?";
                WindowsInstaller.View parentView = database.OpenView(directoryQuery);
                WindowsInstaller.Record parentParams = installer.CreateRecord(1);
                parentParams.set_StringData(1, directoryKey);
                parentView.Execute(parentParams);
                WindowsInstaller.Record parentRecord = parentView.Fetch();
                string parentKey = "";
                string directoryName = "";
                // If several rows match, the last one wins. If none match, parentKey and
                // directoryName stay empty, and the next lookup runs with an empty key.
                while (parentRecord != null) {
                    parentKey = parentRecord.get_StringData(1);
                    directoryName = parentRecord.get_StringData(2);
                    parentRecord = parentView.Fetch();
                }

                WindowsInstaller.View rootView = database.OpenView(directoryQuery);
                WindowsInstaller.Record rootParams = installer.CreateRecord(1);
                rootParams.set_StringData(1, parentKey);
                rootView.Execute(rootParams);
                WindowsInstaller.Record rootRecord = rootView.Fetch();
                string rootKey = "";
                string parentName = "";
                while (rootRecord != null) {
                    rootKey = rootRecord.get_StringData(1);
                    parentName = rootRecord.get_StringData(2);
                    rootRecord = rootView.Fetch();
                }

                // The parts are joined with tabs, not path separators. In order they are the
                // parent's Directory_Parent key, the parent's DefaultDir as stored, the
                // directory's long name and the file key.
                string[] pathParts = new string[7];
                pathParts[0] = rootKey;
                pathParts[1] = "\t";
                pathParts[2] = parentName;
                pathParts[3] = "\t";
                // DefaultDir can hold a short and a long name separated by a bar, and Last picks
                // the long one. For example, "PROGRA~1|Program Files" gives "Program Files", and a
                // value without a bar comes back whole.
                pathParts[4] = directoryName.Split(new char[] { '|' }).Last();
                pathParts[5] = "\t";
                pathParts[6] = fileName;
                string filePath = string.Concat(pathParts);
                RichTextBoxExtensions.AppendColoredText(outputBox, "Path: " + filePath, Color.LightPink, true);
                outputBox.AppendText(Environment.NewLine);
                fileRecord = fileView.Fetch();
            }

            string entryName = "";
            string entryPart2 = "";
            string entryPart3 = "";
            string entryPart4 = "";
            int entryCount = 0;
            // The second pass re-reads the whole table from its first row. A failing COM call here
            // is shown in a message box and ends the pass, so entryCount holds only the rows
            // printed up to that point.
            string entryQuery = "SELECT * FROM " + RightListBox.SelectedItem.ToString();
            try {
                WindowsInstaller.View entryView = database.OpenView(entryQuery);
                entryView.Execute(null);
                WindowsInstaller.Record entryRecord = entryView.Fetch();
                outputBox.AppendText(Environment.NewLine);
                while (entryRecord != null) {
                    entryName = entryRecord.get_StringData(1);
                    // Only these four names are replaced by fixed paths. Any other column-1 value
                    // prints unchanged.
                    switch (entryName) {
                        case "TARGETFOLDER":
                            entryName = @"C:\Windows\System32";
                            break;
                        case "INSTALLFOLDER":
                            entryName = @"C:\Program Files\BAR\TOOLS";
                            break;
                        case "INSTALLFOLDERX86":
                            entryName = @"C:\Program Files(x86)\BAR\TOOLS";
                            break;
                        case "FONTSFOLDER":
                            entryName = @"C:\Windows\Fonts";
                            break;
                    }
                    entryPart2 = entryRecord.get_StringData(2);
                    entryPart3 = entryRecord.get_StringData(3);
                    entryPart4 = entryRecord.get_StringData(4);
                    entryCount += 1;
                    string[] entryParts = new string[7];
                    entryParts[0] = entryName;
                    entryParts[1] = "\t";
                    entryParts[2] = entryPart2;
                    entryParts[3] = "\t";
                    entryParts[4] = entryPart3;
                    entryParts[5] = "\t";
                    entryParts[6] = entryPart4;
                    string entryLine = string.Concat(entryParts);
                    outputBox.AppendText("\t");
                    RichTextBoxExtensions.AppendColoredText(outputBox, entryLine, Color.LightGreen, true);
                    entryRecord = entryView.Fetch();
                }
            } catch (COMException ex) {
                MessageBox.Show(ex.ToString());
            }

            object[] summaryValues = new object[4];
            summaryValues[0] = fileCount;
            summaryValues[1] = fileCount == 1 ? "file" : "files";
            summaryValues[2] = entryCount;
            summaryValues[3] = entryCount == 1 ? "entry" : "entries";
            // For example, fileCount 1 and entryCount 3 give "1 file, 3 entries". Both passes read
            // the same table, so the counts can differ only when a COMException cuts the second
            // pass short.
            PreviewGroup.Text = string.Format("{0} {1}, {2} {3}", summaryValues);
        }
    }
}
