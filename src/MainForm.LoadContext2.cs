namespace App
{
    public sealed partial class MainForm
    {
        // LoadContext2's fields, which MainForm.82 (left out of the build, issue 7) declares in the
        // same form: this file goes when that file comes in.
        private sealed partial class LoadContext2
        {
            public string ItemName;
            public string Category;
            public string Description;
            public int ItemsAdded;
            public int RowCount;
            public System.Data.DataTable Results;
            public System.Windows.Forms.DataGridView Grid;
            public System.Threading.CancellationToken CancelToken;
            public System.Threading.Tasks.Task<int> LoadTask;
            public MainForm Owner;
        }
    }
}
