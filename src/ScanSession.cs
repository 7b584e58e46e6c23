namespace App
{
    /// <summary>The runner of a page search (MainForm.PageSearch): a TaskRunner2.</summary>
    public sealed class ScanSession : TaskRunner2
    {
    }
}
