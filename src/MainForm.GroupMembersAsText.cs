/*
 * Reads the member names of a directory group and shows them as text in the owner form.
 * QueryMembers takes the group name from the owner's result grid and looks the group up with a
 * PrincipalContext. It gathers member names into Lines and returns a status code. RefreshView
 * compares LoadTask.Result against looked-up codes, fills Output with a count header and the
 * names, and updates the owner's controls. Each branch also starts a System.Timers.Timer whose
 * handler later blanks the tab title on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace App
{
  public sealed partial class MainForm : Form
  {
    private sealed partial class MemberLoader
    {
      /// <summary>
      /// Returns one of three looked-up codes: one if cancellation was requested before the lookup,
      /// one if it came while enumerating members, and one otherwise. The last also covers a group
      /// that was not found and a caught ManagementException or PrincipalException.
      /// </summary>
      public int QueryMembers()
      {
        try
        {
          // Cancellation is thrown and caught at once, so it surfaces as a returned code rather
          // than a cancelled task.
          if (CancelToken.IsCancellationRequested)
          {
            try
            {
              CancelToken.ThrowIfCancellationRequested();
            }
            catch (OperationCanceledException)
            {
              return Ints.GetResourceId(107932);
            }
          }
          string text = Owner.resultGrid.Rows[Ints.GetResourceId(107936)].Cells[ResourceStrings.GetKey(141313)].Value.ToString();
          using (PrincipalContext principalContext = new PrincipalContext((ContextType)Ints.GetResourceId(107940)))
          {
            using (GroupPrincipal groupPrincipal = GroupPrincipal.FindByIdentity(principalContext, text))
            {
              // FindByIdentity gives null for an unknown name, in which case Lines stays unchanged
              // and the final code is returned.
              if (groupPrincipal != null)
              {
                try
                {
                  // The Boolean passed to GetMembers comes from a looked-up value. Any exception
                  // during enumeration or sorting is swallowed, so Lines can end up partial and
                  // unsorted while the final code is still returned.
                  foreach (Principal current in groupPrincipal.GetMembers(Ints.GetResourceId(107944) != 0))
                  {
                    if (CancelToken.IsCancellationRequested)
                    {
                      try
                      {
                        CancelToken.ThrowIfCancellationRequested();
                      }
                      catch (OperationCanceledException)
                      {
                        // Names added before this point stay in Lines, unsorted.
                        return Ints.GetResourceId(107948);
                      }
                    }
                    Lines.Add(current.Name);
                  }
                  Lines.Sort();
                }
                catch
                {
                }
              }
            }
          }
        }
        catch (ManagementException)
        {
        }
        catch (PrincipalException)
        {
        }
        return Ints.GetResourceId(107952);
      }

      /// <summary>
      /// Reading LoadTask.Result blocks until the task finishes, so this should run after
      /// QueryMembers has completed. The owner's cancellationSource is reset to Idle before the
      /// branches.
      /// </summary>
      public void RefreshView()
      {
        Owner.cancellationSource = LoadPhases.Idle;
        if (LoadTask.Result == Ints.GetResourceId(107956))
        {
          // The handler keeps the timer so its Elapsed callback can stop that same timer after the
          // first tick.
          ElapsedClearHandler clearHandler = new ElapsedClearHandler();
          clearHandler.Owner = this;
          Owner.fifthTabTitle.Text = ResourceStrings.GetKey(402051);
          Owner.logoPicture2.Enabled = Ints.GetResourceId(107960) != 0;
          System.Timers.Timer timer = new System.Timers.Timer(Ints.GetDouble(107964));
          timer.Enabled = Ints.GetResourceId(107972) != 0;
          clearHandler.Timer = timer;
          clearHandler.Timer.Elapsed += new ElapsedEventHandler(clearHandler.OnElapsed);
        }
        if (LoadTask.Result == Ints.GetResourceId(107976))
        {
          ElapsedStatusHandler statusHandler = new ElapsedStatusHandler();
          statusHandler.Owner = this;
          // The count and two line breaks fill the format's placeholder; with 3 names the argument
          // is "3" followed by two newlines, and then one line per name.
          Buffer.AppendFormat(ResourceStrings.GetKey(141378), string.Concat(Lines.Count, Environment.NewLine, Environment.NewLine));
          foreach (string line in Lines)
          {
            Buffer.Append(string.Concat(line, Environment.NewLine));
          }
          Output.Text = Buffer.ToString();
          // The caret is moved to a looked-up position and ScrollToCaret brings that position into
          // view.
          Output.SelectionStart = Ints.GetResourceId(107980);
          Output.ScrollToCaret();
          Output.Cursor = Cursors.Default;
          Owner.fifthTabTitle.Text = ResourceStrings.GetKey(39467);
          System.Timers.Timer timer2 = new System.Timers.Timer(Ints.GetDouble(107984));
          timer2.Enabled = Ints.GetResourceId(107992) != 0;
          statusHandler.Timer = timer2;
          statusHandler.Timer.Elapsed += new ElapsedEventHandler(statusHandler.OnElapsed);
          Owner.exportButton2.Enabled = Ints.GetResourceId(107996) != 0;
          Owner.logoPicture2.Enabled = Ints.GetResourceId(108000) != 0;
        }
        (PendingState as Button).Enabled = Ints.GetResourceId(108004) != 0;
      }

      private sealed class ElapsedClearHandler
      {
        public MemberLoader Owner;

        public System.Timers.Timer Timer;

        /// <summary>
        /// Elapsed is raised off the UI thread, so the title is changed through Invoke. Stopping
        /// the timer here makes it fire only once.
        /// </summary>
        public void OnElapsed(object sender, ElapsedEventArgs e)
        {
          Owner.Owner.fifthTabTitle.Invoke(new Action(ClearStatus));
          Timer.Stop();
        }

        private void ClearStatus()
        {
          Owner.Owner.fifthTabTitle.Text = "";
        }
      }

      /// <summary>
      /// Behaves the same as ElapsedClearHandler and is used on the branch that shows the names.
      /// </summary>
      private sealed class ElapsedStatusHandler
      {
        public MemberLoader Owner;

        public System.Timers.Timer Timer;

        public void OnElapsed(object sender, ElapsedEventArgs e)
        {
          Owner.Owner.fifthTabTitle.Invoke(new Action(ClearStatus));
          Timer.Stop();
        }

        private void ClearStatus()
        {
          Owner.Owner.fifthTabTitle.Text = "";
        }
      }
    }

    private sealed partial class SearchState
    {
      /// <summary>
      /// Holds one search's inputs (text, attribute, enabled and locked filters, domain or
      /// name-list choice), its cancellation token, task, result items and owning objects.
      /// </summary>
      public string SearchText;

      public string AttributeName;

      public bool EnabledOnly;

      public bool LockedOnly;

      public List<ListViewItem> ResultItems;

      public bool UseDomainContext;

      public bool UseNameList;

      public List<string> NameList;

      public CancellationToken CancelToken;

      public ScanSession Host;

      public Task<int> SearchTask;

      public MainForm Owner;
    }
  }
}
