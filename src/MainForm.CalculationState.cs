namespace App
{
    public sealed partial class MainForm
    {
        private sealed partial class CalculationState
        {
            /// <summary>
            /// The background half of RunCalculation: runs the built query (Caption) through the
            /// log reader of the event log view (ExportContext.ReadLogRecords), which adds one row
            /// per record to ResultsTable with its level's icon, and returns its status code.
            /// </summary>
            public int LoadEvents()
            {
                ExportContext reader = new ExportContext();
                reader.SourceName = Caption;
                // The level icons go over in the order both classes declare them.
                reader.NormalImage = ErrorIcon;
                reader.HoverImage = StopIcon;
                reader.PressedImage = InfoIcon;
                reader.DisabledImage = DefaultIcon;
                reader.FocusImage = AuditSuccessIcon;
                reader.PageData = ResultsTable;
                reader.CancelSignal = CancelToken;
                return reader.ReadLogRecords();
            }

            /// <summary>
            /// Runs on the window's thread when LoadEvents has ended: stops the busy indicators
            /// that RunCalculation started, shows the rows in the grid, their count and the time
            /// the load took, and lays out the event columns when there are rows.
            /// </summary>
            public void ShowResults()
            {
                int rowCount = ResultsTable.Rows.Count;
                Owner.progressBar.Visible = false;
                Owner.QuinaryOption.IsActive = false;
                Grid.DataSource = ResultsTable;
                Owner.countLabel2.Text = rowCount.ToString();
                Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(rowCount);
                if (rowCount > 0 && Grid.Columns.Count >= 9)
                {
                    Owner.ConfigureColumns(ResultsTable);
                }
            }
        }
    }
}
