using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A labelled input field of the main window: its text box.
    /// </summary>
    public sealed class ConnectionSettings2 : UserControl
    {
        public ConnectionSettings2()
        {
            InputBox = new TextBox { Dock = DockStyle.Fill };
            Controls.Add(InputBox);
            Height = InputBox.Height;
        }

        public TextBox InputBox { get; }

        /// <summary>The text typed into the field.</summary>
        public override string Text
        {
            get { return InputBox.Text; }
            set { InputBox.Text = value; }
        }

        /// <summary>The text box, under the name the system report uses.</summary>
        public TextBox Control
        {
            get { return InputBox; }
        }

        /// <summary>The text box, under the name the site-server grids use.</summary>
        public TextBox InnerBox
        {
            get { return InputBox; }
        }

        /// <summary>The text box, under the name the search results use.</summary>
        public TextBox Value2
        {
            get { return InputBox; }
        }

        /// <summary>The text box, under the name the object search uses.</summary>
        public TextBox EditBox
        {
            get { return InputBox; }
        }

        /// <summary>The text box, under the name the drive grid uses.</summary>
        public TextBox Value
        {
            get { return InputBox; }
        }
    }
}
