using System.Windows.Forms;

namespace App
{
    public sealed partial class OptionsForm
    {
        private FlowLayoutPanel optionsPanel;
        private CheckedListBox optionsListA;
        private CheckedListBox optionsListB;
        private CheckedListBox optionsListC;
        private CheckedListBox optionsListD;
        private Button okButton;

        public OptionsForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.optionsPanel = new FlowLayoutPanel();
            this.optionsListA = new CheckedListBox();
            this.optionsListB = new CheckedListBox();
            this.optionsListC = new CheckedListBox();
            this.optionsListD = new CheckedListBox();
            this.okButton = new Button();
            this.optionsPanel.Dock = DockStyle.Fill;
            this.optionsPanel.Controls.AddRange(new Control[] { this.optionsListA, this.optionsListB, this.optionsListC, this.optionsListD, this.okButton });
            this.optionsListA.ItemCheck += (sender, e) => BeginInvoke(new MethodInvoker(new ActionHandlerA { Owner = this, Sender = sender }.Run));
            this.optionsListB.ItemCheck += (sender, e) => BeginInvoke(new MethodInvoker(new ActionHandlerB { Owner = this, Sender = sender }.Run));
            this.optionsListC.ItemCheck += (sender, e) => BeginInvoke(new MethodInvoker(new ActionHandlerC { Owner = this, Sender = sender }.Run));
            this.optionsListD.ItemCheck += (sender, e) => BeginInvoke(new MethodInvoker(new ActionHandlerD { Owner = this, Sender = sender }.Run));
            this.okButton.Text = "OK";
            this.okButton.Enabled = false;
            this.okButton.DialogResult = DialogResult.OK;
            this.AcceptButton = this.okButton;
            this.Controls.Add(this.optionsPanel);
            this.Text = "Options";
        }

        /// <summary>OK is offered once any list has a ticked choice.</summary>
        private void RefreshDirtyState(int checkedCount)
        {
            okButton.Enabled = checkedCount > 0;
        }
    }
}
