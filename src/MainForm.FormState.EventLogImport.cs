/*
 * Runs an external program that writes data for a named log on a named computer to a fresh
 * temporary XML file, then loads that file and copies its rows into Table, with an icon chosen for
 * each row from its level text. ExecuteImport stores the temporary path in DisplayTitle first,
 * because the same path is passed in the command and read back afterwards. The call blocks until
 * the child process exits, and CancelToken is consulted only after that. Each outcome (cancelled,
 * failed export, access denied, success) returns an integer code obtained from Constants.
 */
#region

using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

#endregion

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class FormState
        {
            public int ExecuteImport()
            {
                string command = "";
                // A new GUID makes the file name unique per call, so a repeated import cannot pick
                // up an earlier run's output.
                DisplayTitle = Path.GetTempPath() + Guid.NewGuid().ToString() + ResourceStrings.GetKey(138860);

                // An empty SheetName selects the template without a sheet argument; otherwise
                // SheetName is inserted between LogName and ExtraOptions.
                if (SheetName == "")
                    command = string.Format(ResourceStrings.GetKey(404020),
                        ComputerName, DisplayTitle, LogName, ExtraOptions);
                else
                    command = string.Format(ResourceStrings.GetKey(404111),
                        ComputerName, DisplayTitle, LogName, SheetName, ExtraOptions);

                // The inner command is wrapped in an outer template, and the result becomes the
                // Arguments of the started program.
                command = string.Format(ResourceStrings.GetKey(404210), command);
                try
                {
                    // Shell execution, the verb and the window style all come from lookups, so how
                    // the program is launched is decided outside this method.
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = ResourceStrings.GetKey(404225);
                    startInfo.WorkingDirectory = Application.StartupPath;
                    startInfo.UseShellExecute = Constants.GetResourceId(98468) != 0;
                    startInfo.Verb = ResourceStrings.GetKey(76448);
                    startInfo.Arguments = command;
                    startInfo.WindowStyle = (ProcessWindowStyle)Constants.GetResourceId(98472);

                    Process process = new Process();
                    process.StartInfo = startInfo;
                    process.Start();
                    // WaitForExit has no timeout, so this thread blocks until the child ends;
                    // ExitCode can only be read after that.
                    process.WaitForExit();
                    int exitCode = process.ExitCode;

                    // Cancellation is checked only after the process has finished, and the process
                    // is never stopped. The throw is caught at once and turned into the
                    // cancellation return code.
                    if (CancelToken.IsCancellationRequested)
                        try
                        {
                            CancelToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            return Constants.GetResourceId(98476);
                        }

                    // A matching exit code and an existing output file are both needed before
                    // anything is read; any other combination returns the failure code in the else
                    // branch.
                    if (exitCode == Constants.GetResourceId(98480) & File.Exists(DisplayTitle))
                    {
                        ImportedData.ReadXml(DisplayTitle);
                        // The file is deleted once its contents are in ImportedData, so a
                        // successful run leaves no temporary file behind.
                        File.Delete(DisplayTitle);

                        // A count looked up from Constants is subtracted, and only source columns
                        // below the resulting index are added to Table.
                        int columnCount = ImportedData.Tables[Constants.GetResourceId(98484)].Columns.Count
                                          - Constants.GetResourceId(98488);
                        int rowCount = ImportedData.Tables[Constants.GetResourceId(98492)].Rows.Count;

                        for (int columnIndex = Constants.GetResourceId(98496);
                             columnIndex < columnCount;
                             columnIndex += Constants.GetResourceId(98508))
                        {
                            string columnName = ImportedData.Tables[Constants.GetResourceId(98500)]
                                .Columns[columnIndex].ColumnName;
                            // One column, recognised by its name, gets a type resolved from a
                            // type-name string instead of its imported DataType.
                            Type columnType = columnName == ResourceStrings.GetKey(81511)
                                ? Type.GetType(ResourceStrings.GetKey(9951))
                                : ImportedData.Tables[Constants.GetResourceId(98504)].Columns[columnIndex].DataType;
                            Table.Columns.Add(columnName, columnType);
                        }

                        for (int rowIndex = Constants.GetResourceId(98512);
                             rowIndex < rowCount;
                             rowIndex += Constants.GetResourceId(98604))
                        {
                            DataRow newRow = Table.NewRow();
                            // cellIndex advances by its own step, independently of columnIndex, so
                            // a value's position in newRow can differ from its source column.
                            int cellIndex = Constants.GetResourceId(98516);
                            for (int columnIndex = Constants.GetResourceId(98520);
                                 columnIndex < columnCount;
                                 columnIndex += Constants.GetResourceId(98600))
                            {
                                // The level is read from a fixed column of the current source row
                                // and trimmed of four looked-up characters. It does not depend on
                                // columnIndex, so every pass picks the same icon.
                                string level = Convert.ToString(ImportedData.Tables[Constants.GetResourceId(98524)]
                                    .Rows[rowIndex][Constants.GetResourceId(98528)]);
                                char[] trimChars =
                                {
                                    (char)Constants.GetResourceId(98540),
                                    (char)Constants.GetResourceId(98548),
                                    (char)Constants.GetResourceId(98556),
                                    (char)Constants.GetResourceId(98564)
                                };
                                level = level.Trim(trimChars);

                                // string.Equals here is an ordinal, case-sensitive comparison. Two
                                // level strings share ErrorIcon2, and any level that matches none
                                // of them, including an empty one, gets DefaultIcon.
                                if (string.Equals(level, ResourceStrings.GetKey(403859)) ||
                                    string.Equals(level, ResourceStrings.GetKey(403882)))
                                    newRow[Constants.GetResourceId(98568)] = ErrorIcon2;
                                else if (string.Equals(level, ResourceStrings.GetKey(54319)))
                                    newRow[Constants.GetResourceId(98572)] = WarningIcon;
                                else if (string.Equals(level, ResourceStrings.GetKey(6804)))
                                    newRow[Constants.GetResourceId(98576)] = ErrorIcon;
                                else if (string.Equals(level, ResourceStrings.GetKey(403909)))
                                    newRow[Constants.GetResourceId(98580)] = AuditSuccessIcon;
                                else if (string.Equals(level, ResourceStrings.GetKey(403936)))
                                    newRow[Constants.GetResourceId(98584)] = AuditFailureIcon;
                                else
                                    newRow[Constants.GetResourceId(98588)] = DefaultIcon;

                                newRow[cellIndex] = ImportedData.Tables[Constants.GetResourceId(98596)]
                                    .Rows[rowIndex][columnIndex];
                                cellIndex += Constants.GetResourceId(98592);
                            }

                            // The row is added only after every copied column has been written
                            // into it.
                            Table.Rows.Add(newRow);
                        }
                    }
                    else
                    {
                        return Constants.GetResourceId(98608);
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Only UnauthorizedAccessException is caught: its message is shown before the
                    // code is returned, and any other exception propagates to the caller.
                    MessageBox.Show(ResourceStrings.GetKey(2774) + ex.Message);
                    return Constants.GetResourceId(98612);
                }

                // Reached only after every imported row has been copied into Table.
                return Constants.GetResourceId(98616);
            }
        }
    }
}
