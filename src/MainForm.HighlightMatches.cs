using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Gives every match of the pattern in the box the highlight back colour, after setting
        /// the whole text back to the plain one.
        /// </summary>
        private void HighlightMatches(RichTextBox box, string pattern, Color highlight, Color plain, RegexOptions options)
        {
            box.SelectAll();
            box.SelectionBackColor = plain;
            foreach (Match match in Regex.Matches(box.Text, pattern, options))
            {
                box.Select(match.Index, match.Length);
                box.SelectionBackColor = highlight;
            }
            box.Select(0, 0);
        }
    }
}
