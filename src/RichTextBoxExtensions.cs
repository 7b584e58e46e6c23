using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public static class RichTextBoxExtensions
    {
        /// <summary>Appends the text in the colour, and a line break after it when newLine is set.</summary>
        public static void AppendColoredText(this RichTextBox box, string text, Color color, bool newLine)
        {
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.SelectionColor = color;
            box.AppendText(newLine ? text + Environment.NewLine : text);
            box.SelectionColor = box.ForeColor;
        }
    }
}
