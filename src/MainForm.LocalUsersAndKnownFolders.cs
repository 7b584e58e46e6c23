/*
 * Lists known shell folders and starts a background load of tabular data into the results grid.
 * StartScan3 builds the column schema on a MainForm.GridSetup helper and resets the pager and
 * status controls. It then runs setup.CollectComputerInfo on a background task and attaches
 * setup.ConfigureGrid to that task through TaskRunner2. The cancellationSource field is shared
 * state: a non-null value stops a second start. ListKnownFolders runs synchronously on the
 * caller's thread. It resolves each GUID field of MainForm.KnownFolder through the shell and
 * writes a sorted report into OutputBox.
 */
using System;
using System.Threading;
using System.DirectoryServices.AccountManagement;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Management;
using System.Management.Automation;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.ServiceProcess;

namespace App
{
	public sealed partial class MainForm : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns at once while cancellationSource is non-null, so a new scan begins only once
		/// that field is null again. The field is assigned only after the table and the controls
		/// are prepared.
		/// </summary>
		private void StartScan3()
		{
			TaskRunner2 runner;
			MainForm.GridSetup setup = new MainForm.GridSetup();
			setup.Owner = this;
			if (cancellationSource != null)
				return;
			setup.RowCount = Constants.GetResourceId(20188);
			setup.RowIndex = Constants.GetResourceId(20192);
			setup.Table = new System.Data.DataTable();
			// Every column's type comes from Type.GetType on a resource string. Two columns use
			// different type keys (41407 and 51432), and the rest share key 6594.
			setup.Table.Columns.Add(ResourceStrings.GetKey(6583), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(50918), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(9800), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(50935), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(50950), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(50981), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51010), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51027), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51052), global::System.Type.GetType(ResourceStrings.GetKey(41407)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51071), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51100), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51123), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51156), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51201), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51254), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51291), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51328), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51359), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(41262), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51392), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51411), global::System.Type.GetType(ResourceStrings.GetKey(51432)));
			setup.Table.Columns.Add(ResourceStrings.GetKey(51459), global::System.Type.GetType(ResourceStrings.GetKey(6594)));
			// A new PageSource replaces the previous one and is refreshed before UpdateToolbar
			// runs, so the toolbar is updated against the fresh pager state.
			Loader = new MainForm.PageSource();
			Loader.RefreshPaging();
			this.UpdateToolbar();
			setup.Grid = resultsGrid;
			// Clearing the grid's columns drops the layout of any earlier result before the new
			// data arrives.
			setup.Grid.Columns.Clear();
			FilterText2 = "";
			setup.Grid.AutoSizeRowsMode = (global::System.Windows.Forms.DataGridViewAutoSizeRowsMode)Constants.GetResourceId(20196);
			ExecutionTimer.RestartTimer();
			pageSizeBox.Visible = Constants.GetResourceId(20200) != 0;
			loadButton.Visible = Constants.GetResourceId(20204) != 0;
			countLabel2.ForeColor = ColorFactory.Get();
			countLabel2.Text = ResourceStrings.GetKey(51476);
			progressBar.Visible = Constants.GetResourceId(20208) != 0;
			progressBar.Value = Constants.GetResourceId(20212);
			statusLabel3.Text = "";
			Pager.IsVisible = Constants.GetResourceId(20216) != 0;
			Pager.Data = InstanceHolder55.Get();
			Pager.Enabled = Constants.GetResourceId(20220) != 0;
			Pager.ShowPage(Constants.GetResourceId(20224));
			// The token is stored on setup as well as passed to StartNew, so the work can observe
			// it. If it is cancelled before the task starts, the task ends cancelled without
			// running.
			cancellationSource = new global::System.Threading.CancellationTokenSource();
			setup.CancelToken = cancellationSource.Token;
			runner = new TaskRunner2();
			setup.LoadTask = global::System.Threading.Tasks.Task.Factory.StartNew<int>(new global::System.Func<int>(setup.CollectComputerInfo), setup.CancelToken);
			// ConfigureGrid reaches the grid only through this continuation, after setup.LoadTask
			// finishes.
			runner.ContinueOnSuccess<int>(setup.LoadTask, new global::System.Action(setup.ConfigureGrid));
		}

		private void ListKnownFolders()
		{
			global::System.Collections.Generic.List<string> folders = new global::System.Collections.Generic.List<string>();
			string name = "";
			string path = "";
			System.Type folderType = typeof(MainForm.KnownFolder);
			// GetFields returns the public fields of KnownFolder. Each one must hold a Guid, or
			// the cast in the loop throws InvalidCastException.
			global::System.Reflection.FieldInfo[] fields = folderType.GetFields();
			ExecutionTimer.RestartTimer();
			pageSizeBox.Visible = Constants.GetResourceId(20228) != 0;
			loadButton.Visible = Constants.GetResourceId(20232) != 0;
			statusLabel3.Text = "";
			SetStatusText(ResourceStrings.GetKey(51581), ColorFactory.Get());
			IntPtr pathPointer;
			global::System.Reflection.FieldInfo field;
			object value;
			int count;
			string previousLabel, line;
			global::System.Reflection.FieldInfo[] fieldArray = fields;
			int index = Constants.GetResourceId(20236);
			while (index < fieldArray.Length)
			{
				field = fieldArray[index];
				// For a static field, GetValue ignores its target argument. The Payload instance
				// matters only for instance fields.
				value = field.GetValue(ComponentHolder051.Payload);
				name = field.Name;
				// SHGetKnownFolderPath returns an HRESULT, and 0 means success. A folder that
				// cannot be resolved on this machine is skipped, so the count covers resolved
				// folders only.
				if (SHGetKnownFolderPath((Guid)value, (uint)Constants.GetResourceId(20240), IntPtr.Zero, out pathPointer) == 0)
				{
					path = Marshal.PtrToStringAuto(pathPointer);
					// The shell allocates the returned string with the COM task allocator, so it
					// is freed with FreeCoTaskMem after it has been copied into a managed string.
					Marshal.FreeCoTaskMem(pathPointer);
					// Every entry starts with the same resource prefix, so the sort orders entries
					// by field name, then by path.
					folders.Add(System.String.Concat(ResourceStrings.GetKey(51674), name, path, " | "));
				}
				index += Constants.GetResourceId(20244);
			}
			folders.Sort();
			count = folders.Count;
			// CurrentLabel is switched to BaseTitle while the report is written and restored on
			// the last line.
			previousLabel = AppSettings.CurrentLabel;
			AppSettings.CurrentLabel = AppSettings.BaseTitle;
			AppSettings.AppendColoredText(OutputBox, HighlightColor, ResourceStrings.GetKey(51705));
			System.Windows.Forms.RichTextBox box = OutputBox;
			object currentText = box.Text;
			// Builds the header from the existing box text, a caption, the resolved count, another
			// caption, the base title and two line breaks. The slot order comes from the resource
			// indices.
			object[] parts = new object[Constants.GetResourceId(20248)];
			parts[Constants.GetResourceId(20252)] = currentText;
			parts[Constants.GetResourceId(20256)] = ResourceStrings.GetKey(51754);
			parts[Constants.GetResourceId(20260)] = (object)count;
			parts[Constants.GetResourceId(20264)] = ResourceStrings.GetKey(51813);
			parts[Constants.GetResourceId(20268)] = AppSettings.BaseTitle;
			parts[Constants.GetResourceId(20272)] = Environment.NewLine;
			parts[Constants.GetResourceId(20276)] = Environment.NewLine;
			box.Text = System.String.Concat(parts);
			System.Collections.Generic.List<string>.Enumerator enumerator = folders.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					line = enumerator.Current;
					System.Windows.Forms.RichTextBox target = OutputBox;
					// Each line is appended by reassigning the whole Text, so earlier content in
					// the box is kept.
					target.Text = System.String.Concat(target.Text, line, Environment.NewLine);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			System.Windows.Forms.RichTextBox output = OutputBox;
			// A date stamp closes the report.
			output.Text = System.String.Concat(output.Text, AppSettings.DateStamp, Environment.NewLine);
			CopyButton2.Enabled = Constants.GetResourceId(20280) != 0;
			CopyButton.Enabled = Constants.GetResourceId(20284) != 0;
			OutputBox.Focus();
			// The timing message is built from count, the number of resolved folders, not from the
			// number of fields.
			statusLabel3.Text = ExecutionTimer.BuildTimingMessage(count);
			pageSizeBox.Visible = Constants.GetResourceId(20288) != 0;
			loadButton.Visible = Constants.GetResourceId(20292) != 0;
			SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
			AppSettings.CurrentLabel = previousLabel;
		}
	}
}
