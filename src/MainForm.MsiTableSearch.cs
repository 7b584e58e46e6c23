namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private sealed partial class ExportState4
        {
            public int SearchTables()
            {
                System.Type installerType;
                WindowsInstaller.Installer installer;
                WindowsInstaller.Database database;
                string tableName;
                WindowsInstaller.View view;
                System.Data.DataTable table;
                WindowsInstaller.Record nameRecord, typeRecord, record;
                int columnIndex;
                string columnName, columnType;
                System.Data.DataRow newRow;
                int fieldIndex;
                System.Data.DataRow row;
                System.Data.DataColumn column;
                string cellText, headerName;
                MainForm.ExportState4.HighlightContext context;
                try
                {
                    context = new MainForm.ExportState4.HighlightContext();
                    context.Parent = this;
                    installerType = AlertTrove.Invoke(ResourceStrings.GetKey(90156));
                    installer = InstallerCast.CastToInstaller(ComActivator2.Invoke(installerType));
                    database = DatabaseOpener2.Call(installer, ComponentHolder111.Call(Owner.NameBox), (object)Constants.GetResourceId(98876));
                    context.OutputBox = FrameSlot.Invoke();
                    System.Collections.Generic.List<string>.Enumerator tables = ListEnumeratorFactory.Call(Owner.ColumnNames);
                    try
                    {
                        while (SharedInstanceHolder063.Invoke(ref tables))
                        {
                            tableName = EnumeratorCurrent2.Invoke(ref tables);
                            if (DispatchRoot.Invoke(ref CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Invoke(ref CancelToken);
                                }
                                catch (System.OperationCanceledException)
                                {
                                    return Constants.GetResourceId(98880);
                                }
                            }
                            view = ViewOpener.Call(database, StaticHolder123.Invoke(ResourceStrings.GetKey(84854), tableName));
                            XmlSchemaLoader.Call(view, ComponentHolder088.InstallRecord);
                            table = Holder1012.Invoke();
                            nameRecord = ByteReader.Call(view, (WindowsInstaller.MsiColumnInfo)Constants.GetResourceId(98884));
                            typeRecord = ByteReader.Call(view, (WindowsInstaller.MsiColumnInfo)Constants.GetResourceId(98888));
                            record = SelfHolder412.Call(view);
                            columnIndex = Constants.GetResourceId(98892);
                            string typeCode;
                            while (columnIndex < RecordFieldCount.Call(nameRecord) + Constants.GetResourceId(98912))
                            {
                                if (DispatchRoot.Invoke(ref CancelToken))
                                {
                                    try
                                    {
                                        CancelThrow.Invoke(ref CancelToken);
                                    }
                                    catch (System.OperationCanceledException)
                                    {
                                        return Constants.GetResourceId(98896);
                                    }
                                }
                                columnName = ResolverChain.Call(nameRecord, columnIndex);
                                columnType = ResolverChain.Call(typeRecord, columnIndex);
                                if ((typeCode = StringLower.Call(StringReplacer.Call(columnType, Constants.GetResourceId(98900), Constants.GetResourceId(98904)))) != null)
                                {
                                    if (ExplorerSlot110.Invoke(typeCode, ResourceStrings.GetKey(404269)))
                                    {
                                        Holder48.Call(StaticHolder030.Call(table), columnName, QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle()));
                                    }
                                    else if (ExplorerSlot110.Invoke(typeCode, ResourceStrings.GetKey(357442)))
                                    {
                                        Holder48.Call(StaticHolder030.Call(table), columnName, QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle()));
                                    }
                                    else if (ExplorerSlot110.Invoke(typeCode, ResourceStrings.GetKey(404272)))
                                    {
                                        Holder48.Call(StaticHolder030.Call(table), columnName, QueueHolder.Invoke(Int32HandleGetter.GetInt32Handle()));
                                    }
                                    else if (ExplorerSlot110.Invoke(typeCode, ResourceStrings.GetKey(379282)))
                                    {
                                        Holder48.Call(StaticHolder030.Call(table), columnName, QueueHolder.Invoke(StreamHandleGetter.GetStreamTypeHandle()));
                                    }
                                }
                                columnIndex += Constants.GetResourceId(98908);
                            }
                            WindowsInstaller.Record nextRecord;
                            for (; record != null; record = nextRecord)
                            {
                                newRow = RowCreator.Call(table);
                                fieldIndex = Constants.GetResourceId(98916);
                                while (fieldIndex < RowCounter.Call(StaticHolder030.Call(table)))
                                {
                                    if (InstanceHolder005.Invoke(SharedHolder075.Call(SelfHolder622.Call(StaticHolder030.Call(table), fieldIndex)), QueueHolder.Invoke(StringHandleGetter.GetStringTypeHandle())))
                                    {
                                        Holder118.Call(newRow, fieldIndex, ResolverChain.Call(record, fieldIndex + Constants.GetResourceId(98920)));
                                    }
                                    fieldIndex += Constants.GetResourceId(98924);
                                }
                                ConfigLedger.Call(InstanceHolder08.Call(table), newRow);
                                nextRecord = SelfHolder412.Call(view);
                            }
                            System.Collections.IEnumerator rows = SingletonHolder120.Call(InstanceHolder08.Call(table));
                            try
                            {
                                while (TextEditor.Call(rows))
                                {
                                    row = DataRowCast.CastToDataRow(Current2.Call(rows));
                                    if (DispatchRoot.Invoke(ref CancelToken))
                                    {
                                        try
                                        {
                                            CancelThrow.Invoke(ref CancelToken);
                                        }
                                        catch (System.OperationCanceledException)
                                        {
                                            return Constants.GetResourceId(98928);
                                        }
                                    }
                                    System.Collections.IEnumerator columns = SingletonHolder120.Call(StaticHolder030.Call(table));
                                    try
                                    {
                                        while (TextEditor.Call(columns))
                                        {
                                            column = DataColumnCast.CastToDataColumn(Current2.Call(columns));
                                            if (DispatchRoot.Invoke(ref CancelToken))
                                            {
                                                try
                                                {
                                                    CancelThrow.Invoke(ref CancelToken);
                                                }
                                                catch (System.OperationCanceledException)
                                                {
                                                    return Constants.GetResourceId(98932);
                                                }
                                            }
                                            cellText = BlockPool.Call(InstanceHolder31.Call(row, column));
                                            headerName = BlockPool.Call(column);
                                            if (RadioHolder.Call(cellText, ColumnName, Constants.GetResourceId(98936), (System.StringComparison)Constants.GetResourceId(98940)) != Constants.GetResourceId(98944))
                                            {
                                                if (EmptyChecker.Invoke(Filter, tableName))
                                                {
                                                    if (RowCount > Constants.GetResourceId(98948))
                                                    {
                                                        System.Windows.Forms.RichTextBox separatorBox = context.OutputBox;
                                                        ControlTextSetter.Call(separatorBox, StaticHolder123.Invoke(ComponentHolder111.Call(separatorBox), NewLineProvider.Invoke()));
                                                    }
                                                    System.Windows.Forms.RichTextBox headerBox = context.OutputBox;
                                                    ControlTextSetter.Call(headerBox, Aligner.Invoke(ComponentHolder111.Call(headerBox), ExplorerSlot114.Invoke(ResourceStrings.GetKey(404275), tableName), NewLineProvider.Invoke()));
                                                    Filter = tableName;
                                                }
                                                RowCount += Constants.GetResourceId(98952);
                                                System.Windows.Forms.RichTextBox matchBox = context.OutputBox;
                                                ControlTextSetter.Call(matchBox, Aligner.Invoke(ComponentHolder111.Call(matchBox), ExplorerSlot15.Invoke(ResourceStrings.GetKey(404312), headerName, cellText), NewLineProvider.Invoke()));
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        System.IDisposable columnsDisposable = DisposableCast.TryCastToIDisposable(columns);
                                        if (columnsDisposable != null)
                                        {
                                            Holder143.Call(columnsDisposable);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                System.IDisposable rowsDisposable = DisposableCast.TryCastToIDisposable(rows);
                                if (rowsDisposable != null)
                                {
                                    Holder143.Call(rowsDisposable);
                                }
                            }
                        }
                    }
                    finally
                    {
                        tables.Dispose();
                    }
                    Source.RunDetached(new System.Action(context.HighlightMatches));
                }
                catch (System.Exception ex)
                {
                    MessageBoxer.Invoke(ExceptionMessageReader.Call(ex));
                }
                return Constants.GetResourceId(98956);
            }

            public void FinishSearch()
            {
                LoginForm.Call(Owner.progressBar, Constants.GetResourceId(98960));
                ControlVisibility.Call(Owner.progressBar, Constants.GetResourceId(98964) != 0);
                App.StatusUpdater.StopUpdates();
                ControlEnabler.Call(Owner.FilterBox2, Constants.GetResourceId(98968) != 0);
                Owner.cancellationSource = Holder44.TokenSource;
                if (HashRing.Call(LoadTask) == Constants.GetResourceId(98972))
                {
                    SelfHolder08.Call(Owner.loadButton, Constants.GetResourceId(98976) != 0);
                    SelfHolder08.Call(Owner.browseButton2, Constants.GetResourceId(98980) != 0);
                }
                if (HashRing.Call(LoadTask) != Constants.GetResourceId(98984))
                {
                    LicenseManager.StatusGroupBox = Owner.PreviewGroup;
                    if (RowCount > Constants.GetResourceId(98988))
                    {
                        System.Windows.Forms.GroupBox groupBox = Owner.PreviewGroup;
                        string format = ResourceStrings.GetKey(5646);
                        object[] args = ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(98992));
                        args[Constants.GetResourceId(98996)] = (object)RowCount;
                        args[Constants.GetResourceId(99000)] = RowCount == Constants.GetResourceId(99004) ? ResourceStrings.GetKey(5837) : ResourceStrings.GetKey(5826);
                        args[Constants.GetResourceId(99008)] = RtbTextReader.Call(Owner.outputBox);
                        args[Constants.GetResourceId(99012)] = (object)LicenseManager.LicenseKeyOffset;
                        args[Constants.GetResourceId(99016)] = (object)RowCount;
                        ControlTextSetter.Call(groupBox, SingletonHolder65.Invoke(format, args));
                    }
                    else
                    {
                        ControlTextSetter.Call(Owner.PreviewGroup, StringFormatter2.Invoke(ResourceStrings.GetKey(73649), (object)RowCount, RowCount == Constants.GetResourceId(99020) ? ResourceStrings.GetKey(5837) : ResourceStrings.GetKey(5826), ColumnName));
                    }
                }
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
            }

            private sealed partial class HighlightContext
            {
                public MainForm.ExportState4 Parent;
                public System.Windows.Forms.RichTextBox OutputBox;
            }
        }
    }
}
