/*
 * Builds a caption and a matching text in keywordsBox from the form's filter fields, then starts a
 * background load and arranges for its results to be shown. RunCalculation appends one piece per
 * non-empty field. For most fields it picks one of two prefixes depending on whether the caption
 * already contains a marker string. If no field adds anything, it falls back to a separate
 * caption. It gathers everything the background work uses into a CalculationState object, starts
 * state.LoadEvents on a task with a fresh cancellation token, and hands that task and
 * state.ShowResults to TaskRunner2.ContinueOnSuccess.
 */
using System;
using System.Windows.Forms;

namespace App {

    public sealed partial class MainForm : System.Windows.Forms.Form {
        private void RunCalculation()
        {
            // entry holds the piece for the caption and logLine holds the piece for keywordsBox;
            // every block below assigns whichever of these it reads before using it, so a value
            // from an earlier field never leaks into a later one.
            string fileType, entry, logLine, stamp, initialCaption;

            TaskRunner2 runner;
            // Every field of this state object is filled in before StartNew below, because from
            // then on the task can run at any moment on another thread while this method finishes.
            MainForm.CalculationState state = new MainForm.CalculationState();

            state.Owner = this;
            fileType = this.fileTypeCombo.Text;
            state.Caption = "";
            entry = "";
            logLine = "";
            // The six icons are fetched here, on the calling thread, and carried in state rather
            // than being looked up later.
            state.ErrorIcon = InstanceHolder117.Invoke();
            state.StopIcon = Holder087.Invoke();
            state.InfoIcon = Holder027.Invoke();
            state.DefaultIcon = Holder043.Invoke();
            state.AuditSuccessIcon = ExplorerSlot22.Invoke();
            state.AuditFailureIcon = AuditFailureIconHolder.Invoke();
            // stamp is kept in its own variable because it is used twice: once in the normal
            // caption prefix and again in the fallback caption when no filter field is set.
            stamp = ExplorerSlot15.Invoke(ResourceStrings.GetKey(76459), AppSettings.CurrentLabel, this.lastResult);
            state.Caption = ResourceStrings.GetKey(77047) + stamp;
            // This snapshot lets the check after the field blocks tell whether any field appended
            // text; comparing the strings is enough because each block only ever appends.
            initialCaption = state.Caption;
            this.keywordsBox.Text = ResourceStrings.GetKey(77527) + fileType;

            // The query text is the only field whose piece goes unchanged into both the caption
            // and keywordsBox; the later fields build a separate logLine.
            if (this.queryTextBox.Text != string.Empty)
            {
                entry = ResourceStrings.GetKey(77566) + this.queryTextBox.Text + ResourceStrings.GetKey(71050);
                state.Caption = state.Caption + entry;
                this.keywordsBox.Text = this.keywordsBox.Text + entry;
            }

            if (this.levelComboBox.Text != "")
            {
                // The prefix depends on whether the marker from key 77611 is already in the
                // caption, so the outcome depends on the fields before this one. With no query,
                // the level block takes the else branch, and each later block checks the caption
                // again after it has grown.
                if (state.Caption.Contains(ResourceStrings.GetKey(77611)))
                {
                    entry = ResourceStrings.GetKey(77622) + this.levelComboBox.Text + ResourceStrings.GetKey(12630);
                    logLine = ResourceStrings.GetKey(77667) + this.levelComboBox.Text + ResourceStrings.GetKey(12630);
                }
                else
                {
                    entry = ResourceStrings.GetKey(77706) + this.levelComboBox.Text + ResourceStrings.GetKey(12630);
                    logLine = ResourceStrings.GetKey(77755) + this.levelComboBox.Text + ResourceStrings.GetKey(12630);
                }

                state.Caption = state.Caption + entry;
                this.keywordsBox.Text = this.keywordsBox.Text + logLine;
            }

            if (this.filterCombo.Text != "")
            {
                if (state.Caption.Contains(ResourceStrings.GetKey(77611)))
                {
                    entry = ResourceStrings.GetKey(77798) + this.filterCombo.Text + ResourceStrings.GetKey(12630);
                    logLine = ResourceStrings.GetKey(77837) + this.filterCombo.Text + ResourceStrings.GetKey(12630);
                }
                else
                {
                    entry = ResourceStrings.GetKey(77870) + this.filterCombo.Text + ResourceStrings.GetKey(12630);
                    logLine = ResourceStrings.GetKey(77913) + this.filterCombo.Text + ResourceStrings.GetKey(12630);
                }

                state.Caption = state.Caption + entry;
                this.keywordsBox.Text = this.keywordsBox.Text + logLine;
            }

            // Unlike the level and filter pieces, the group pieces get no trailing text from key
            // 12630.
            if (this.groupCombo.Text != "")
            {
                if (state.Caption.Contains(ResourceStrings.GetKey(77611)))
                {
                    entry = ResourceStrings.GetKey(77950) + this.groupCombo.Text;
                    logLine = ResourceStrings.GetKey(77993) + this.groupCombo.Text;
                }
                else
                {
                    entry = ResourceStrings.GetKey(78028) + this.groupCombo.Text;
                    logLine = ResourceStrings.GetKey(78075) + this.groupCombo.Text;
                }

                state.Caption = state.Caption + entry;
                this.keywordsBox.Text = this.keywordsBox.Text + logLine;
            }

            // The limit piece is only built when limitTextBox is non-empty; the category value is
            // read from categoryCombo through InstanceHolder1012.Apply and joined with the limit
            // text by the key-3070 string.
            if (this.limitTextBox.Text != "")
            {
                if (this.categoryCombo.Text != "")
                {
                    if (state.Caption.Contains(ResourceStrings.GetKey(77611)))
                    {
                        // The array length comes from Constants.GetResourceId(26876), and the four
                        // indices used below also come from GetResourceId, so each index must be
                        // below that length or the assignment throws IndexOutOfRangeException.
                        object[] entryParts = new object[Constants.GetResourceId(26876)];
                        entryParts[Constants.GetResourceId(26880)] = ResourceStrings.GetKey(78114);
                        entryParts[Constants.GetResourceId(26884)] = InstanceHolder1012.Apply(this.categoryCombo);
                        entryParts[Constants.GetResourceId(26888)] = ResourceStrings.GetKey(3070);
                        entryParts[Constants.GetResourceId(26892)] = this.limitTextBox.Text;
                        entry = string.Concat(entryParts);
                        object[] lineParts = new object[Constants.GetResourceId(26896)];
                        lineParts[Constants.GetResourceId(26900)] = ResourceStrings.GetKey(78114);
                        lineParts[Constants.GetResourceId(26904)] = InstanceHolder1012.Apply(this.categoryCombo);
                        lineParts[Constants.GetResourceId(26908)] = ResourceStrings.GetKey(3070);
                        lineParts[Constants.GetResourceId(26912)] = this.limitTextBox.Text;
                        logLine = string.Concat(lineParts);
                    }
                    else
                    {
                        object[] entryParts = new object[Constants.GetResourceId(26916)];
                        entryParts[Constants.GetResourceId(26920)] = ResourceStrings.GetKey(78141);
                        entryParts[Constants.GetResourceId(26924)] = InstanceHolder1012.Apply(this.categoryCombo);
                        entryParts[Constants.GetResourceId(26928)] = ResourceStrings.GetKey(3070);
                        entryParts[Constants.GetResourceId(26932)] = this.limitTextBox.Text;
                        entry = string.Concat(entryParts);
                        object[] lineParts = new object[Constants.GetResourceId(26936)];
                        lineParts[Constants.GetResourceId(26940)] = ResourceStrings.GetKey(78141);
                        lineParts[Constants.GetResourceId(26944)] = InstanceHolder1012.Apply(this.categoryCombo);
                        lineParts[Constants.GetResourceId(26948)] = ResourceStrings.GetKey(3070);
                        lineParts[Constants.GetResourceId(26952)] = this.limitTextBox.Text;
                        logLine = string.Concat(lineParts);
                    }
                }
                else
                {
                    // When categoryCombo is empty, it is first passed to SelfHolder792.Apply, and
                    // only then is its value read for the piece, so the text reflects the combo
                    // after that call.
                    SelfHolder792.Apply(this.categoryCombo, Constants.GetResourceId(26956));
                    if (state.Caption.Contains(ResourceStrings.GetKey(77611)))
                    {
                        object[] entryParts = new object[Constants.GetResourceId(26960)];
                        entryParts[Constants.GetResourceId(26964)] = ResourceStrings.GetKey(78114);
                        entryParts[Constants.GetResourceId(26968)] = InstanceHolder1012.Apply(this.categoryCombo);
                        entryParts[Constants.GetResourceId(26972)] = ResourceStrings.GetKey(3070);
                        entryParts[Constants.GetResourceId(26976)] = this.limitTextBox.Text;
                        entry = string.Concat(entryParts);
                        object[] lineParts = new object[Constants.GetResourceId(26980)];
                        lineParts[Constants.GetResourceId(26984)] = ResourceStrings.GetKey(78114);
                        lineParts[Constants.GetResourceId(26988)] = InstanceHolder1012.Apply(this.categoryCombo);
                        lineParts[Constants.GetResourceId(26992)] = ResourceStrings.GetKey(3070);
                        lineParts[Constants.GetResourceId(26996)] = this.limitTextBox.Text;
                        logLine = string.Concat(lineParts);
                    }
                    else
                    {
                        object[] entryParts = new object[Constants.GetResourceId(27000)];
                        entryParts[Constants.GetResourceId(27004)] = ResourceStrings.GetKey(78141);
                        entryParts[Constants.GetResourceId(27008)] = InstanceHolder1012.Apply(this.categoryCombo);
                        entryParts[Constants.GetResourceId(27012)] = ResourceStrings.GetKey(3070);
                        entryParts[Constants.GetResourceId(27016)] = this.limitTextBox.Text;
                        entry = string.Concat(entryParts);
                        object[] lineParts = new object[Constants.GetResourceId(27020)];
                        lineParts[Constants.GetResourceId(27024)] = ResourceStrings.GetKey(78141);
                        lineParts[Constants.GetResourceId(27028)] = InstanceHolder1012.Apply(this.categoryCombo);
                        lineParts[Constants.GetResourceId(27032)] = ResourceStrings.GetKey(3070);
                        lineParts[Constants.GetResourceId(27036)] = this.limitTextBox.Text;
                        logLine = string.Concat(lineParts);
                    }
                }

                state.Caption = state.Caption + entry;
                this.keywordsBox.Text = this.keywordsBox.Text + logLine;
            }

            if (this.descriptionBox.Text != "")
            {
                if (state.Caption.Contains(ResourceStrings.GetKey(77611)))
                {
                    // In the caption the description gets a trailing key-78237 string, but the
                    // keywordsBox line does not; the author block below follows the same pattern.
                    entry = ResourceStrings.GetKey(78172) + this.descriptionBox.Text + ResourceStrings.GetKey(78237);
                    logLine = ResourceStrings.GetKey(78286) + this.descriptionBox.Text;
                }
                else
                {
                    entry = ResourceStrings.GetKey(78327) + this.descriptionBox.Text + ResourceStrings.GetKey(78237);
                    logLine = ResourceStrings.GetKey(78396) + this.descriptionBox.Text;
                }

                state.Caption = state.Caption + entry;
                this.keywordsBox.Text = this.keywordsBox.Text + logLine;
            }

            if (this.authorBox.Text != "")
            {
                if (state.Caption.Contains(ResourceStrings.GetKey(77611)))
                {
                    entry = ResourceStrings.GetKey(78441) + this.authorBox.Text + ResourceStrings.GetKey(78237);
                    logLine = ResourceStrings.GetKey(78506) + this.authorBox.Text;
                }
                else
                {
                    entry = ResourceStrings.GetKey(78547) + this.authorBox.Text + ResourceStrings.GetKey(78237);
                    logLine = ResourceStrings.GetKey(78616) + this.authorBox.Text;
                }

                state.Caption = state.Caption + entry;
                this.keywordsBox.Text = this.keywordsBox.Text + logLine;
            }

            // Example: if every field is empty, the caption still equals initialCaption and is
            // replaced by the key-78661 prefix plus stamp. If only queryTextBox holds text, the
            // captions differ, the caption is kept, and the Replace runs on keywordsBox instead.
            if (initialCaption == state.Caption)
            {
                state.Caption = ResourceStrings.GetKey(78661) + stamp;
            }
            else
            {
                this.keywordsBox.Text = this.keywordsBox.Text.Replace(ResourceStrings.GetKey(79155), ResourceStrings.GetKey(10576));
            }

            // The same closing string is appended to both texts on every path, after the fallback
            // decision, so it is never lost when the caption is rebuilt.
            state.Caption = state.Caption + ResourceStrings.GetKey(79168);
            this.keywordsBox.Text = this.keywordsBox.Text + ResourceStrings.GetKey(79168);
            state.Grid = this.resultsGrid2;
            state.Grid.DataSource = ComponentHolder051.Payload;
            this.notesBox.Clear();
            state.ResultsTable = ExplorerSlot27.Invoke(ResourceStrings.GetKey(79223));
            // The new column has the Bitmap type, and its name comes from key 3070, the same
            // string used as the separator in the limit pieces.
            System.Data.DataColumn imageColumn = state.ResultsTable.Columns.Add(ResourceStrings.GetKey(3070), typeof(System.Drawing.Bitmap));
            // The source is stored on the form, not in a local, so it outlives this method; state
            // only receives its token.
            this.cancellationSource = new System.Threading.CancellationTokenSource();
            state.CancelToken = this.cancellationSource.Token;
            runner = new TaskRunner2();
            ExecutionTimer.RestartTimer();
            // Visibility comes from comparing a resource id to zero, since the property needs a
            // bool.
            this.progressBar.Visible = Constants.GetResourceId(27040) != 0;
            LoginForm.Apply(this.progressBar, Constants.GetResourceId(27044));
            this.statusLabel3.Text = "";
            this.QuinaryOption.IsActive = Constants.GetResourceId(27048) != 0;
            this.QuinaryOption.Source = InstanceHolder55.Invoke();
            this.QuinaryOption.Enabled = Constants.GetResourceId(27052) != 0;
            this.QuinaryOption.SetPosition(Constants.GetResourceId(27056));
            InstanceHolder17.Apply(this.countLabel2, ColorFactory.Invoke());
            this.countLabel2.Text = ResourceStrings.GetKey(79238);
            // Passing the token to StartNew means that if it is cancelled before the task begins,
            // LoadEvents never runs and the task ends as cancelled. The int result of the task is
            // kept in state.LoadTask.
            state.LoadTask = System.Threading.Tasks.Task.Factory.StartNew<int>(new System.Func<int>(state.LoadEvents), state.CancelToken);
            // ShowResults is attached to LoadTask only through runner.ContinueOnSuccess, and that
            // call comes last, after every state field and control has been set up.
            System.Threading.Tasks.Task continuation = runner.ContinueOnSuccess<int>(state.LoadTask, new System.Action(state.ShowResults));
        }
    }
}
