/*
 * Lets the user rerun a query against the class selected in `classTree` in the background, then
 * show its cached results. A key press calls `RefreshResults2`, which checks the node's connection
 * settings, resets the status controls, marks the node `Loading` and calls `StartQueryWorker`.
 * `StartQueryWorker` builds the query text with `BuildQuery`, keeps the new `BackgroundWorker` in
 * `scanWorker` and wires its DoWork and completion handlers. `RunNodeQuery` polls `scanWorker`
 * while its search runs, and `OnQueryCompleted` reads `PrimaryCache` by the tag's `ScopePath`.
 * Each failure path sends its message through `ShowNodeError`.
 */
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Management;
using System.Management.Automation;
using System.Runtime.Caching;
using System.ServiceProcess;
using SCM = System.ComponentModel;
using Type = System.Type;

namespace App
{
	public sealed partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the query text from a filter and the current switch states. It picks a base
		/// template, then appends one clause for each switch that is off. The clauses for
		/// `FilterSwitch5` and `SharedInstanceHolder011` are added only when `IsAutoRefresh` is
		/// set.
		/// </summary>
		private string BuildQuery(string filter)
		{
			// A filter that passes `StringChecks` becomes the default value under key 10876, the
			// same default that `RefreshResults2` writes into `nonaryTextBox`.
			if (StringChecks.Invoke(filter))
			{
				filter = ResourceStrings.GetKey(10876);
			}
			string query;
			// With the default filter and all four switches on, a fixed query is used and the
			// filter text is dropped. None of the four clauses below is then appended, though the
			// auto-refresh clauses still can be.
			if (ExplorerSlot110.Invoke(filter, ResourceStrings.GetKey(10876)) && FilterSwitch1.Invoke() && ExplorerSlot02.Invoke() && StaticHolder026.Invoke() && FilterSwitch4.Invoke())
			{
				query = ResourceStrings.GetKey(83561);
			}
			else if (SingletonHolder25.InvokeOn(filter, ResourceStrings.GetKey(83610)))
			{
				// Filters matched by `SingletonHolder25` are cut by `StringSegmentReader` before
				// they go through the same two-step template wrapping as the last branch. Only the
				// outer template differs.
				filter = StringSegmentReader.InvokeOn(filter, Constants.GetResourceId(28024));
				filter = ExplorerSlot114.Invoke(ResourceStrings.GetKey(83613), filter);
				query = ExplorerSlot114.Invoke(ResourceStrings.GetKey(83624), filter);
			}
			else
			{
				filter = ExplorerSlot114.Invoke(ResourceStrings.GetKey(83613), filter);
				query = ExplorerSlot114.Invoke(ResourceStrings.GetKey(83731), filter);
			}
			if (!FilterSwitch1.Invoke())
			{
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(83830));
			}
			if (!ExplorerSlot02.Invoke())
			{
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(83893));
			}
			if (!StaticHolder026.Invoke())
			{
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(83956));
			}
			if (!FilterSwitch4.Invoke())
			{
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(84027));
			}
			// For example, with `IsAutoRefresh` true and both `FilterSwitch5` and
			// `SharedInstanceHolder011` off, four clauses are appended here, one from this test
			// and three from the next.
			if (!FilterSwitch5.Invoke() && this.IsAutoRefresh)
			{
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(84092));
			}
			if (!SharedInstanceHolder011.Invoke() && this.IsAutoRefresh)
			{
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(84175));
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(84250));
				query = StaticHolder123.Invoke(query, ResourceStrings.GetKey(84327));
			}
			return query;
		}

		/// <summary>
		/// Only a key code equal to resource id 28028 acts. It updates the event args and the busy
		/// state before starting the refresh.
		/// </summary>
		private void HandleKeyDown2(object sender, System.Windows.Forms.KeyEventArgs args)
		{
			if ((int)KeyHelper.InvokeOn(args) == Constants.GetResourceId(28028))
			{
				SingletonHolder48.InvokeOn(args, Constants.GetResourceId(28032) != 0);
				Holder1332.InvokeOn(args, Constants.GetResourceId(28036) != 0);
				this.SetBusy(Constants.GetResourceId(28040) != 0);
				this.RefreshResults2();
			}
		}

		/// <summary>
		/// Reruns the query for the selected tree node. It returns early, without starting a
		/// worker, when the node has no connection settings or when `InstanceHolder1262` holds for
		/// its tag.
		/// </summary>
		private void RefreshResults2()
		{
			System.Windows.Forms.TreeNode node = SelectedNodeGetter.InvokeOn(this.classTree);
			App.ConnectionSettings settings = App.ServiceHandleAsserter.AsServiceHandle(SignalHolder.InvokeOn(node));
			if (settings == null)
			{
				string message = Aligner.Invoke(ResourceStrings.GetKey(84406), Holder084.InvokeOn(node), ResourceStrings.GetKey(84473));
				this.ShowNodeError(node, message);
				return;
			}
			this.SecondOption.IsBusy = (Constants.GetResourceId(28044) != 0);
			this.SecondOption.CurrentState = InstanceHolder55.Invoke();
			ControlEnabler.InvokeOn(this.SecondOption, Constants.GetResourceId(28048) != 0);
			this.SecondOption.SetMode(Constants.GetResourceId(28052));
			ExecutionTimer.RestartTimer();
			App.ManagementObjectTag tag = LexerState.InvokeOn(settings);
			Holder1312.InvokeOn(node, NodeState.Loading);
			// `ExplorerSlot01` picks whether the node is toggled or passed to `ExplorerSlot137`
			// after being marked `Loading`.
			if (!ExplorerSlot01.InvokeOn(node))
			{
				NodeToggle.InvokeOn(node);
			}
			else
			{
				ExplorerSlot137.InvokeOn(node);
			}
			// Both paths set the same status text, but this one returns before the filter box is
			// normalized and before any worker starts.
			if (InstanceHolder1262.InvokeOn(tag))
			{
				StatusTextSetter.InvokeOn(this.statusLabel3, "");
				this.SetStatusText(ResourceStrings.GetKey(83502), ColorFactory.Invoke());
				return;
			}
			StatusTextSetter.InvokeOn(this.statusLabel3, "");
			this.SetStatusText(ResourceStrings.GetKey(83502), ColorFactory.Invoke());
			// An empty filter box, or one holding the text under key 10576, is replaced with the
			// default filter before `StartQueryWorker` reads the box.
			if (ExplorerSlot110.Invoke(ComponentHolder111.InvokeOn(this.nonaryTextBox), "") || ExplorerSlot110.Invoke(ComponentHolder111.InvokeOn(this.nonaryTextBox), ResourceStrings.GetKey(10576)))
			{
				ControlTextSetter.InvokeOn(this.nonaryTextBox, ResourceStrings.GetKey(10876));
			}
			ControlTextSetter.InvokeOn(this.detailTextBox, string.Empty);
			this.StartQueryWorker(node, tag);
		}

		/// <summary>
		/// The completion handler holds the node and this form, so the worker's completion can find
		/// its way back. The worker context holds the handler and the built query as `Key`.
		/// </summary>
		private void StartQueryWorker(System.Windows.Forms.TreeNode node, App.ManagementObjectTag tag)
		{
			App.MainForm.NodeCompletionHandler completion = new App.MainForm.NodeCompletionHandler();
			completion.Node = node;
			completion.Host = this;
			try
			{
				App.MainForm.NodeWorkerContext context = new App.MainForm.NodeWorkerContext();
				context.Parent = completion;
				context.Key = this.BuildQuery(ComponentHolder111.InvokeOn(this.nonaryTextBox));
				System.ComponentModel.BackgroundWorker worker = ExplorerSlot91.Invoke();
				SingletonHolder110.InvokeOn(worker, Constants.GetResourceId(28056) != 0);
				// The worker is stored in `scanWorker` before its handlers are attached, because
				// `RunNodeQuery` reads this field during its loop.
				this.scanWorker = worker;
				SelfHolder352.InvokeOn(this.scanWorker, new System.ComponentModel.DoWorkEventHandler(context.ProcessDoWork));
				ExplorerSlot53.InvokeOn(this.scanWorker, new System.ComponentModel.RunWorkerCompletedEventHandler(completion.OnWorkerCompleted));
				InstanceHolder077.InvokeOn(this.scanWorker, completion.Node);
			}
			catch (System.Exception ex)
			{
				InstanceHolder146.InvokeOn(tag, Constants.GetResourceId(28060) != 0);
				string message = SelfHolder422.Invoke(ResourceStrings.GetKey(84406), tag.DisplayName, ResourceStrings.GetKey(84564), ExceptionMessageReader.InvokeOn(ex));
				this.ShowNodeError(completion.Node, message);
			}
		}

		/// <summary>
		/// Marks the node `Failed`, attaches the message to it through `RenderPass`, then shows the
		/// same message through `MessageBoxer`.
		/// </summary>
		private void ShowNodeError(System.Windows.Forms.TreeNode node, string message)
		{
			Holder1312.InvokeOn(node, NodeState.Failed);
			RenderPass.InvokeOn(node, message);
			MessageBoxer.Invoke(message);
		}

		/// <summary>
		/// Runs a WMI search for `key` in the scope at the tag's `ScopePath`, using connection
		/// options taken from the node. Results arrive through the `WmiQueryObserver` events.
		/// </summary>
		private void RunNodeQuery(System.Windows.Forms.TreeNode node, string key)
		{
			App.ConnectionSettings settings = App.ServiceHandleAsserter.AsServiceHandle(SignalHolder.InvokeOn(node));
			string message;
			if (settings == null)
			{
				message = Aligner.Invoke(ResourceStrings.GetKey(84406), Holder084.InvokeOn(node), ResourceStrings.GetKey(84583));
				ShowNodeError(node, message);
				return;
			}
			App.ManagementObjectTag tag = LexerState.InvokeOn(settings);
			System.Management.ManagementScope scope = WriterPort.Invoke(tag.ScopePath, WinFormsExtensions.GetConnectionOptions(node));
			System.Management.ObjectQuery query = ZoomLevel.Invoke(key);
			System.Management.EnumerationOptions options = ExplorerSlot48.Invoke();
			PulseHolder.InvokeOn(options, Constants.GetResourceId(28064) != 0);
			ForwardOnlyOption.InvokeOn(options, Constants.GetResourceId(28068) != 0);
			System.Management.ManagementOperationObserver observer = ObserverFactory.Invoke();
			App.WmiQueryObserver handler = new App.WmiQueryObserver(tag, this.SecondOption);
			TableCursor.InvokeOn(observer, new System.Management.ObjectReadyEventHandler(handler.OnObjectReady));
			SharedHolder022.InvokeOn(observer, new System.Management.CompletedEventHandler(handler.OnCompleted));
			System.Management.ManagementObjectSearcher searcher = SingletonHolder113.Invoke(scope, query, options);
			StaticHolder105.InvokeOn(searcher, observer);
			// The loop ends only when `CompletionCheck` reports the handler done, or when both
			// `scanWorker` and the tag pass their checks. In the second case the observer is
			// handed to `SharedInstanceHolder134` first.
			while (!CompletionCheck.InvokeOn(handler))
			{
				SelfHolder62.Invoke(Constants.GetResourceId(28072));
				if (Holder85.InvokeOn(this.scanWorker))
				{
					if (QueueLane.InvokeOn(tag))
					{
						SharedInstanceHolder134.InvokeOn(observer);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Handles the end of a worker run. `SecondOption` is reset first, so it is reset even on
		/// the error paths.
		/// </summary>
		private void OnQueryCompleted(System.ComponentModel.RunWorkerCompletedEventArgs args, System.Windows.Forms.TreeNode node)
		{
			this.SecondOption.IsBusy = (Constants.GetResourceId(28076) != 0);
			ControlEnabler.InvokeOn(this.SecondOption, Constants.GetResourceId(28080) != 0);
			App.ConnectionSettings settings = App.ServiceHandleAsserter.AsServiceHandle(SignalHolder.InvokeOn(node));
			string message;
			if (settings == null)
			{
				message = Aligner.Invoke(ResourceStrings.GetKey(84406), Holder084.InvokeOn(node), ResourceStrings.GetKey(84668));
				this.ShowNodeError(node, message);
				return;
			}
			App.ManagementObjectTag tag = LexerState.InvokeOn(settings);
			// An error reported by the worker is saved in `tag.ErrorMessage` and shown. In that
			// case no cached results are read.
			if (SharedHolder014.InvokeOn(args) != null)
			{
				InstanceHolder146.InvokeOn(tag, Constants.GetResourceId(28084) != 0);
				tag.ErrorMessage = ExceptionMessageReader.InvokeOn(SharedHolder014.InvokeOn(args));
				string errorText = SelfHolder422.Invoke(ResourceStrings.GetKey(84406), tag.DisplayName, ResourceStrings.GetKey(84564), ExceptionMessageReader.InvokeOn(SharedHolder014.InvokeOn(args)));
				this.ShowNodeError(node, errorText);
				return;
			}
			if (!EmptyCheck.InvokeOn(args))
			{
				if (SharedHolder014.InvokeOn(args) == null)
				{
					// Results are read from `PrimaryCache` under the tag's `ScopePath`. A missing
					// entry leaves the node state unchanged here.
					object cached = ComponentHolder062.InvokeOn(App.MainForm.PrimaryCache, tag.ScopePath);
					if (cached != null)
					{
						System.Collections.Generic.List<System.Windows.Forms.ListViewItem> items = ItemConverter.ToListViewItems(cached);
						// The list view and status are updated only if this node is still
						// selected, so a run that finishes after the user moves to another node
						// does not overwrite that node's view. The node state below is set either
						// way.
						if (SelectedNodeGetter.InvokeOn(this.classTree) == node)
						{
							this.PopulateListView(items, "", (Constants.GetResourceId(28088) != 0));
							SelfHolder88.InvokeOn(this.classList, this.defaultColor);
							ControlTextSetter.InvokeOn(this.detailGroup, ExplorerSlot114.Invoke(ResourceStrings.GetKey(84777), tag.Caption));
							ControlEnabler.InvokeOn(this.detailsEnabled, Constants.GetResourceId(28092) != 0);
							ControlEnabler.InvokeOn(this.countLabel4, Constants.GetResourceId(28096) != 0);
							ControlEnabler.InvokeOn(this.detailTextBox, Constants.GetResourceId(28100) != 0);
							StatusTextSetter.InvokeOn(this.statusLabel3, ExecutionTimer.BuildTimingMessage(ItemCounter.InvokeOn(items)));
							this.SetStatusText(ResourceStrings.GetKey(29012), Captions.Invoke());
						}
						// Based on the `Holder94` check, the node ends as `Partial`; otherwise it
						// ends as `Complete`.
						if (Holder94.InvokeOn(tag))
						{
							Holder1312.InvokeOn(node, NodeState.Partial);
							return;
						}
						Holder1312.InvokeOn(node, NodeState.Complete);
					}
				}
			}
		}
	}
}
