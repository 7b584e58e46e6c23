using System;
using System.Linq;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Threading.Tasks;
namespace App
{
	public sealed partial class MainForm : Form
	{
		private sealed partial class LoadContext9
		{
			/// <summary>
			/// Refreshes the history list when filtering is on and the page list when connected;
			/// both blocks can run in one call, and the second overwrites searchMode and hostName
			/// set by the first.
			/// </summary>
			public void Refresh()
			{
				if (this.Owner.filterEnabled)
				{
					ControlEnabler.Invoke(this.Owner.busyLabel, Constants.GetResourceId(99292) != 0);
					// searchMode first takes the raw item count, then is replaced below by the
					// history list's count after any reload, so it reflects what the list actually
					// holds.
					this.Owner.searchMode = ItemCounter.Invoke(this.Items);
					// hostName is cleared before each refresh so a stale name from an earlier pass
					// is not shown when the list holds more than one entry.
					this.Owner.hostName = "";
					if (ItemCounter.Invoke(this.Items) > Constants.GetResourceId(99296))
					{
						// The history list is emptied before the range is added, so repeated
						// refreshes do not duplicate items.
						ParserDeck.Invoke(this.Owner.historyList);
						ItemRangeAdder.Invoke(ItemAccess.Invoke(this.Owner.historyList), InstanceHolder75.Invoke(this.Items));
						StaticHolder098.Invoke(this.Owner.historyList, (SortOrder)Constants.GetResourceId(99300));
						MessageHolder.Invoke(this.Owner.historyList);
						SharedInstanceHolder106.Invoke(this.Owner.historyList);
					}
					this.Owner.searchMode = ComponentHolder034.Invoke(ItemAccess.Invoke(this.Owner.historyList));
				}
				if (this.Owner.isConnected)
				{
					this.Owner.searchMode = StaticHolder128.Invoke(this.Entries);
					this.Owner.hostName = "";
					ControlEnabler.Invoke(this.Owner.busyLabel, Constants.GetResourceId(99304) != 0);
					if (StaticHolder128.Invoke(this.Entries) > Constants.GetResourceId(99308))
					{
						// Entries are loaded into pageStore before its Names are read, so the
						// count check below sees the fresh set.
						this.Owner.pageStore.Load(this.Entries);
						// When Names has exactly the configured count, the single-name case is
						// taken: that name becomes hostName, the secondary search box is cleared,
						// and the method returns before the label and search controls are toggled
						// below.
						if (this.Owner.pageStore.Names.Count<string>() == Constants.GetResourceId(99312))
						{
							this.Owner.searchMode = this.Owner.pageStore.Names.Count<string>();
							this.Owner.hostName = BlockPool.Invoke(this.Owner.pageStore.Names[Constants.GetResourceId(99316)]);
							ControlTextSetter.Invoke(this.Owner.SecondarySearchBox, "");
							return;
						}
						ControlEnabler.Invoke(this.Owner.busyLabel, Constants.GetResourceId(99320) != 0);
						// CurrentIndex is reset so browsing starts from the configured position
						// after every reload, not from where the previous page set left off.
						this.Owner.pageStore.CurrentIndex = Constants.GetResourceId(99324);
						ControlEnabler.Invoke(this.Owner.countLabel3, Constants.GetResourceId(99328) != 0);
						ControlEnabler.Invoke(this.Owner.SecondarySearchBox, Constants.GetResourceId(99332) != 0);
						SelfHolder88.Invoke(this.Owner.selectedItem.Value2, ErrorTable.Call());
						ComponentHolder084.Invoke(this.Owner.SecondarySearchBox.Value2);
					}
				}
			}
			private sealed class SessionContext
			{
				public MainForm.LoadContext9 Context;
				public string Text;
				/// <summary>
				/// The message label is styled first and its text set after, so the new text is not
				/// shown with the previous look.
				/// </summary>
				public void ApplyText()
				{
					Holder1132.Invoke(this.Context.Owner.messageLabel, ReadyMessages.Call());
					ControlTextSetter.Invoke(this.Context.Owner.messageLabel, this.Text);
				}
			}
		}
		private sealed partial class ClickContext
		{
			public int RowCount;
			public int RowNumber;
			public string ComputerName;
			public string NamespaceName;
			public string Query;
			public DataTable ResultTable;
			public DataGridView Grid;
			public CancellationToken CancelToken;
			public EnumerationOptions EnumOptions;
			public Task<int> LoadTask;
			public MainForm Owner;
			/// <summary>
			/// Runs the management query and appends one row per returned object to ResultTable;
			/// the returned int is a status code, with distinct constants for cancellation before
			/// enumeration, cancellation during it, a null result and normal completion.
			/// </summary>
			public int LoadRows()
			{
				try
				{
					ManagementObjectCollection managementObjectCollection = LicenseManager.QueryWmi(this.ComputerName, this.NamespaceName, this.Query, Constants.GetResourceId(99336) != 0, this.EnumOptions);
					// Cancellation is checked once after the query and again per object; the
					// thrown OperationCanceledException is caught locally and turned into a return
					// code rather than faulting the task.
					if (DispatchRoot.Call(ref this.CancelToken))
					{
						try
						{
							CancelThrow.Call(ref this.CancelToken);
						}
						catch (OperationCanceledException)
						{
							return Constants.GetResourceId(99340);
						}
					}
					// A null collection ends the load with its own code and no rows added.
					if (managementObjectCollection == null)
					{
						return Constants.GetResourceId(99344);
					}
					// The enumerator is disposed by the using block even when the loop exits early
					// through a cancellation return.
					using (ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = CursorHolder.Invoke(managementObjectCollection))
					{
						while (EnumeratorCursor.Invoke(managementObjectEnumerator))
						{
							ManagementObject managementObject = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(managementObjectEnumerator));
							if (DispatchRoot.Call(ref this.CancelToken))
							{
								try
								{
									CancelThrow.Call(ref this.CancelToken);
								}
								catch (OperationCanceledException)
								{
									return Constants.GetResourceId(99348);
								}
							}
							ManagementBaseObject managementBaseObject = ManagementBaseObjectCaster.CastToManagementBaseObject(PropertyReader.Invoke(managementObject, ResourceStrings.GetKey(109127)));
							ManagementBaseObject managementBaseObject2 = ManagementBaseObjectCaster.CastToManagementBaseObject(PropertyReader.Invoke(managementObject, ResourceStrings.GetKey(404377)));
							DataRow dataRow = RowCreator.Invoke(this.ResultTable);
							// RowNumber is incremented in place before formatting, so numbering
							// starts at the old value plus the step and carries on across calls on
							// the same context.
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), (object)(this.RowNumber = this.RowNumber + Constants.GetResourceId(99352))));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(106873), PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(100549)));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(95838), PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(95838)));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(106902), PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(106902)));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(106921), PropertyReader.Invoke(managementBaseObject2, ResourceStrings.GetKey(98675)));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(106932), (object)InstanceHolder1072.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(106932)))));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(106955), PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(106955)));
							// This column is written only when the source property yields a
							// non-empty string; otherwise it keeps the table's default value.
							if (!StringChecks.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(404597)))))
							{
								RowValues.Invoke(dataRow, ResourceStrings.GetKey(6672), (object)InstanceHolder1072.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(404597)))));
							}
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(106974), PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(404630)));
							// Each flag property is mapped to one of two fixed display strings, so
							// the grid never shows the raw value for these columns.
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(106995), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(106995)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107014), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107014)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107033), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107033)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107054), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107054)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107071), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107071)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107096), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107096)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107117), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107117)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107142), ExplorerSlot40.Call(BlockPool.Invoke(PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107142)))) ? ResourceStrings.GetKey(2192) : ResourceStrings.GetKey(117031));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107169), PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107169)));
							RowValues.Invoke(dataRow, ResourceStrings.GetKey(107188), PropertyReader.Invoke(managementBaseObject, ResourceStrings.GetKey(107188)));
							ConfigLedger.Invoke(InstanceHolder08.Invoke(this.ResultTable), dataRow);
						}
					}
				}
				catch (ManagementException ex2)
				{
					// Only a ManagementException whose text matches the given key leads to the
					// message-label update; other management errors are shown in a message box.
					if (GraphSegment.Invoke(BlockPool.Invoke(ex2), ResourceStrings.GetKey(343246)))
					{
						Label label = this.Owner.messageLabel;
						// The cached callback is reused when present, so a new delegate is created
						// only when the cache is empty.
						Action callback = SingletonHolder142.Callback;
						if (callback == null)
						{
							callback = new Action(LoadDisplay);
						}
						Holder18.Invoke(label, callback);
					}
					else
					{
						MessageBoxer.Call(StaticHolder123.Call(ResourceStrings.GetKey(404659), BlockPool.Invoke(ex2)));
					}
				}
				catch (Exception ex3)
				{
					// Any other failure is shown in a message box, and the method still returns
					// the normal completion code.
					MessageBoxer.Call(StaticHolder123.Call(ResourceStrings.GetKey(404659), BlockPool.Invoke(ex3)));
				}
				return Constants.GetResourceId(99356);
			}
		}
	}
}
