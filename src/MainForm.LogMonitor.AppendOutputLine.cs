using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App
{

    // declares the main form class
    public sealed partial class MainForm : System.Windows.Forms.Form
    {

        // watches the log output and writes each new line into the output box
        private sealed partial class LogMonitor : IDisposable
        {
            // puts the display and the document back into their working state
            public void Restore()
            {
                displayState.isBusy = Constants.GetResourceId(63308) != 0;
                ControlEnabler.Invoke(displayState, Constants.GetResourceId(63312) != 0);
                EnableSetter.Invoke(document, Constants.GetResourceId(63316) != 0);
            }

            // appends a line to the output box, switching to the ui thread when needed
            private void OnIdle(object sender, EditArgs args)
            {
                Action action = SingletonHolder142.Callback;
                HighlightContext context = new HighlightContext();
                context.Args = args;
                context.Owner = this;
                // When the box needs an invoke, the line is handed to the ui thread and this call
                // returns without writing, so the text is only changed on the thread that owns the
                // box.
                if (Holder114.Invoke(OutputBox))
                {
                    RichTextBox box = OutputBox;
                    // A cached callback is used when one is held; otherwise a new one is bound to
                    // this context so it carries the line and the owner across threads.
                    if (action == null)
                    {
                        action = new Action(context.Highlight);
                    }
                    Holder18.Invoke(box, action);
                    return;
                }

                // add the new line to the end of the text
                RichTextBox output = OutputBox;
                // The whole text is read, the new line is joined to its end and the result is
                // written back, so each append costs time in proportion to the full length of the
                // box.
                ControlTextSetter.Invoke(output, StaticHolder123.Concat(ComponentHolder111.Invoke(output), BlockPool.Invoke(context.Args.Line)));

                // move the caret to the end and scroll to it
                StaticHolder054.Invoke(OutputBox, StaticHolder043.Invoke(ComponentHolder111.Invoke(OutputBox)));
                // The caret is set to the end first so that the scroll call that follows brings
                // the last line into view.
                SelectionStartSetter.Invoke(OutputBox, Constants.GetResourceId(63320));
                LayoutHolder.Invoke(OutputBox);
            }

            // releases the display and the document
            public void Dispose()
            {
                displayState.isBusy = Constants.GetResourceId(63324) != 0;
                ControlEnabler.Invoke(displayState, Constants.GetResourceId(63328) != 0);
                EnableSetter.Invoke(document, Constants.GetResourceId(63332) != 0);
            }

            // holds the line to write when the call has to run on the ui thread
            private sealed class HighlightContext
            {
                /// <summary>
                /// Both fields are set before the callback is queued; the callback reads them later
                /// on the ui thread.
                /// </summary>
                public LogMonitor Owner;
                public EditArgs Args;

                public HighlightContext()
                {
                }

                public void Highlight()
                {
                    RichTextBox output = Owner.OutputBox;
                    // This repeats the same append and scroll steps as the direct path, and both
                    // copies need to stay the same.
                    ControlTextSetter.Invoke(output, StaticHolder123.Concat(ComponentHolder111.Invoke(output), BlockPool.Invoke(Args.Line)));
                    StaticHolder054.Invoke(Owner.OutputBox, StaticHolder043.Invoke(ComponentHolder111.Invoke(Owner.OutputBox)));
                    SelectionStartSetter.Invoke(Owner.OutputBox, Constants.GetResourceId(110116));
                    LayoutHolder.Invoke(Owner.OutputBox);
                }
            }
        }

        // this is a class that is used to save temporary data to a field
        // specifically the display and value of a computer
        public sealed partial class ListModel
        {
            // keeps the display and value separate from each other
            private string[,] localValue;

            // declaration of the properties
            public List<object> displayedName = new List<object>();
            public List<ListViewItem> displayedVal = new List<ListViewItem>();
            public SortedDictionary<object, string> computerList = new SortedDictionary<object, string>();

            //constructor that loads all the computers
            public ListModel(int item)
            {
                // The list is set, loaded from the argument and then processed, and each step
                // works on what the one before it left.
                SetList();
                LoadList(item);
                ProcessList();
            }
        }


    }

}
