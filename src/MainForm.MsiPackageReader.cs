/*
 * Reads a Windows Installer database named in NameBox and fills the form's lists from it. It also
 * summarises one grid column and starts a background table search. LoadInstallerData activates the
 * installer through COM and walks the rows of one query into ColumnNames, the CategoryCombo items
 * and a local table list. It then probes each listed table, and each qualifying name in ItemNames,
 * with a per-table query, and passes empty or failing tables to the same combo call.
 * UpdateColumnSummary writes the chosen grid column as name/value lines into outputBox. BeginLoad
 * fills an ExportState4, resets the output controls and hands the search to a task with a success
 * continuation.
 */
using System;

using System.Collections.Generic;

using System.Linq;

using System.Threading.Tasks;

using System.Windows.Forms;

using WindowsInstaller;
using View = WindowsInstaller.View;

namespace

App

{

    public sealed partial class MainForm : Form

    {

        private void LoadInstallerData()

        {

            InstanceHolder072.Invoke(ColumnNames);

            Holder062.Invoke(SingletonHolder81.Invoke(CategoryCombo));

            // The installer type is looked up from a stored name and created through COM
            // activation at run time. The database is then opened from the value read from
            // NameBox.
            Type installerType = AlertTrove.Call(ResourceStrings.GetKey(90156));

            Installer installer = InstallerCast.CastToInstaller(ComActivator2.Call(installerType));

            Database database = DatabaseOpener2.Invoke(installer, ComponentHolder111.Invoke(NameBox), Constants.GetResourceId(31004));

            // Only the record loop below fills this list. If that loop throws partway, the names
            // gathered before the failure are still probed afterwards.
            List<string> tableNames = InstanceHolder02.Call();

            try

            {

                View view = ViewOpener.Invoke(database, ResourceStrings.GetKey(92835));

                XmlSchemaLoader.Invoke(view, ComponentHolder088.InstallRecord);

                

                Record record;

                

                // Fetching repeats until the view returns null, which ends the rows. Each record
                // gives three fields, one each for ColumnNames, the CategoryCombo items and
                // tableNames, so every pass adds one entry to each list.
                for (record = SelfHolder412.Invoke(view); record != null; record = SelfHolder412.Invoke(view))

                {

                    global::ListAdder.Invoke(ColumnNames, ResolverChain.Invoke(record, Constants.GetResourceId(31008)));

                    int itemIndex = ListAdder.Invoke(SingletonHolder81.Invoke(CategoryCombo), ResolverChain.Invoke(record, Constants.GetResourceId(31012)));

                    global::ListAdder.Invoke(tableNames, ResolverChain.Invoke(record, Constants.GetResourceId(31016)));

                }

            }

            catch (Exception ex)

            {

                // A failure while opening or reading the view is shown to the user. The method
                // then carries on with whatever rows were already added.
                MessageBoxer.Call(InstanceHolder068.Call(ResourceStrings.GetKey(92884), ex));

            }

            string query = "";

            foreach (string tableName in tableNames)

            {

                // The query is the table name placed between two stored fragments. A fresh
                // database object is opened for each table and disposed when that table's check
                // ends.
                query = Aligner.Call(ResourceStrings.GetKey(14340), BlockPool.Invoke(tableName), ResourceStrings.GetKey(14371));

                using (DatabaseOpener.MsiDatabase tableDatabase = new DatabaseOpener.MsiDatabase(ComponentHolder111.Invoke(NameBox), (DatabaseOpener.OpenMode)Constants.GetResourceId(31020)))

                {

                    try

                    {

                        using (DatabaseOpener.TableDefinition table = new DatabaseOpener.TableDefinition(tableDatabase.OpenView(query)))

                        {

                            // Two cases lead to the same call with the CategoryCombo items and the
                            // table name: a zero result from the record check, and any exception
                            // while opening or reading the view. Empty tables and unreadable
                            // tables are therefore handled alike.
                            if (StreamPump.Invoke(table.Records) == 0)

                            {

                                Holder1052.Invoke(SingletonHolder81.Invoke(CategoryCombo), tableName);

                            }

                        }

                    }

                    catch (Exception)

                    {

                        Holder1052.Invoke(SingletonHolder81.Invoke(CategoryCombo), tableName);

                    }

                }

            }

            // Both labels are set only after the probing pass, so their counts reflect the lists
            // as the loop left them.
            ControlTextSetter.Invoke(CountLabel, ExplorerSlot114.Call(ResourceStrings.GetKey(92889), (object)ListCounter.Invoke(ColumnNames)));

            ControlTextSetter.Invoke(CategoryLabel, ExplorerSlot114.Call(ResourceStrings.GetKey(92889), (object)SharedHolder070.Invoke(SingletonHolder81.Invoke(CategoryCombo))));

            SelfHolder08.Invoke(CategoryCombo, Constants.GetResourceId(31024) != 0);

            List<string> matchingNames = InstanceHolder02.Call();

            Holder062.Invoke(SingletonHolder81.Invoke(StatusCombo));

            // Only names whose CategoryCombo property lookup equals the stored constant are added
            // to StatusCombo. Those same names are queued for the per-table probe below, which
            // follows the same rules as the first probe.
            foreach (string itemName in ItemNames)

            {

                if (PropertyReader.Invoke(CategoryCombo, itemName) == Constants.GetResourceId(31028))

                {

                    int statusIndex = ListAdder.Invoke(SingletonHolder81.Invoke(StatusCombo), itemName);

                    global::ListAdder.Invoke(matchingNames, itemName);

                }

            }

            string statusQuery = "";

            foreach (string matchingName in matchingNames)

            {

                statusQuery = Aligner.Call(ResourceStrings.GetKey(14340), BlockPool.Invoke(matchingName), ResourceStrings.GetKey(14371));

                using (DatabaseOpener.MsiDatabase statusDatabase = new DatabaseOpener.MsiDatabase(ComponentHolder111.Invoke(NameBox), (DatabaseOpener.OpenMode)Constants.GetResourceId(31032)))

                {

                    try

                    {

                        using (DatabaseOpener.TableDefinition statusTable = new DatabaseOpener.TableDefinition(statusDatabase.OpenView(statusQuery)))

                        {

                            if (StreamPump.Invoke(statusTable.Records) == 0)

                            {

                                Holder1052.Invoke(SingletonHolder81.Invoke(StatusCombo), matchingName);

                            }

                        }

                    }

                    catch (Exception)

                    {

                        Holder1052.Invoke(SingletonHolder81.Invoke(StatusCombo), matchingName);

                    }

                }

            }

            ControlTextSetter.Invoke(StatusLabel2, ExplorerSlot114.Call(ResourceStrings.GetKey(92914), (object)SharedHolder070.Invoke(SingletonHolder81.Invoke(StatusCombo))));

            SelfHolder08.Invoke(StatusCombo, Constants.GetResourceId(31036) != 0);

        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)

        {

            int tick = EnvironmentInfo.Call();

            Constants.GetResourceId(31040);

        }

        private void UpdateColumnSummary(object sender, DataGridViewCellEventArgs e)

        {

            // Nothing happens unless the grid's count of rows in the given state is above the
            // stored threshold.
            if (Holder21.Invoke(DataGrid, (DataGridViewElementStates)Constants.GetResourceId(31044)) > Constants.GetResourceId(31048))

            {

                ControlClearer.Invoke(outputBox);

                SelfHolder88.Invoke(outputBox, HighlightColor);

                int columnIndex = SelfHolder83.Invoke(SelfHolder67.Invoke(GridRowsAccessor.Invoke(DataGrid), Constants.GetResourceId(31052)));

                SelfHolder792.Invoke(LeftListBox, Constants.GetResourceId(31056));

                SelfHolder792.Invoke(RightListBox, Constants.GetResourceId(31060));

                ControlTextSetter.Invoke(PreviewGroup, ExplorerSlot114.Call(ResourceStrings.GetKey(92939), InstanceHolder1012.Invoke(CategoryCombo)));

                try

                {

                    int rowCount = RowCountGetter.Invoke(DataGrid);

                    int width = Constants.GetResourceId(31064), rowIndex;

                    string columnName = "";

                    // This first pass only measures. Each row's text is split on a separator array
                    // with one slot set from a stored code, and the longest first piece becomes
                    // the width. For example, names Id and ProductName give a width of 11.
                    for (rowIndex = Constants.GetResourceId(31068); rowIndex < rowCount; rowIndex += Constants.GetResourceId(31084))

                    {

                        string cellText = ValueReader.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(DataGrid), rowIndex));

                        char[] separators = Converter2.Create(Constants.GetResourceId(31072));

                        separators[Constants.GetResourceId(31076)] = (char)Constants.GetResourceId(31080);

                        columnName = SingletonHolder60.Invoke(cellText, separators).First();

                        if (StaticHolder043.Invoke(columnName) > width)

                        {

                            width = StaticHolder043.Invoke(columnName);

                        }

                    }

                    for (int index = Constants.GetResourceId(31088); index < rowCount; index += Constants.GetResourceId(31104))

                    {

                        object value = TextEncoder.Invoke(GridCellGetter.Invoke(DataGrid, index, columnIndex));

                        if (value != null)

                        {

                            // Values that pass this test are parsed as a DateTime and rewritten
                            // with a stored format string before they are shown.
                            if (InstanceHolder005.Call(DrawerPlinth.Invoke(value), QueueHolder.Call(NumberTypeInfo.Get())))

                            {

                                DateTime date = DateParser2.Call(BlockPool.Invoke(value));

                                value = InstanceHolder054.Call(ref date, ResourceStrings.GetKey(106));

                            }

                            RichTextBox box = outputBox;

                            string currentText = ComponentHolder111.Invoke(box);

                            // The width is negated before it goes into the format text. A negative
                            // alignment in a .NET composite format item pads on the right, so with
                            // width 11 each name would be left-justified in an 11-character
                            // column.
                            string format = StringFormatter.Call(ResourceStrings.GetKey(3591), (object)(-width), ResourceStrings.GetKey(74100));

                            string rowText = ValueReader.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(DataGrid), index));

                            char[] rowSeparators = Converter2.Create(Constants.GetResourceId(31092));

                            rowSeparators[Constants.GetResourceId(31096)] = (char)Constants.GetResourceId(31100);

                            // Each line is added by reading the whole box text and writing it back
                            // with the new line and a newline appended.
                            ControlTextSetter.Invoke(box, Aligner.Call(currentText, ExplorerSlot15.Call(format, System.Linq.Enumerable.First<string>((IEnumerable<string>)SingletonHolder60.Invoke(rowText, rowSeparators)), value), NewLineProvider.Call()));

                        }

                    }

                }

                catch (SystemException ex)

                {

                    // Only SystemException is caught here, and the message shows the exception's
                    // string form.
                    MessageBoxer.Call(BlockPool.Invoke(ex));

                }

            }

        }

        /// <summary>
        /// Builds the search state, resets the output and progress controls, and starts the search
        /// on a task; the method returns without waiting for it.
        /// </summary>
        private void BeginLoad(string columnName)

        {

            MainForm.ExportState4 state = new MainForm.ExportState4();

            state.ColumnName = columnName;

            state.Owner = this;

            string fileName = ComponentHolder111.Invoke(NameBox);

            state.RowCount = Constants.GetResourceId(31108);

            state.Filter = "";

            ControlClearer.Invoke(outputBox);

            SelfHolder88.Invoke(outputBox, TextColor);

            InstanceHolder17.Invoke(countLabel2, ColorFactory.Call());

            StatusTextSetter.Invoke(countLabel2, ExplorerSlot15.Call(ResourceStrings.GetKey(92984), fileName, state.ColumnName));

            ControlVisibility.Invoke(progressBar, Constants.GetResourceId(31112) != 0);

            LoginForm.Invoke(progressBar, Constants.GetResourceId(31116));

            StatusTextSetter.Invoke(statusLabel3, "");

            ControlEnabler.Invoke(FilterBox2, Constants.GetResourceId(31120) != 0);

            App.StatusUpdater.SetTextBoxStatus(FilterBox2, SharedInstanceHolder050.Call());

            // A new cancellation source replaces any earlier one held in the form's field, and its
            // token goes into the state object.
            cancellationSource = SelfHolder60.Call();

            state.CancelToken = TokenProvider.Invoke(cancellationSource);

            state.Source = new ScanSession();

            // The token and session must be set on the state before StartNew, because SearchTables
            // runs on that state object. FinishSearch is attached afterwards through the session's
            // ContinueOnSuccess call on the load task.
            state.LoadTask = StaticHolder133.Call().StartNew<int>(new Func<int>(state.SearchTables), state.CancelToken);

            Task continuation = state.Source.ContinueOnSuccess<int>(state.LoadTask, new Action(state.FinishSearch));

        }

    }

}
