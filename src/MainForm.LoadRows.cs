/*
 * Builds a results grid from a WMI query against either a host name or the current label. Each
 * returned object becomes one row of a DataTable, skipping repeats of the same key property. The
 * table is bound to the grid and navigator through a new BindingSource. When enough rows arrive,
 * it sets up sorting, column sizes and paging, then simulates a cell click. Status labels, timing
 * text and focus are updated whether or not the query failed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : Form
	{
		private void LoadRows()
		{
			// A zero search mode, or an empty host name, leaves the target empty. The current
			// label is then used only if the selected item's text matches it. Otherwise the method
			// returns before touching any UI or state.
			string m = searchMode==0? "" : hostName; 
			if (m=="")
			{
				if (string.Equals(selectedItem.Text, AppSettings.CurrentLabel, (StringComparison) Constants.GetResourceId(36412)))
				{
					m = AppSettings.CurrentLabel;
				}
				else
				{
					return;
				}
			}

			
			// intTemp later receives the grid's row count for the timing message. If the query
			// throws before that, the starting value is what gets reported.
			int intTemp = Constants.GetResourceId(36416);
			int intRow = Constants.GetResourceId(36420);
			// Used as a set of keys already seen: the stored values are always empty and strPrev
			// is never read.
			Dictionary<string, string> htProc = new Dictionary<string, string>();
			string strPrev = "";
			string strError = null;

			DataTable dtResults = new DataTable();
			// The Id column's type is resolved by name at runtime, unlike the other columns.
			DataColumn dcol_Id = dtResults.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
			DataColumn dcol_Key = dtResults.Columns.Add(ResourceStrings.GetKey(126014), typeof(string));
			DataColumn dcol_Value1 = dtResults.Columns.Add(ResourceStrings.GetKey(126029), typeof(string));
			DataColumn dcol_Value2 = dtResults.Columns.Add(ResourceStrings.GetKey(126046), typeof(string));
			DataColumn dcol_Date = dtResults.Columns.Add(ResourceStrings.GetKey(126067), typeof(DateTime));
			DataColumn dcol_Value3 = dtResults.Columns.Add(ResourceStrings.GetKey(126084), typeof(string));
			DataColumn dcol_Value4 = dtResults.Columns.Add(ResourceStrings.GetKey(9518), typeof(string));
			DataColumn dcol_Value5 = dtResults.Columns.Add(ResourceStrings.GetKey(93121), typeof(string));
			
			// Each load replaces Loader with a fresh paging source before any rows exist.
			Loader = new PageSource();
			Loader.RefreshPaging();
			
			ConfigureToolbar();
			DataGridView dgvGrid = resultsGrid3;
			// Old columns are removed so the columns generated from the new DataTable binding
			// replace them.
			dgvGrid.Columns.Clear();
			
			// Lets start fresh
			FilterText2 = "";
			dgvGrid.AutoSizeRowsMode = (DataGridViewAutoSizeRowsMode) Constants.GetResourceId(36424);
			
			ExecutionTimer.RestartTimer();
			loadButton.Visible = Constants.GetResourceId(36428) != 0;
			statusLabel3.Text = "";
			SetStatusText(ResourceStrings.GetKey(126099), Color.Blue);
			messageLabel.ForeColor = Color.Blue;
			messageLabel.Text = ResourceStrings.GetKey(103077);
			
			try
			{
				ManagementObjectCollection objectsProcess = LicenseManager.QueryWmi(m, ResourceStrings.GetKey(126208), ResourceStrings.GetKey(126273), Constants.GetResourceId(36432) != 0);
				
				foreach (ManagementObject objectProcess in objectsProcess)
				{
					// Only the first object with a given key property adds a row; later duplicates
					// are skipped.
					if (!htProc.TryGetValue(Convert.ToString(objectProcess[ResourceStrings.GetKey(126014)]), out strPrev))
					{
						htProc[Convert.ToString(objectProcess[ResourceStrings.GetKey(126014)])] = "";
						
						DataRow drowRow = dtResults.NewRow();
						// The counter is incremented before formatting, so each added row gets the
						// next value rather than the starting one.
						drowRow[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), intRow += Constants.GetResourceId(36436));
						drowRow[ResourceStrings.GetKey(126014)] = objectProcess[ResourceStrings.GetKey(126014)];
						drowRow[ResourceStrings.GetKey(126029)] = objectProcess[ResourceStrings.GetKey(126029)];
						// This column is filled from a different property name than the one that
						// names the column, as is the column at the later mapping.
						drowRow[ResourceStrings.GetKey(126046)] = objectProcess[ResourceStrings.GetKey(126334)];
						string strCreated = Convert.ToString(objectProcess[ResourceStrings.GetKey(126067)]);
						// Convert.ToString turns a null property into an empty string, so a
						// missing creation time leaves the cell DBNull. A present value is parsed
						// from the WMI DMTF datetime format.
						if (!string.IsNullOrEmpty(strCreated))
						{
							DateTime dtCreated = ManagementDateTimeConverter.ToDateTime(strCreated);
							drowRow[ResourceStrings.GetKey(126067)] = dtCreated;
						}
						drowRow[ResourceStrings.GetKey(126084)] = objectProcess[ResourceStrings.GetKey(126363)];
						drowRow[ResourceStrings.GetKey(9518)] = objectProcess[ResourceStrings.GetKey(9518)];
						drowRow[ResourceStrings.GetKey(93121)] = objectProcess[ResourceStrings.GetKey(93121)];
						
						dtResults.Rows.Add(drowRow);
					}
				}
								
				// What you need to bind the dataGridView
				Bindings = new BindingSource();
				Bindings.DataSource = dtResults;
				
				// Connect the grid to the binding source
				dgvGrid.DataSource = Bindings;
				
				// Bind Navigator to the grid
				navigator2.BindingSource = Bindings;
				
				intTemp = dgvGrid.Rows.Count;
				// Grid, panel, sort and paging setup happens only above this row threshold.
				// Otherwise the panels keep their previous enabled state.
				if (intTemp > Constants.GetResourceId(36440))
				{
					dgvGrid.Enabled = Constants.GetResourceId(36444) != 0;
					dgvGrid.RowTemplate.Height = Constants.GetResourceId(36448);
					
					FilterPanel.Enabled = Constants.GetResourceId(36452) != 0;
					FooterPanel2.Enabled = Constants.GetResourceId(36456) != 0;
					GridPanel.Enabled = Constants.GetResourceId(36460) != 0;
					footerPanel.Enabled = Constants.GetResourceId(36464) != 0;
					
					// Sort preference
					SortColumn = ResourceStrings.GetKey(126014);
					// The first header to recolor depends on the type of one checked column. From
					// there, headers are reset to black with a constant step, clearing any earlier
					// sort highlight.
					int intStart = Convert.ToString(dgvGrid.Columns[Constants.GetResourceId(36468)].ValueType) == ResourceStrings.GetKey(3070) ? Constants.GetResourceId(36476) : Constants.GetResourceId(36472);
					for (int intColumns = dgvGrid.ColumnCount, intCol = intStart; intCol < intColumns; intCol += Constants.GetResourceId(36480))
					{
						dgvGrid.Columns[intCol].HeaderCell.Style.ForeColor = Color.Black;
					}
					
					bool boolSortDir = (dgvGrid.SortedColumn != null ? Constants.GetResourceId(36488) : Constants.GetResourceId(36484)) != 0;
					if (!boolSortDir)
					{
						// The explicit sort on SortColumn runs only when the flag above is false.
						// That flag is derived from whether the grid already has a sorted column.
						dgvGrid.Sort(dgvGrid.Columns[SortColumn], (System.ComponentModel.ListSortDirection) Constants.GetResourceId(36492));
					}
					
					if (dgvGrid.SortedColumn != null)
					{
						dgvGrid.SortedColumn.HeaderCell.Style.ForeColor = Color.Red;
					}
					
					dgvGrid.Columns[ResourceStrings.GetKey(6583)].Visible = Constants.GetResourceId(36496) != 0;
					dgvGrid.Columns[ResourceStrings.GetKey(126014)].AutoSizeMode = (DataGridViewAutoSizeColumnMode) Constants.GetResourceId(36500);
					dgvGrid.Columns[ResourceStrings.GetKey(126029)].AutoSizeMode = (DataGridViewAutoSizeColumnMode) Constants.GetResourceId(36504);
					dgvGrid.Columns[ResourceStrings.GetKey(126046)].AutoSizeMode = (DataGridViewAutoSizeColumnMode) Constants.GetResourceId(36508);
					dgvGrid.Columns[ResourceStrings.GetKey(126067)].AutoSizeMode = (DataGridViewAutoSizeColumnMode) Constants.GetResourceId(36512);
					dgvGrid.Columns[ResourceStrings.GetKey(126067)].DefaultCellStyle.Format = ResourceStrings.GetKey(9817);
					dgvGrid.Columns[ResourceStrings.GetKey(126084)].AutoSizeMode = (DataGridViewAutoSizeColumnMode) Constants.GetResourceId(36516);
					dgvGrid.Columns[ResourceStrings.GetKey(9518)].AutoSizeMode = (DataGridViewAutoSizeColumnMode) Constants.GetResourceId(36520);
					dgvGrid.Columns[ResourceStrings.GetKey(93121)].AutoSizeMode = (DataGridViewAutoSizeColumnMode) Constants.GetResourceId(36524);
					
					Loader.PageSize2 = Constants.GetResourceId(36528);
					
					// A synthetic click event at constant coordinates runs the normal cell-click
					// handling without user input.
					HandleCellClick(dgvGrid, new DataGridViewCellEventArgs(Constants.GetResourceId(36532), Constants.GetResourceId(36536)));
				}
			}
			catch (Exception ex)
			{
				// The exception is swallowed; its message is kept so the cleanup below still runs
				// and the error shows in the status.
				strError = ex.Message;
			}
			
			messageLabel.Text = "";
			statusLabel3.Text = ExecutionTimer.BuildTimingMessage(intTemp);
			loadButton.Visible = Constants.GetResourceId(36540) != 0;
			
			// Focus moves from the composite control to its inner Value2 part, whichever of the
			// two had focus.
			if (SecondarySearchBox.Focused)
			{
				SecondarySearchBox.Value2.Focus();
			}
			else if (selectedItem.Focused)
			{
				selectedItem.Value2.Focus();
			}
			
			// The status turns red with the error message, or green when no exception occurred.
			if (strError != null)
			{
				SetStatusText(strError, Color.Red);
			}
			else
			{
				SetStatusText(ResourceStrings.GetKey(29012), Color.Green);
			}
		}
	}
}
