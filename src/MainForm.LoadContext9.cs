namespace App
{
    public sealed partial class MainForm
    {
        private sealed partial class LoadContext9
        {
            // The page search's query has run: the spinner stops, the next search may start and
            // the load button is offered again.
            public void RunStartup()
            {
                Owner.Progress.Active = false;
                Owner.Progress.Enabled = false;
                Owner.cancellationSource = null;
                Owner.loadButton.Visible = true;
                Owner.SetStatusText(ResourceStrings.GetKey(29012), Captions.Get());
            }
        }
    }
}
