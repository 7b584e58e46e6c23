/*
 * Starts a search from the form's current inputs and runs it in the background. RunSearch2 resets
 * the result and panel controls, copies the server, query and trimmed selection text into a
 * LoadContext9, and picks a property name and query string by matching pageSelector's text and the
 * match-mode radios. It then starts the progress indicator, creates the shared cancellationSource
 * and runs context.RunQuery on a task, with context.RunStartup handed to a ScanSession to follow
 * it. The non-null cancellationSource is what blocks a second search from starting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
	{
		private void RunSearch2()
		{
			string searchText, queryText;
			LoadContext9 context = new LoadContext9();
			context.Owner = this;

			// While cancellationSource is non-null, the method only shows the info label and
			// returns before touching any control or starting a task; nothing in this method
			// clears the field.
			if (cancellationSource != null)
			{
				// Control.Invoke runs ShowInfoLabel01 on the thread that owns messageLabel and
				// waits for it, so this works even when RunSearch2 is called off the UI thread.
				messageLabel.Invoke(new Action(ShowInfoLabel01));
				return;
			}

			// An empty selection is replaced with a resource default, so the trim below and
			// context.Title always start from non-empty text.
			if (string.IsNullOrEmpty(selectedItem.Text))
			{
				selectedItem.Text = ResourceStrings.GetKey(10876);
			}

			// The array's length and the single character it holds both come from Constants, so
			// which characters Trim strips is not fixed in this file.
			char[] trimChars = new char[Constants.GetResourceId(33400)];
			trimChars[Constants.GetResourceId(33404)] = (char)Constants.GetResourceId(33408);
			searchText = selectedItem.Text.Trim(trimChars);
			context.Title = searchText;

			// Each control state below is a flag read from Constants and compared with zero.
			countLabel3.Enabled = Constants.GetResourceId(33412) != 0;
			errorLabel.Text = "";
			SecondarySearchBox.InputBox.Text = "";
			SecondarySearchBox.Enabled = Constants.GetResourceId(33416) != 0;
			resultsGrid3.DataSource = ComponentHolder051.Payload;
			outputBox3.Clear();
			outputBox3.BackColor = TextColor;
			outputBox3.ForeColor = SelfHolder392.Get();
			ResultBox.Clear();
			ResultBox.BackColor = TextColor;
			ResultBox.Enabled = Constants.GetResourceId(33420) != 0;
			advancedPanel.Visible = Constants.GetResourceId(33424) != 0;
			filterPanel2.Visible = Constants.GetResourceId(33428) != 0;
			filterPanel3.Visible = Constants.GetResourceId(33432) != 0;
			footerPanel4.Visible = Constants.GetResourceId(33436) != 0;
			FilterPanel.Enabled = Constants.GetResourceId(33440) != 0;
			FooterPanel2.Enabled = Constants.GetResourceId(33444) != 0;
			GridPanel.Enabled = Constants.GetResourceId(33448) != 0;
			footerPanel.Enabled = Constants.GetResourceId(33452) != 0;
			loadButton.Visible = Constants.GetResourceId(33456) != 0;
			browseButton4.Visible = Constants.GetResourceId(33460) != 0;
			pageSelector.Visible = Constants.GetResourceId(33464) != 0;
			includeHeadersBox.Visible = Constants.GetResourceId(33468) != 0;

			context.ComputerName = serverBox.Text;
			queryText = queryBox.Text;
			context.UserName = string.Format(ResourceStrings.GetKey(99114), queryText);
			context.PropertyName = "";
			context.Items = SharedHolder026.Get();

			// InitializeColumns runs before historyList is toggled, and only when filterEnabled is
			// set.
			if (filterEnabled)
			{
				InitializeColumns();
				historyList.Enabled = Constants.GetResourceId(33472) != 0;
			}

			context.Entries = EntryListFactory.Get();
			context.TotalCount = Constants.GetResourceId(33476);
			context.WmiQuery = "";

			// Exact page names are tested before the Contains tests, and only the first matching
			// branch runs. If no branch matches, or neither radio is checked, PropertyName and
			// WmiQuery keep the empty strings set above.
			if (pageSelector.Text == ResourceStrings.GetKey(95738))
			{
				if (exactMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(100549);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(100590), context.Title);
				}
				else if (prefixMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(98675);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(100866), context.Title);
				}
			}
			else if (pageSelector.Text == ResourceStrings.GetKey(95801))
			{
				if (exactMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(100549);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(101284), context.Title);
				}
				else if (prefixMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(95838);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(101496), context.Title);
				}
			}
			else if (pageSelector.Text == ResourceStrings.GetKey(95650))
			{
				Busy.SetHeaderVisible(Constants.GetResourceId(33480) != 0);
				if (exactMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(100549);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(101284), context.Title);
				}
				else if (prefixMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(98675);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(101632), context.Title);
				}
			}
			else if (pageSelector.Text == ResourceStrings.GetKey(95294))
			{
				if (exactMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(100549);
					// This format string gets the array from ObjectArrayFactory instead of
					// context.Title, so the search text is not part of this query.
					context.WmiQuery = string.Format(ResourceStrings.GetKey(101978), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(33484)));
				}
				else if (prefixMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(98694);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(102170), context.Title);
				}
			}
			else if (pageSelector.Text == ResourceStrings.GetKey(95417))
			{
				if (exactMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(10902);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(102328), context.Title);
				}
				else if (prefixMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(98740);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(102439), context.Title);
				}
			}
			else if (pageSelector.Text.Contains(ResourceStrings.GetKey(96458)))
			{
				if (exactMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(10902);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(102583), context.Title);
				}
			}
			else if (pageSelector.Text.Contains(ResourceStrings.GetKey(33492)) || pageSelector.Text.Contains(ResourceStrings.GetKey(95404)))
			{
				if (pageSelector.Text == ResourceStrings.GetKey(97047))
				{
					Busy.SetHeaderVisible(Constants.GetResourceId(33488) != 0);
				}
				// This page sets its query whatever the radios say. The exact-match block below
				// excludes it, so it cannot overwrite that query.
				if (pageSelector.Text == ResourceStrings.GetKey(95335))
				{
					context.PropertyName = ResourceStrings.GetKey(102743);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(102764), ObjectArrayFactory.CreateObjectArray(Constants.GetResourceId(33492)));
				}
				if (exactMatchRadio.Checked && pageSelector.Text != ResourceStrings.GetKey(95335))
				{
					context.PropertyName = ResourceStrings.GetKey(10902);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(102583), context.Title);
				}
			}
			else if (pageSelector.Text.Contains(ResourceStrings.GetKey(33297)))
			{
				if (exactMatchRadio.Checked)
				{
					context.PropertyName = ResourceStrings.GetKey(50918);
					context.WmiQuery = string.Format(ResourceStrings.GetKey(102958), context.Title);
				}
			}

			statusLabel3.Text = "";
			messageLabel.ForeColor = ColorFactory.Get();
			messageLabel.Text = ResourceStrings.GetKey(103077);
			// The timer restarts just before the progress indicator starts, so its elapsed time
			// covers the queued query.
			ExecutionTimer.RestartTimer();

			Progress.Active = Constants.GetResourceId(33496) != 0;
			Progress.Mode = InstanceHolder55.Get();
			Progress.Enabled = Constants.GetResourceId(33500) != 0;
			Progress.Start(Constants.GetResourceId(33504));

			// The token goes onto the context before the task starts because RunQuery runs as a
			// method of the same context. Passing the token to StartNew also lets a cancellation
			// that comes before the task begins stop it from running at all.
			cancellationSource = new CancellationTokenSource();
			context.CancelToken = cancellationSource.Token;
			context.CancelRegistrar = new ScanSession();
			context.RunTask = Task.Factory.StartNew<int>(new Func<int>(context.RunQuery), context.CancelToken);
			context.CancelRegistrar.ContinueOnSuccess<int>(context.RunTask, new Action(context.RunStartup));
		}

		#region Event Handlers
		/// <summary>
		/// Moves keyboard focus into the selection's input box, but only when the selection has
		/// text.
		/// </summary>
		private void HandleSelectionChanged2(object sender, EventArgs e)
		{
			if (selectedItem.Text != "")
			{
				selectedItem.InputBox.Focus();
			}
		}
        #endregion
    }
}
