using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    public sealed partial class ServerConnectForm
    {
        internal static bool IsTraceEnabled;
        internal CancellationTokenSource cancellationSource;
        internal BackgroundWorker Worker;
        internal bool IsBusy;
        private FlowLayoutPanel connectPanel;
        private PictureBox logoPictureBox;
        private TextBox inputTextBox;
        private TextBox UserNameTextBox;
        private ComboBox serviceList;
        private Label StatusLabel;
        private Button connectButton;

        public ServerConnectForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.connectPanel = new FlowLayoutPanel();
            this.logoPictureBox = new PictureBox();
            this.inputTextBox = new TextBox();
            this.UserNameTextBox = new TextBox();
            this.serviceList = new ComboBox();
            this.StatusLabel = new Label();
            this.connectButton = new Button();
            this.connectPanel.Dock = DockStyle.Fill;
            this.connectPanel.Controls.AddRange(new Control[] { this.logoPictureBox, this.inputTextBox, this.UserNameTextBox, this.serviceList, this.connectButton, this.StatusLabel });
            this.connectButton.Text = "Connect";
            this.connectButton.Click += new System.EventHandler(this.OnConnectClick);
            this.AcceptButton = this.connectButton;
            this.Controls.Add(this.connectPanel);
            this.Text = "Connect";
        }
    }
}
