using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void ApplyOptions(object sender, EventArgs e)
        {
            string result = QueryEventLogs("");
            if (!ReadyCheck.Call())
            {
                return;
            }
            if (ArgumentLength.Invoke(fileTypeCombo) != Ints.Value(27356))
            {
                StartQueries(result);
                Enabling.Invoke(detailsGroup2, Ints.Value(27360) != 0);
            }
            Enabling.Invoke(optionsGroup2, Ints.Value(27364) != 0);
            Enabling.Invoke(contentPanel2, Ints.Value(27368) != 0);
            Enabling.Invoke(hintLabel3, Ints.Value(27372) != 0);
            Enabling.Invoke(resultsGrid2, Ints.Value(27376) != 0);
            Enabling.Invoke(notesBox, Ints.Value(27380) != 0);
            SelfHolder88.Invoke(footerPanel2, HighlightColor2);
            SelfHolder88.Invoke(rightPanel, HighlightColor2);
            SelfHolder88.Invoke(headerPanel, HighlightColor2);
            SelfHolder88.Invoke(buttonPanel, HighlightColor2);
            SelfHolder08.Invoke(queryTextBox, Ints.Value(27384) != 0);
            ControlTextSetter.Invoke(lastRunLabel, StringFormatter.Call(ResourceStrings.GetKey(81505), (object)SharedHolder070.Invoke(SingletonHolder81.Invoke(levelComboBox)), ResourceStrings.GetKey(81508)));
            if (SharedHolder070.Invoke(SingletonHolder81.Invoke(levelComboBox)) > Ints.Value(27388))
            {
                SelfHolder08.Invoke(levelComboBox, Ints.Value(27392) != 0);
                SelfHolder792.Invoke(levelComboBox, Ints.Value(27396));
            }
            ControlTextSetter.Invoke(statusTextLabel, StringFormatter.Call(ResourceStrings.GetKey(81505), (object)SharedHolder070.Invoke(SingletonHolder81.Invoke(groupCombo)), ResourceStrings.GetKey(81508)));
            if (SharedHolder070.Invoke(SingletonHolder81.Invoke(groupCombo)) > Ints.Value(27400))
            {
                SelfHolder08.Invoke(groupCombo, Ints.Value(27404) != 0);
                SelfHolder792.Invoke(groupCombo, Ints.Value(27408));
            }
            SelfHolder08.Invoke(categoryCombo, Ints.Value(27412) != 0);
            SelfHolder792.Invoke(categoryCombo, Ints.Value(27416));
            Enabling.Invoke(limitTextBox, Ints.Value(27420) != 0);
            SelfHolder08.Invoke(descriptionBox, Ints.Value(27424) != 0);
            SelfHolder08.Invoke(authorBox, Ints.Value(27428) != 0);
            Navigator.SetCalendarEnabled(Ints.Value(27432) != 0);
            SelfHolder08.Invoke(cancelQueryButton, Ints.Value(27436) != 0);
            SelfHolder08.Invoke(runQueryButton, Ints.Value(27440) != 0);
            ControlTextSetter.Invoke(keywordsBox, Aligner.Call(ResourceStrings.GetKey(77527), ComponentHolder111.Invoke(fileTypeCombo), ResourceStrings.GetKey(79168)));
            ControlClearer.Invoke(notesBox);
            GridDataSourceSetter.Invoke(resultsGrid2, ComponentHolder051.Payload);
            Navigator.ResetToToday();
            ControlClearer.Invoke(limitTextBox);
            ControlClearer.Invoke(queryTextBox);
            ControlClearer.Invoke(descriptionBox);
            Enabling.Invoke(descriptionBox, Ints.Value(27444) != 0);
            ControlClearer.Invoke(authorBox);
            Enabling.Invoke(authorBox, Ints.Value(27448) != 0);
            SelfHolder08.Invoke(loadButton, Ints.Value(27452) != 0);
            StatusTextSetter.Invoke(statusLabel3, "");
            InstanceHolder17.Invoke(statusLabel3, BackColorSource.Call());
            SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
            Enabling.Invoke(autoSaveCheck, Ints.Value(27456) != 0);
            Enabling.Invoke(exitButton, Ints.Value(27460) != 0);
            Enabling.Invoke(exportButton4, Ints.Value(27464) != 0);
            Enabling.Invoke(loadSettingsButton, Ints.Value(27468) != 0);
            Enabling.Invoke(newButton, Ints.Value(27472) != 0);
            if (ExplorerSlot110.Call(ComponentHolder111.Invoke(detailLabel3), ResourceStrings.GetKey(1827)))
            {
                SelfHolder08.Invoke(loadButton, Ints.Value(27476) != 0);
                SelfHolder08.Invoke(cancelQueryButton, Ints.Value(27480) != 0);
                SelfHolder08.Invoke(runQueryButton, Ints.Value(27484) != 0);
                Navigator.SetCalendarEnabled(Ints.Value(27488) != 0);
                SelfHolder08.Invoke(queryTextBox, Ints.Value(27492) != 0);
                SelfHolder08.Invoke(categoryCombo, Ints.Value(27496) != 0);
            }
        }

        private void RefreshStartDateRange(object sender, EventArgs e)
        {
            DateTime from = default;
            DateTime daySource = DateValueReader.Invoke(Navigator);
            int day = WriterHolder.Call(ref daySource);
            DateTime monthSource = DateValueReader.Invoke(Navigator);
            int month = DateTimeMonthConverter.Call(ref monthSource);
            DateTime yearSource = DateValueReader.Invoke(Navigator);
            RouterHolder.Call(ref from, day, month, DateTimeOrdinalConverter.Call(ref yearSource), Ints.Value(27500), Ints.Value(27504), Ints.Value(27508));
            ControlTextSetter.Invoke(descriptionBox, InstanceHolder054.Call(ref from, ResourceStrings.GetKey(9817)));
            Enabling.Invoke(descriptionBox, Ints.Value(27512) != 0);
            SelfHolder08.Invoke(browseButton2, Ints.Value(27516) != 0);
        }

        private void RefreshEndDateRange(object sender, EventArgs e)
        {
            DateTime from = default;
            DateTime daySource = DateValueReader.Invoke(Navigator);
            int day = WriterHolder.Call(ref daySource);
            DateTime monthSource = DateValueReader.Invoke(Navigator);
            int month = DateTimeMonthConverter.Call(ref monthSource);
            DateTime yearSource = DateValueReader.Invoke(Navigator);
            RouterHolder.Call(ref from, day, month, DateTimeOrdinalConverter.Call(ref yearSource), Ints.Value(27520), Ints.Value(27524), Ints.Value(27528));
            ControlTextSetter.Invoke(authorBox, InstanceHolder054.Call(ref from, ResourceStrings.GetKey(9817)));
            Enabling.Invoke(authorBox, Ints.Value(27532) != 0);
            SelfHolder08.Invoke(browseButton2, Ints.Value(27536) != 0);
        }

        private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            int rowIndex = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid2), Ints.Value(27540)))), ResourceStrings.GetKey(3070)) ? Ints.Value(27548) : Ints.Value(27544);
            for (int rowCount = RowCountGetter.Invoke(resultsGrid2); rowIndex < rowCount; rowIndex += Ints.Value(27552))
            {
                InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(RowAccessor.Invoke(InstanceHolder121.Invoke(resultsGrid2), rowIndex))), SelfHolder392.Call());
            }
            if (SelectedItemGetter.Invoke(resultsGrid2) != null)
            {
                InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(resultsGrid2))), (int)Holder05.Invoke(resultsGrid2) == Ints.Value(27556) ? AscendingSortProvider.Call() : ReadyMessages.Call());
            }
        }

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            InstanceHolder43.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(resultsGrid2), SharedInstanceHolder034.Invoke(e)), Ints.Value(27560) != 0);
            RichTextBox box = notesBox;
            string text = BlockPool.Invoke(TextEncoder.Invoke(CellAccessor.Invoke(DocumentLens.Invoke(SelfHolder782.Invoke(SelfHolder30.Invoke(resultsGrid2), SharedInstanceHolder034.Invoke(e))), ResourceStrings.GetKey(80417))));
            char[] chArray = Converter2.Create(Ints.Value(27564));
            chArray[Ints.Value(27568)] = (char)Ints.Value(27572);
            chArray[Ints.Value(27576)] = (char)Ints.Value(27580);
            chArray[Ints.Value(27584)] = (char)Ints.Value(27588);
            ControlTextSetter.Invoke(box, ZoneMarker.Invoke(text, chArray));
        }

        private void OnInputKeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressEventArgs keyArgs = e;
            int num;
            if (!InstanceHolder54.Call(KeyCharReader.Invoke(e)))
                num = (CharCheck.Call(KeyCharReader.Invoke(e)) ? 1 : 0) == Ints.Value(27592) ? 1 : 0;
            else
                num = Ints.Value(27596);
            SingletonHolder16.Invoke(keyArgs, num != 0);
            if (EmptyChecker.Call(ComponentHolder111.Invoke(limitTextBox), ""))
                SelfHolder08.Invoke(browseButton2, Ints.Value(27600) != 0);
        }
    }
}
