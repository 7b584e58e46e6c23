using System;
using System.ComponentModel;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ServerConnectForm
    {
        private sealed partial class ConnectWorkflow
        {
            public ServerConnectForm Form;
            public Task PendingCount;
            public int Attempt;
            public string ErrorMessage;
            public int PropertyValue;
        }

        // The connection is made in the background; its completion starts the search.
        private void OnConnectClick(object sender, EventArgs e)
        {
            ControlEnabler.Invoke(inputTextBox, false);
            var connectWorker = new WmiConnectWorker { Request = new SearchContext { ServerAddress = inputTextBox.Text, Owner = this } };
            Worker = new BackgroundWorker();
            Worker.DoWork += connectWorker.OnDoWork;
            Worker.RunWorkerCompleted += connectWorker.OnWorkCompleted;
            Worker.RunWorkerAsync();
        }

        internal ManagementScope CreateScope(string serverAddress)
        {
            var scope = new ManagementScope(string.Format(@"\\{0}\root\cimv2", serverAddress));
            scope.Connect();
            return scope;
        }

        // The connected server is remembered, then the workflow runs once the scope's task ends.
        internal void StartSearch(string serverAddress, ManagementScope scope)
        {
            var workflow = new ConnectWorkflow { Form = this, ErrorMessage = serverAddress };
            workflow.ReadServerProperty();
            workflow.PendingCount = Task.FromResult(scope);
            workflow.Execute();
        }
    }
}
