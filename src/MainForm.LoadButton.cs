using System;

namespace App
{
    public sealed partial class MainForm
    {
        // The load button loads the selected page's grid for the server in the server box; the
        // page selector presses it for the pages that load rather than search.
        private void OnLoadButtonClick(object sender, EventArgs e)
        {
            LoadPageData();
        }
    }
}
