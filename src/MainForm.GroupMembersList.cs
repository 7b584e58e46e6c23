namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        // Methods
        private void ExportMembers(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<string> members = InstanceHolder02.InvokeStatic();
            System.Text.StringBuilder builder = ExplorerSlot121.InvokeStatic();
            if (SharedInstanceHolder072.Invoke(GridRowsAccessor.Invoke(this.resultGrid)) > Ints.GetResourceId(43200))
            {
                if (ExplorerSlot110.InvokeStatic(ComponentHolder111.Invoke(this.directoryTarget), ResourceStrings.GetKey(33455)))
                {
                    System.DirectoryServices.AccountManagement.Principal selectedPrincipal = PrincipalCaster.CastToPrincipal(TextEncoder.Invoke(CellAccessor.Invoke(DocumentLens.Invoke(SelfHolder67.Invoke(GridRowsAccessor.Invoke(this.resultGrid), Ints.GetResourceId(43204))), ResourceStrings.GetKey(141313))));
                    ObjectConverter.Invoke(selectedPrincipal);
                    string groupName = BlockPool.Invoke(TextEncoder.Invoke(CellAccessor.Invoke(DocumentLens.Invoke(SelfHolder67.Invoke(GridRowsAccessor.Invoke(this.resultGrid), Ints.GetResourceId(43208))), ResourceStrings.GetKey(141313))));
                    System.DirectoryServices.AccountManagement.PrincipalContext context = SelfHolder03.InvokeStatic((System.DirectoryServices.AccountManagement.ContextType)Ints.GetResourceId(43212));
                    try
                    {
                        System.DirectoryServices.AccountManagement.GroupPrincipal group = InstanceHolder021.InvokeStatic(context, groupName);
                        try
                        {
                            if (group != null)
                            {
                                try
                                {
                                    System.Collections.Generic.IEnumerator<System.DirectoryServices.AccountManagement.Principal> memberEnumerator = EnumeratorFactory.Invoke(ProgressBarControl.Invoke(group, Ints.GetResourceId(43216) != 0));
                                    try
                                    {
                                        while (TextEditor.Invoke(memberEnumerator))
                                        {
                                            System.DirectoryServices.AccountManagement.Principal member = PaletteCache.Invoke(memberEnumerator);
                                            ListAdder.Invoke(members, InstanceHolder126.Invoke(member));
                                        }
                                    }
                                    finally
                                    {
                                        if (memberEnumerator != null)
                                        {
                                            Holder143.Invoke(memberEnumerator);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        finally
                        {
                            if (group != null)
                            {
                                Holder143.Invoke(group);
                            }
                        }
                    }
                    finally
                    {
                        if (context != null)
                        {
                            Holder143.Invoke(context);
                        }
                    }
                    Holder50.Invoke(members);
                    System.Text.StringBuilder summary = StringBuilderAppender2.Invoke(builder, ResourceStrings.GetKey(141378), StringFormatter.InvokeStatic((object) ListCounter.Invoke(members), NewLineProvider.InvokeStatic(), NewLineProvider.InvokeStatic()));
                    System.Collections.Generic.List<string>.Enumerator nameEnumerator = ListEnumeratorFactory.Invoke(members);
                    try
                    {
                        while (SharedInstanceHolder063.InvokeStatic(ref nameEnumerator))
                        {
                            string memberName = EnumeratorCurrent2.InvokeStatic(ref nameEnumerator);
                            System.Text.StringBuilder appended = StringBuilderAppender.Invoke(builder, StaticHolder123.InvokeStatic(memberName, NewLineProvider.InvokeStatic()));
                        }
                    }
                    finally
                    {
                        nameEnumerator.Dispose();
                    }
                    ControlTextSetter.Invoke(this.outputBox2, BlockPool.Invoke(builder));
                }
            }
        }

        private void SelectGridRow(object sender, System.EventArgs e)
        {
            if (this.resultGrid != null)
            {
                try
                {
                    OnResultCellClick(this.resultGrid, SharedInstanceHolder087.InvokeStatic(Ints.GetResourceId(43220), RowValueReader.Invoke(GridSelectionReader.Invoke(this.resultGrid))));
                }
                catch (System.Exception exception)
                {
                    MessageBoxer.InvokeStatic(InstanceHolder068.InvokeStatic(ResourceStrings.GetKey(74669), exception));
                }
            }
        }

        private void HandleGridCellMouse(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            int startRow = ExplorerSlot110.InvokeStatic(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.resultGrid), Ints.GetResourceId(43224)))), ResourceStrings.GetKey(3070)) ? Ints.GetResourceId(43232) : Ints.GetResourceId(43228);
            int rowCount = RowCountGetter.Invoke(this.resultGrid);
            for (int rowIndex = startRow; rowIndex < rowCount; rowIndex += Ints.GetResourceId(43236))
            {
                InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(this.resultGrid), rowIndex))), SelfHolder392.InvokeStatic());
            }
            if (SelectedItemGetter.Invoke(this.resultGrid) != null)
            {
                InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(this.resultGrid))), (int) Holder05.Invoke(this.resultGrid) == Ints.GetResourceId(43240) ? AscendingSortProvider.InvokeStatic() : ReadyMessages.InvokeStatic());
            }
        }

        private void UpdateControlStates(object sender, System.EventArgs e)
        {
            SelfHolder08.Invoke(this.directoryTarget, Ints.GetResourceId(43244) != 0);
            SelfHolder792.Invoke(this.directoryTarget, Ints.GetResourceId(43248));
            SelfHolder08.Invoke(this.logSourceGroup, Ints.GetResourceId(43252) != 0);
            SelfHolder08.Invoke(this.domainCombo, Ints.GetResourceId(43256) != 0);
            SelfHolder792.Invoke(this.domainCombo, Ints.GetResourceId(43260));
            SelfHolder08.Invoke(this.filterOptionsGroup, Ints.GetResourceId(43264) != 0);
            Enabling.Invoke(this.filterCheck, Ints.GetResourceId(43268) != 0);
            Enabling.Invoke(this.cancelButton, Ints.GetResourceId(43272) != 0);
            Enabling.Invoke(this.logSaveButton, Ints.GetResourceId(43276) != 0);
            Enabling.Invoke(this.groupNameBox, Ints.GetResourceId(43280) != 0);
            ControlTextSetter.Invoke(this.logListGroup, ResourceStrings.GetKey(33789));
            SelfHolder08.Invoke(this.loadButton, Ints.GetResourceId(43284) != 0);
            SelfHolder08.Invoke(this.browseButton2, Ints.GetResourceId(43288) != 0);
            GridDataSourceSetter.Invoke(this.resultGrid, ComponentHolder051.Payload);
            Enabling.Invoke(this.resultGrid, Ints.GetResourceId(43292) != 0);
            ControlClearer.Invoke(this.logNotesText);
            SelfHolder88.Invoke(this.logNotesText, this.TextColor);
            Holder1132.Invoke(this.logNotesText, SelfHolder392.InvokeStatic());
            ControlClearer.Invoke(this.outputBox2);
            SelfHolder88.Invoke(this.outputBox2, this.TextColor);
            Enabling.Invoke(this.outputBox2, Ints.GetResourceId(43296) != 0);
            Enabling.Invoke(this.leftPanel, Ints.GetResourceId(43300) != 0);
            Enabling.Invoke(this.filterPanel, Ints.GetResourceId(43304) != 0);
            Enabling.Invoke(this.fourthPanel, Ints.GetResourceId(43308) != 0);
            Enabling.Invoke(this.logListPanel, Ints.GetResourceId(43312) != 0);
            SelfHolder88.Invoke(this.fifthPanel, this.HighlightColor2);
            Enabling.Invoke(this.logAutoScrollCheckBox, Ints.GetResourceId(43316) != 0);
            Enabling.Invoke(this.fourthButtonD, Ints.GetResourceId(43320) != 0);
            Enabling.Invoke(this.addButton2, Ints.GetResourceId(43324) != 0);
            Enabling.Invoke(this.fourthButtonB, Ints.GetResourceId(43328) != 0);
            Enabling.Invoke(this.firstButton, Ints.GetResourceId(43332) != 0);
            Enabling.Invoke(this.detailsButton, Ints.GetResourceId(43336) != 0);
            Enabling.Invoke(this.browseButton3, Ints.GetResourceId(43340) != 0);
            Enabling.Invoke(this.logoPicture2, Ints.GetResourceId(43344) != 0);
            ControlTextSetter.Invoke(this.hintLabel, "");
            StatusTextSetter.Invoke(this.statusLabel3, "");
            InstanceHolder17.Invoke(this.statusLabel3, BackColorSource.InvokeStatic());
            this.SetStatusText(ResourceStrings.GetKey(29012), Captions.InvokeStatic());
        }

        private void HandleGroupChanged(object sender, System.EventArgs e)
        {
            if (ArgumentLength.Invoke(this.FilterBox) != Ints.GetResourceId(43348))
            {
                Preferences.Invoke(this.FilterBox, ExplorerSlot114.InvokeStatic(ResourceStrings.GetKey(141437), ComponentHolder111.Invoke(this.FilterBox)));
                RefreshGroupMembers(this.FilterBox, e);
            }
        }

        private void HandleUsersRadioChanged(object sender, System.EventArgs e)
        {
            if (SelfHolder48.Invoke(this.descendingRadio))
            {
                this.PopulateGroupCombo();
                this.UpdateControlStates(this, ExplorerSlot51.InvokeStatic());
                SelfHolder792.Invoke(this.FilterBox, Ints.GetResourceId(43352));
            }
        }

        private void HandleGroupsRadioChanged(object sender, System.EventArgs e)
        {
            if (SelfHolder48.Invoke(this.ascendingRadio))
            {
                this.InitializeSearchControls();
                this.UpdateControlStates(this, ExplorerSlot51.InvokeStatic());
                SelfHolder792.Invoke(this.FilterBox, Ints.GetResourceId(43356));
            }
        }

        private void PopulateGroupCombo()
        {
            System.Collections.Generic.List<string> items;
            System.Collections.Generic.List<string> scopes = InstanceHolder02.InvokeStatic();
            ListAdder.Invoke(scopes, ResourceStrings.GetKey(137502));
            ListAdder.Invoke(scopes, ResourceStrings.GetKey(97269));
            items = scopes;
            Holder062.Invoke(SingletonHolder81.Invoke(this.FilterBox));
            ResponseWriter.Invoke(SingletonHolder81.Invoke(this.FilterBox), SelfHolder78.Invoke(items));
            SelfHolder792.Invoke(this.FilterBox, Ints.GetResourceId(43360));
            Holder1132.Invoke(this.descendingRadio, ExplorerSlot106.InvokeStatic());
            Holder1132.Invoke(this.logSummaryGroup, ExplorerSlot106.InvokeStatic());
            ControlTextSetter.Invoke(this.logSummaryGroup, StringFormatter.InvokeStatic(ResourceStrings.GetKey(141496), (object) SharedHolder070.Invoke(SingletonHolder81.Invoke(this.FilterBox)), ResourceStrings.GetKey(81508)));
        }
    }
}
