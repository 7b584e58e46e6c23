namespace App
{
    public sealed partial class MainForm
    {
        private sealed partial class DeviceQuery
        {
            // The window that the device query reports to (MainForm.104's UpdateView and
            // LoadTask). MainForm.103 (issue 6, not built yet) uses it too; when its fields come
            // with it, this file goes.
            public MainForm OwnerForm;
        }
    }
}
