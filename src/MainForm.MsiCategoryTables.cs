/*
 * Runs two queries against the installer database named in NameBox, using the item selected in
 * LeftListBox. The first query's rows are written as colored lines to outputBox, under a heading.
 * The second query's rows fill RightListBox. Its colors and the group titles then reflect whether
 * that query returned any rows.
 */
using System;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : Form
	{
		private void RunQueryClick(object sender, EventArgs e)
		{
			// The installer object is created late-bound from a ProgID resolved at runtime.
			Type installerType = Type.GetTypeFromProgID(ResourceStrings.GetKey(90156));
			WindowsInstaller.Installer installer = (WindowsInstaller.Installer)Activator.CreateInstance(installerType);
			WindowsInstaller.Database database = installer.OpenDatabase(NameBox.Text, Constants.GetResourceId(30768));
			// The selected item is appended to the query text; if nothing is selected, C#
			// concatenation adds an empty string.
			string query = ResourceStrings.GetKey(91598) + LeftListBox.SelectedItem;
			WindowsInstaller.View view = database.OpenView(query);
			view.Execute(ComponentHolder088.InstallRecord);
			WindowsInstaller.Record record = view.Fetch();
			outputBox.Clear();
			SelfHolder88.Invoke(outputBox, HighlightColor);
			outputBox.AppendText(ResourceStrings.GetKey(91715));
			outputBox.AppendColoredText((string)LeftListBox.SelectedItem, SelfHolder1042.Invoke(), Constants.GetResourceId(30772) != 0);
			outputBox.AppendText(Environment.NewLine);
			// Fetch returning null ends the loop, and each row adds two fields.
			while (record != null)
			{
				outputBox.AppendColoredText(ResourceStrings.GetKey(90684) + record.StringData[Constants.GetResourceId(30776)], BackColorSource.Invoke(), Constants.GetResourceId(30780) != 0);
				outputBox.AppendColoredText(ResourceStrings.GetKey(91748) + record.StringData[Constants.GetResourceId(30784)], BackColorSource.Invoke(), Constants.GetResourceId(30788) != 0);
				record = view.Fetch();
			}
			// The second query reuses the open database and replaces the earlier view.
			query = ResourceStrings.GetKey(91787) + LeftListBox.SelectedItem;
			view = database.OpenView(query);
			view.Execute(ComponentHolder088.InstallRecord);
			record = view.Fetch();
			RightListBox.Items.Clear();
			while (record != null)
			{
				RightListBox.Items.Add(record.StringData[Constants.GetResourceId(30792)]);
				record = view.Fetch();
			}
			InstanceHolder082.Invoke(RightListBox, Constants.GetResourceId(30796) != 0);
			// An empty result picks HighlightColor2 and the alternate title; otherwise the title
			// embeds the row count.
			SelfHolder88.Invoke(RightListBox, (RightListBox.Items.Count == 0) ? HighlightColor2 : HighlightColor);
			TargetGroup.Text = (RightListBox.Items.Count == 0) ? ResourceStrings.GetKey(91937) : ResourceStrings.GetKey(91912) + RightListBox.Items.Count + ResourceStrings.GetKey(81508);
			PreviewGroup.Text = ResourceStrings.GetKey(91958);
		}
	}
}
