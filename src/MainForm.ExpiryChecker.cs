namespace App
{
    public sealed partial class MainForm
    {
        // The user report (MainForm.DirectoryUserReport CheckPasswordExpiry): the attribute it reads, the value it
        // read, and the manager's name, which keeps its last value when a lookup fails.
        private sealed partial class ExpiryChecker
        {
            public string propertyName;
            public string propertyValue;
            public string managerName;
        }
    }
}
