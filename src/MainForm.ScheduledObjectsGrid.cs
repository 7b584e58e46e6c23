/*
 * After a load task finishes, LoadContext12.LoadData may post a message to the form's message
 * label, resets the owner's cancellation source, and sets up the progress bar and buttons. It then
 * binds ResultTable to the grid through a new BindingSource that it shares with the log navigator.
 * When the task result matches a configured value and the row count is above a threshold, it sets
 * the Enabled state of the panels and processes columns from a computed start index. In that case
 * it also sorts, sets captions and auto-size modes on named columns, and runs the cell-click
 * handler. MemberLoader groups the state of a loading job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;
namespace App
{
	public sealed partial class MainForm : Form
	{
		private sealed partial class LoadContext12
		{
			/// <summary>
			/// Every branch compares against LoadTask.Result, so this call blocks until the task
			/// has completed.
			/// </summary>
			public void LoadData()
			{
				if (!SelfHolder89.Invoke(Owner.cancellationSource))
				{
					if (LoadTask.Result == Constants.GetResourceId(107772))
					{
						// The message and owner are captured in a RowLoadContext so the delegate
						// passed to Invoke can reach them.
						var context = new RowLoadContext();
						context.Owner = this;
						context.Message = GraphSegment.Invoke(EmptyValues.Call(), ResourceStrings.GetKey(404465)) ? ResourceStrings.GetKey(421284) : ResourceStrings.GetKey(404472);
						// Control.Invoke runs ApplyResult on the thread that owns the label and
						// waits for it to finish.
						Owner.messageLabel.Invoke(new Action(context.ApplyResult));
					}
				}
				// The cancellation source is replaced here, so the check at the top of this method
				// sees the new one on the next call.
				Owner.cancellationSource = Holder44.TokenSource;
				if (ExplorerSlot110.Call(ComponentHolder111.Invoke(Owner.messageLabel), ResourceStrings.GetKey(192616)))
				{
					Owner.messageLabel.Text = "";
				}
				LoginForm.Invoke(Owner.progressBar, Constants.GetResourceId(107776));
				Owner.progressBar.Visible = Constants.GetResourceId(107780) != 0;
				Owner.Progress.IsBusy = Constants.GetResourceId(107784) != 0;
				Owner.Progress.Enabled = Constants.GetResourceId(107788) != 0;
				if (LoadTask.Result == Constants.GetResourceId(107792))
				{
					SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(107796) != 0);
					SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(107800) != 0);
				}
				// A new BindingSource is made on each call. The grid and the navigator share it,
				// so moving in the navigator moves the grid's current row.
				Owner.Bindings = new BindingSource();
				Owner.Bindings.DataSource = ResultTable;
				Grid.DataSource = Owner.Bindings;
				Owner.logNavigator.BindingSource = Owner.Bindings;
				// The count is read after binding, so it reflects the rows the grid built from
				// ResultTable.
				RowCount = Grid.Rows.Count;
				if (LoadTask.Result == Constants.GetResourceId(107804))
				{
					Owner.statusLabel3.Text = ExecutionTimer.BuildTimingMessage(RowCount);
					if (RowCount > Constants.GetResourceId(107808))
					{
						Grid.Enabled = Constants.GetResourceId(107812) != 0;
						SelfHolder162.Invoke(ColumnAccessor.Invoke(Grid), Constants.GetResourceId(107816));
						Owner.leftPanel.Enabled = Constants.GetResourceId(107820) != 0;
						Owner.filterPanel.Enabled = Constants.GetResourceId(107824) != 0;
						Owner.fourthPanel.Enabled = Constants.GetResourceId(107828) != 0;
						Owner.logListPanel.Enabled = Constants.GetResourceId(107832) != 0;
						// m is the first column index for the loop. It is one of two configured
						// values, chosen by comparing a value taken from the column at a
						// configured index with a resource key.
						int m = ExplorerSlot110.Call(BlockPool.Invoke(StaticHolder058.Invoke(Grid.Columns[Constants.GetResourceId(107836)])), ResourceStrings.GetKey(3070)) ? Constants.GetResourceId(107844) : Constants.GetResourceId(107840);
						int x;
						int y;
						// The loop covers indices from m up to, but not including, the bound that
						// RowCountGetter returns for the grid. It steps by a configured amount and
						// passes each column through ItemCreator and InstanceHolder040.
						for (x = RowCountGetter.Invoke(Grid), y = m; y < x; y += Constants.GetResourceId(107848))
						{
							InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(Grid.Columns[y])), SelfHolder392.Call());
						}
						// Which configured value is tested depends only on whether
						// SelectedItemGetter returns an item.
						bool @as = (SelectedItemGetter.Invoke(Grid) != null ? Constants.GetResourceId(107856) : Constants.GetResourceId(107852)) != 0;
						if (!@as)
						{
							// The sort uses the same column name that is later stored in
							// Owner.SortColumn.
							Grid.Sort(Grid.Columns[ResourceStrings.GetKey(111861)], (ListSortDirection)Constants.GetResourceId(107860));
						}
						if (SelectedItemGetter.Invoke(Grid) != null)
						{
							InstanceHolder040.Invoke(ItemCreator.Invoke(InstanceHolder015.Invoke(SelectedItemGetter.Invoke(Grid))), AscendingSortProvider.Call());
						}
						SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(107864) != 0);
						Owner.SortColumn = ResourceStrings.GetKey(111861);
						BinderHolder.Invoke(Grid.Columns[ResourceStrings.GetKey(6583)], Constants.GetResourceId(107868) != 0);
						// Each column is looked up by name, given a caption through SelfHolder322,
						// and then given its own configured auto-size mode.
						DataGridViewColumn column = Grid.Columns[ResourceStrings.GetKey(111861)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(406564));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107872);
						column = Grid.Columns[ResourceStrings.GetKey(98740)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(406595));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107876);
						column = Grid.Columns[ResourceStrings.GetKey(9518)];
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107880);
						column = Grid.Columns[ResourceStrings.GetKey(112881)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(71220));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107884);
						column = Grid.Columns[ResourceStrings.GetKey(113011)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(409033));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107888);
						column = Grid.Columns[ResourceStrings.GetKey(113054)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(50796));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107892);
						column = Grid.Columns[ResourceStrings.GetKey(113077)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(409072));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107896);
						column = Grid.Columns[ResourceStrings.GetKey(112910)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(409103));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107900);
						column = Grid.Columns[ResourceStrings.GetKey(112941)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(409132));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107904);
						column = Grid.Columns[ResourceStrings.GetKey(112970)];
						SelfHolder322.Invoke(column, ResourceStrings.GetKey(409157));
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107908);
						column = Grid.Columns[ResourceStrings.GetKey(62335)];
						column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)Constants.GetResourceId(107912);
						// The handler is called directly with built event args, so its cell-click
						// logic runs as if the user had clicked a cell.
						Owner.OnResultCellClick(Grid, new DataGridViewCellEventArgs(Constants.GetResourceId(107916), Constants.GetResourceId(107920)));
					}
					// These button states are applied whenever the result matches, whatever the
					// row count.
					SelfHolder08.Invoke(Owner.loadButton, Constants.GetResourceId(107924) != 0);
					SelfHolder08.Invoke(Owner.browseButton2, Constants.GetResourceId(107928) != 0);
				}
				// The status text is set on every path, including when the earlier checks skip the
				// grid setup.
				Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
			}

			private sealed class RowLoadContext
			{
				public LoadContext12 Owner;
				public string Message;

				public void ApplyResult()
				{
					// ReadyMessages is applied to the label before the text is replaced, because
					// ApplyResult runs on the label's own thread.
					Holder1132.Invoke(Owner.Owner.messageLabel, ReadyMessages.Call());
					Owner.Owner.messageLabel.Text = Message;
				}
			}
		}

		private sealed partial class MemberLoader
		{
			/// <summary>
			/// The fields are public so the owning form can fill them before a load uses them.
			/// </summary>
			public List<string> Lines;
			public StringBuilder Buffer;
			public RichTextBox Output;
			public CancellationToken CancelToken;
			public Task<int> LoadTask;
			public MainForm Owner;
			public object PendingState;
		}
	}
}
