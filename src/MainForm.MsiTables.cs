using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm
    {
        /// <summary>
        /// Writes the named table of the open package into the output pane, with the query the
        /// table checks use: one line per row, its fields joined by tabs.
        /// </summary>
        private void LoadTable(DatabaseOpener.MsiDatabase database, string tableName)
        {
            string query = Aligner.Call(ResourceStrings.GetKey(14340), tableName, ResourceStrings.GetKey(14371));
            using (DatabaseOpener.TableDefinition table = new DatabaseOpener.TableDefinition(database.OpenView(query)))
            {
                foreach (WindowsInstaller.Record record in table.Records)
                {
                    string[] fields = new string[record.FieldCount];
                    for (int field = 0; field < fields.Length; field++)
                    {
                        fields[field] = record.get_StringData(field + 1);
                    }
                    outputBox.AppendText(string.Join("\t", fields) + Environment.NewLine);
                }
            }
        }
    }
}
