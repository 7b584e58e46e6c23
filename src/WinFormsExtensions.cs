namespace App
{
    using System.Drawing;
    using System.Management;
    using System.Windows.Forms;

    public static partial class WinFormsExtensions
    {
        /// <summary>
        /// Determines the location of the <paramref name="child"/> form relative to its parent specified by
        /// <paramref name="parent"/>. The location is then !!!set manually. For the location to actually be
        /// displayed correctly, the <see cref="P:System.Windows.Forms.Form.StartPosition" /> property of the
        /// <paramref name="child"/> form is set to <see cref="F:System.Windows.Forms.FormStartPosition.Manual" />.
        /// </summary>
        /// <param name="child">The child <see cref="T:System.Windows.Forms.Form" />.</param>
        /// <param name="parent">The parent <see cref="T:System.Windows.Forms.Form" />.</param>
        /// <returns>For convenience, the passed <paramref name="child"/>.</returns>
        public static Form MoveNextTo(this Form child, Form parent)
        {
            child.StartPosition = FormStartPosition.Manual;
            // Centres child over parent: parent at X 100, width 800 and child width 400 gives X
            // 100 + 200 = 300; a larger child gets a smaller X than the parent.
            child.Location = new Point(parent.Location.X + (parent.Width - child.Width) / 2, parent.Location.Y + (parent.Height - child.Height) / 2);

            return child;
        }
    }
}
