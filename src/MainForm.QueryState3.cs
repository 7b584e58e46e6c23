namespace App
{
    public sealed partial class MainForm
    {
        private sealed partial class QueryState3
        {
            public MainForm Owner;

            private sealed partial class ElapsedState
            {
                public QueryState3 Owner;
                public System.Timers.Timer PollTimer;
            }
        }
    }
}
