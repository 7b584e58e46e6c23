/*
 * Builds a table of installed products for the local machine or a remote host and shows it in a
 * paged, sortable grid. It first chooses the target machine, builds an eleven-column DataTable and
 * resets the paging, toolbar and status controls. It then scans the registry's uninstall subkeys
 * into a dictionary, runs a WMI query and turns each result into a row, adding the dictionary
 * value when the product name matches a key. The table is bound through one new BindingSource
 * shared by the grid and navigator, and the final timing and status messages are written on every
 * path past the early return.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Management;
using System.Windows.Forms;


namespace App
{
    public sealed partial class MainForm : Form
    {
		private void LoadInstalledPrograms()
		{
			// A nonzero searchMode targets hostName; otherwise the target starts empty and must be
			// resolved below.
			string computer = (searchMode != 0) ? hostName : "";

			if (computer == "")
			{
				// Only a selected item whose text matches AppSettings.CurrentLabel, ignoring case,
				// lets the load go on; any other selection returns before any control is changed.
				if (String.Equals(selectedItem.Text, AppSettings.CurrentLabel, StringComparison.CurrentCultureIgnoreCase))
					computer = AppSettings.CurrentLabel;
				else
					return;
			}

			string strServer = computer;
			int k = 0;
			int rowNumber = 0;

			DataTable dt = new DataTable();
			// Every column name here is reused as a row index below, so a name changed in one
			// place and not the other makes the row assignment throw.
			DataColumn col0 = dt.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));
			DataColumn col1 = dt.Columns.Add(ResourceStrings.GetKey(122146), typeof(string));
			DataColumn col2 = dt.Columns.Add(ResourceStrings.GetKey(122169), typeof(string));
			DataColumn col3 = dt.Columns.Add(ResourceStrings.GetKey(68869), typeof(string));
			DataColumn col4 = dt.Columns.Add(ResourceStrings.GetKey(942), typeof(string));
			DataColumn col5 = dt.Columns.Add(ResourceStrings.GetKey(51974), typeof(string));
			DataColumn col6 = dt.Columns.Add(ResourceStrings.GetKey(122190), typeof(long));
			DataColumn col7 = dt.Columns.Add(ResourceStrings.GetKey(122207), typeof(string));
			DataColumn col8 = dt.Columns.Add(ResourceStrings.GetKey(71220), typeof(string));
			DataColumn col9 = dt.Columns.Add(ResourceStrings.GetKey(122224), typeof(string));
			DataColumn col10 = dt.Columns.Add(ResourceStrings.GetKey(122245), typeof(string));

			// A fresh PageSource replaces the previous Loader before paging is refreshed, so no
			// state carries over from an earlier load.
			Loader = new PageSource();
			Loader.RefreshPaging();
			ConfigureToolbar();
			DataGridView grid = resultsGrid3;
			grid.Columns.Clear();
			FilterText2 = "";
			grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			ExecutionTimer.RestartTimer();
			// The button is disabled for the whole load and re-enabled at the end, which is still
			// reached when the WMI step fails because its exception is caught.
			loadButton.Enabled = false;
			statusLabel3.Text = "";
			SetStatusText(ResourceStrings.GetKey(122264), Color.Blue);
			messageLabel.ForeColor = Color.Blue;
			messageLabel.Text = ResourceStrings.GetKey(103077);

			// The dictionary maps each trimmed value that has the required prefix to a second
			// value read from the same subkey, which later fills the matching row's cell.
			Dictionary<string, string> dict = new Dictionary<string, string>();
			string uninstallPath = ResourceStrings.GetKey(122361);
			// Any registry exception ends the scan silently, keeping the entries added so far, and
			// the WMI query still runs.
			try
			{
				RegistryKey hKLM = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, strServer, RegistryView.Default);
				string[] subKeyNames = hKLM.OpenSubKey(uninstallPath).GetSubKeyNames();
				int i = 0;
				while (i < subKeyNames.Length)
				{
					string subKeyName = subKeyNames[i];
					string value = "";
					// Each subkey is read through a newly opened remote base key, joined onto the
					// uninstall path with separator strings.
					RegistryKey subKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, strServer, RegistryView.Default).OpenSubKey(String.Concat(uninstallPath, ResourceStrings.GetKey(2732), subKeyName, ResourceStrings.GetKey(122432)));
					string text = Convert.ToString(subKey.GetValue(ResourceStrings.GetKey(1830)));
					char[] array = new char[1];
					array[0] = (char)Constants.GetResourceId(35600);
					// TrimStart removes every leading copy of the single character in the array,
					// not just the first one.
					value = text.TrimStart(array);
					if (value.StartsWith(ResourceStrings.GetKey(122463)))
					{
						string existing;
						// When two subkeys give the same value, the first one wins and later ones
						// are skipped, so Add never throws on a duplicate.
						if (!dict.TryGetValue(value, out existing))
						{
							string installdir = Convert.ToString(RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, strServer, RegistryView.Default).OpenSubKey(String.Concat(uninstallPath, ResourceStrings.GetKey(2732), subKeyName)).GetValue(ResourceStrings.GetKey(122146)));
							dict.Add(value, installdir);
						}
					}
					i++;
				}
			}
			catch
			{
			}
			try
			{
				ManagementObjectCollection products = LicenseManager.QueryWmi(strServer, ResourceStrings.GetKey(122482), ResourceStrings.GetKey(122517), Constants.GetResourceId(35616) != 0);
				foreach (ManagementObject product in products)
				{
					DataRow row = dt.NewRow();
					// The counter is increased before formatting, so the first row is numbered 1.
					row[ResourceStrings.GetKey(6583)] = String.Format(ResourceStrings.GetKey(2774), ++rowNumber);
					string name = Convert.ToString(product[ResourceStrings.GetKey(51974)]);
					// Products with no matching dictionary key leave this cell DBNull.
					if (dict.ContainsKey(name))
					{
						row[ResourceStrings.GetKey(122146)] = dict[name];
					}
					row[ResourceStrings.GetKey(122169)] = product[ResourceStrings.GetKey(122568)];
					row[ResourceStrings.GetKey(68869)] = product[ResourceStrings.GetKey(122587)];
					row[ResourceStrings.GetKey(942)] = product[ResourceStrings.GetKey(122610)];
					// A value that does not parse as a whole number leaves a DBNull size cell.
					long size;
					if (long.TryParse(Convert.ToString(product[ResourceStrings.GetKey(122631)]), out size))
						row[ResourceStrings.GetKey(122190)] = size;
					row[ResourceStrings.GetKey(51974)] = name;
					row[ResourceStrings.GetKey(122207)] = product[ResourceStrings.GetKey(122660)];
					row[ResourceStrings.GetKey(71220)] = product[ResourceStrings.GetKey(41332)];
					row[ResourceStrings.GetKey(122224)] = product[ResourceStrings.GetKey(122675)];
					row[ResourceStrings.GetKey(122245)] = product[ResourceStrings.GetKey(122704)];
					dt.Rows.Add(row);
				}
				Bindings = new BindingSource();
				Bindings.DataSource = dt;
				grid.DataSource = Bindings;
				navigator2.BindingSource = Bindings;
				// k is the row count shown in the timing message; it stays 0 when the query throws
				// or returns nothing.
				k = grid.Rows.Count;
				if (k > 0)
				{
					grid.Enabled = true;
					grid.RowTemplate.Height = Constants.GetResourceId(35632);
					FilterPanel.Enabled = true;
					FooterPanel2.Enabled = true;
					GridPanel.Enabled = true;
					footerPanel.Enabled = true;
					SortColumn = ResourceStrings.GetKey(122146);
					// A first column whose header equals that key is left out of the header
					// recolouring.
					int firstColumn = (grid.Columns[0].HeaderText == ResourceStrings.GetKey(3070)) ? 1 : 0;
					int columnCount = grid.ColumnCount;
					for (int c = firstColumn; c < columnCount; c++)
					{
						grid.Columns[c].HeaderCell.Style.BackColor = SystemColors.Control;
					}
					bool sorted = grid.SortedColumn != null;
					// The size column becomes the default sort only when the grid has no sort yet.
					if (!sorted)
					{
						grid.Sort(grid.Columns[ResourceStrings.GetKey(122190)], ListSortDirection.Ascending);
					}
					if (grid.SortedColumn != null)
					{
						grid.SortedColumn.HeaderCell.Style.BackColor = Color.LightSteelBlue;
					}
					grid.Columns[ResourceStrings.GetKey(6583)].Frozen = true;
					grid.Columns[ResourceStrings.GetKey(122146)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					grid.Columns[ResourceStrings.GetKey(122169)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					grid.Columns[ResourceStrings.GetKey(68869)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					grid.Columns[ResourceStrings.GetKey(942)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					grid.Columns[ResourceStrings.GetKey(122190)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					grid.Columns[ResourceStrings.GetKey(122190)].DefaultCellStyle.Format = ResourceStrings.GetKey(9817);
					grid.Columns[ResourceStrings.GetKey(51974)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					grid.Columns[ResourceStrings.GetKey(122207)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					grid.Columns[ResourceStrings.GetKey(122245)].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
					Loader.Value = Constants.GetResourceId(35716);
					// Raising a click on cell (0, 0) makes the first row's dependent display
					// update as if the user had chosen it.
					HandleCellClick(grid, new DataGridViewCellEventArgs(0, 0));
				}
			}
			catch (Exception ex)
			{
				// The error is reported and the method goes on to restore the labels, focus and
				// button.
				MessageBox.Show(this, ex.Message);
			}
			messageLabel.Text = "";
			statusLabel3.Text = ExecutionTimer.BuildTimingMessage(k);
			// Focus goes back to the secondary search box when it is visible, otherwise to the
			// selected item's input.
			if (SecondarySearchBox.Visible)
			{
				SecondarySearchBox.Value2.Focus();
			}
			else if (selectedItem.Visible)
			{
				selectedItem.Value2.Focus();
			}
			loadButton.Enabled = true;
			SetStatusText(ResourceStrings.GetKey(29012), Color.Black);
		}
	}
}
