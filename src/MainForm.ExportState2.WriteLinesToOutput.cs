/*
 * Finishes a load step on the form: it resets the owner's cancellation field, updates the progress
 * bar and pager, then checks the load task's status to decide what to do next. In one branch it
 * fills the shared Buffer with a header, a summary line built from an object array, each entry of
 * Lines followed by a newline, and a date stamp, then shows the result in the output box.
 * ExportState3 only holds fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Schema;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Management;
using System.Security.Principal;
using System.IO.Compression;
using System.Security.Permissions;
using System.DirectoryServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Caching;
using System.DirectoryServices.AccountManagement;

using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Configuration.Assemblies;

using Microsoft.CSharp;
using System.ServiceProcess;

using System.CodeDom;


namespace App
{
public sealed partial class MainForm : System.Windows.Forms.Form
{
 private sealed partial class ExportState2
		{
			public void Execute()
			{
				Owner.cancellationSource = 
LoadPhases.Idle;

				LoginForm.Invoke(Owner.progressBar, Ints.GetResourceId(90752));
				// Each flag comes from comparing a looked-up integer with zero, so any nonzero
				// value gives true.
				ControlVisibility.Invoke(Owner.progressBar, Ints.GetResourceId(90756) != 0);
				Owner.Pager.isVisible = Ints.GetResourceId(90760) != 0;
				Enabling.Invoke(Owner.Pager, Ints.GetResourceId(90764) != 0);
				// The task status is read again for the second test, so each check sees the task's
				// state at that moment.
				if (TaskStatus2.Invoke(LoadTask) == Ints.GetResourceId(90768))
				{
					SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(90772) != 0);
					SelfHolder08.Invoke(Owner.browseButton2, Ints.GetResourceId(90776) != 0);
				}
				if (TaskStatus2.Invoke(LoadTask) != Ints.GetResourceId(90780))
				{
					// This runs before the count is taken, so lineCount reflects Lines after this
					// call.
					Holder50.Invoke(Lines);

					int lineCount = ListCounter.Invoke(Lines);
					StringBuilder headerResult = StringBuilderAppender.Invoke(Buffer, AppSettings.FormatLogLine(ResourceStrings.GetKey(375403)));
					StringBuilder builder = Buffer;
					string line;
					// The array size and every slot index come from lookups. The six filled slots
					// are joined by SelfHolder902.Call and appended right after the header.
					object[] parts = ObjectArrayFactory.CreateObjectArray(Ints.GetResourceId(90784));
					parts[Ints.GetResourceId(90788)] = ResourceStrings.GetKey(51754);
					parts[Ints.GetResourceId(90792)] = (object)lineCount;
					parts[Ints.GetResourceId(90796)] = ResourceStrings.GetKey(375462);
					parts[Ints.GetResourceId(90800)] = AppSettings.CurrentLabel;
					parts[Ints.GetResourceId(90804)] = NewLineProvider.Call();
					parts[Ints.GetResourceId(90808)] = NewLineProvider.Call();
					StringBuilder summaryResult = StringBuilderAppender.Invoke(builder, SelfHolder902.Call(parts));
					// The list enumerator is a struct and is passed by ref, so each call advances
					// this local copy; the finally block disposes it even if an append throws.
					List<string>.Enumerator enumerator = ListEnumeratorFactory.Invoke(Lines);
					try
					{
						while (SharedInstanceHolder063.Call(ref enumerator))
						{
							line = EnumeratorCurrent2.Call(ref enumerator);
							StringBuilder lineResult = StringBuilderAppender.Invoke(Buffer, StaticHolder123.Call(line, NewLineProvider.Call()));
						}
					}
					finally
					{
						enumerator.Dispose();
					}
					// The date stamp is appended only after every line, so it closes the report.
					StringBuilder footerResult = StringBuilderAppender.Invoke(Buffer, StaticHolder123.Call(AppSettings.DateStamp, NewLineProvider.Call()));
					SelfHolder88.Invoke(Owner.OutputBox, Owner.HighlightColor);
					Holder1132.Invoke(Owner.OutputBox, SelfHolder392.Call());
					// The output box text is set once, from the finished buffer.
					ControlTextSetter.Invoke(Owner.OutputBox, BlockPool.Invoke(Buffer));
					Enabling.Invoke(Owner.CopyButton2, Ints.GetResourceId(90812) != 0);
					Enabling.Invoke(Owner.CopyButton, Ints.GetResourceId(90816) != 0);
					bool focused = ComponentHolder084.Invoke(Owner.OutputBox);
					StatusTextSetter.Invoke(Owner.statusLabel3, ExecutionTimer.BuildTimingMessage(lineCount));
					SelfHolder08.Invoke(Owner.loadButton, Ints.GetResourceId(90820) != 0);
					SelfHolder08.Invoke(Owner.browseButton2, Ints.GetResourceId(90824) != 0);
				}
				// This runs whatever the task status was, outside both branches.
				SelfHolder08.Invoke(Owner.pageSizeBox, Ints.GetResourceId(90828) != 0);
				Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Call());
			}
		}
		private sealed partial class ExportState3
		{
			public string[] Headers;
			public string[] Footers;
			public string[] Columns;
			/// <summary>
			/// No initializer and an empty constructor, so Buffer stays null until it is assigned.
			/// </summary>
			public StringBuilder Buffer;
			public int RowIndex;
			public System.Threading.CancellationToken CancelToken;
			public Task<int> PendingTask;
			public MainForm Owner;
			public ExportState3()
			{
			}
		}
	}
}
