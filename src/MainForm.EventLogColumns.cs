/*
 * Labels and sizes the columns of the results grid for an event-log table, and updates hint text
 * when the file-type filter or search text changes. ConfigureColumns sets header text for grid
 * columns 0 to 7 from resource keys. It sets each column's minimum width from one of two sources:
 * the widest cell of a named table column (MeasureColumnWidth) or the width of one resource string
 * (MeasureHeaderWidth). Both measurers add the rendered width of a fixed padded sample string as a
 * margin. The two event handlers act only when the selected file type equals one resource string.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

namespace App
{
	public sealed partial class MainForm : Form 
	{
        /// <summary>
        /// Starts from a floor taken from Constants.GetResourceId(27248) and raises it to the
        /// widest rendered cell in the column named displayStyle, then adds the margin. With a
        /// floor of 100, a widest cell of 140 px and a margin of 60, it returns 200. An empty table
        /// returns the floor plus the margin.
        /// </summary>
        private int MeasureColumnWidth(DataTable eventLogTable, string displayStyle)
        {
            int colMinWidth = Constants.GetResourceId(27248);
            int rowTotalCount = eventLogTable.Rows.Count;
            string rowStringText = "";
            int fieldInPixel = Constants.GetResourceId(27252);
            Graphics dc = this.resultsGrid2.CreateGraphics();
            SizeF sizeF = dc.MeasureString("Message     ", this.resultsGrid2.Font);
            // The margin is the rendered width of "Message" plus trailing spaces, truncated to an
            // int.
            int cellLeftMargin = (int)(sizeF.Width);

            for (int row = 0; row < rowTotalCount; row++)
            {
                // Convert.ToString turns DBNull into an empty string, so null cells measure as
                // zero width.
                rowStringText = Convert.ToString(eventLogTable.Rows[row][displayStyle]);
                sizeF = dc.MeasureString(rowStringText, this.resultsGrid2.Font);
                fieldInPixel = (int)(sizeF.Width);
                if (fieldInPixel > colMinWidth)
                {
                    colMinWidth = fieldInPixel;
                }
            }
            return colMinWidth + cellLeftMargin;
        }
        /// <summary>
        /// Measures a single string, with no table involved, and adds the same margin that
        /// MeasureColumnWidth uses.
        /// </summary>
        private int MeasureHeaderWidth(string compareText)
        {
            Graphics dc = this.resultsGrid2.CreateGraphics();
            SizeF sizeF = dc.MeasureString("Message     ", this.resultsGrid2.Font);
            int cellLeftMargin = (int)(sizeF.Width);

            string rowStringText;
            int fieldInPixel;

            rowStringText = compareText;
            sizeF = dc.MeasureString(rowStringText, this.resultsGrid2.Font);
            fieldInPixel = (int)(sizeF.Width);

            return fieldInPixel + cellLeftMargin;
        }

        private void ConfigureColumns(DataTable eventLogTable)
        {
            DataGridViewColumn col;
            int colWidth;

            // Columns are addressed by position, so the grid needs at least nine columns before
            // this runs.
            col = this.resultsGrid2.Columns[0];
            col.HeaderText = ResourceStrings.GetKey(80254);
            // The width comes from a different resource string than the header text set on the
            // line above.
            colWidth = MeasureHeaderWidth(ResourceStrings.GetKey(80269));
            col.MinimumWidth = colWidth;

			col = this.resultsGrid2.Columns[1];
			col.HeaderText = ResourceStrings.GetKey(80284);
			colWidth = MeasureHeaderWidth(ResourceStrings.GetKey(80291));
			col.MinimumWidth = colWidth;

            col = this.resultsGrid2.Columns[2];
            col.HeaderText = ResourceStrings.GetKey(80304);
            colWidth = MeasureColumnWidth(eventLogTable, ResourceStrings.GetKey(80321));
			// A content-based width under 180 px is replaced by the width of a resource string,
			// and that width may be smaller or larger. For example, a measured width of 150 falls
			// back to the string's width.
			if (colWidth < 180)
			{
				colWidth = MeasureHeaderWidth(ResourceStrings.GetKey(80336));
			}
            col.MinimumWidth = colWidth;

			col = this.resultsGrid2.Columns[3];
			col.HeaderText = ResourceStrings.GetKey(80353);
			// Cells in column 3 are shown with a format string read from resource 9817.
			col.DefaultCellStyle.Format = ResourceStrings.GetKey(9817);
			colWidth = MeasureHeaderWidth(ResourceStrings.GetKey(80378));
			col.MinimumWidth = colWidth;

            col = this.resultsGrid2.Columns[4];
            col.HeaderText = ResourceStrings.GetKey(80417);
            colWidth = MeasureHeaderWidth(ResourceStrings.GetKey(80432));
			col.MinimumWidth = colWidth;

            col = this.resultsGrid2.Columns[5];
            col.HeaderText = ResourceStrings.GetKey(80521);
            colWidth = MeasureColumnWidth(eventLogTable, ResourceStrings.GetKey(80534));
			col.MinimumWidth = colWidth;

            col = this.resultsGrid2.Columns[6];
            col.HeaderText = ResourceStrings.GetKey(33492);
            colWidth = MeasureColumnWidth(eventLogTable, ResourceStrings.GetKey(80555));
			col.MinimumWidth = colWidth;

            col = this.resultsGrid2.Columns[7];
            col.HeaderText = ResourceStrings.GetKey(80580);
            colWidth = MeasureColumnWidth(eventLogTable, ResourceStrings.GetKey(80601));
			col.MinimumWidth = colWidth;

			// Column 8 gets no minimum width and takes up whatever width the other columns leave.
			this.resultsGrid2.Columns[8].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}

		private void OnSearchTextChanged(object sender, System.EventArgs e)
		{
			string currentLogType;
			// Convert.ToString gives an empty string, not null, for a missing selection, so the
			// Equals check below is what filters it out.
			if((currentLogType = Convert.ToString(this.fileTypeCombo.SelectedItem)) != null)
			{
				if(!currentLogType.Equals(ResourceStrings.GetKey(80628)))
				{
					return;
				}
				// The tooltip is set only for the matching type, and other types leave whatever
				// tooltip was set before.
				this.helpToolTip.SetToolTip(this.hintLabel6, ResourceStrings.GetKey(80645));

			}
		}

		private void OnFilterSelectionChanged(object sender, System.EventArgs e)
		{
			string currentLogType;
		
			if(this.fileTypeCombo.SelectedItem != null)
			{
				if(Convert.ToString(this.fileTypeCombo.SelectedItem).Equals(ResourceStrings.GetKey(80628)))
				{
					// The label is cleared and hidden first, and the cases below set only its
					// Text, so it stays hidden.
					this.hostStatusLabel.Text = "";
					this.hostStatusLabel.Visible = false;
					if((currentLogType = this.limitTextBox.Text) != null)
					{
						// Matching is exact and case-sensitive, and any other value, including an
						// empty one, leaves the label empty.
						switch(currentLogType)
						{
							default:
								return;
							case "startup":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81196);
								return;
							case "shutdown":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81247);
								return;
							case "crash":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81270);
								return;
							case "lastknowngoodconfiguration":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81283);
								return;
							case "ctrl-alt-del":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81306);
								return;
							case "logonuser":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81337);
								return;
							case "bsod":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81382);
								return;
							case "whoowns":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81423);
								return;
							case "backup":
								this.hostStatusLabel.Text = ResourceStrings.GetKey(81464);
								return;
						}
					}
				}
			}
		}
	}
}
