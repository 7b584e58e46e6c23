namespace App
{
    /// <summary>The runner of a page search (MainForm.29): a TaskRunner2.</summary>
    public sealed class ScanSession : TaskRunner2
    {
    }
}
