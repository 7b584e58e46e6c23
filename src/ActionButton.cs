using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A button that can be drawn with rounded corners.
    /// </summary>
    public sealed class ActionButton : Button
    {
        private bool isRounded;
        private int borderRadius;

        public bool IsRounded
        {
            get { return isRounded; }
            set { isRounded = value; UpdateShape(); }
        }

        /// <summary>The same switch as <see cref="IsRounded"/>, under the name the calendar uses.</summary>
        public bool IntensifyLowerColor
        {
            get { return IsRounded; }
            set { IsRounded = value; }
        }

        public int BorderRadius
        {
            get { return borderRadius; }
            set { borderRadius = value; UpdateShape(); }
        }

        /// <summary>The same radius as <see cref="BorderRadius"/>, under the name the calendar uses.</summary>
        public int CornerRadius
        {
            get { return BorderRadius; }
            set { BorderRadius = value; }
        }

        /// <summary>The same radius as <see cref="BorderRadius"/>, under the name the IP locator uses.</summary>
        public int Radius
        {
            get { return BorderRadius; }
            set { BorderRadius = value; }
        }

        private bool showFocusBorder = true;

        /// <summary>Whether the focus rectangle is drawn when the button has the focus.</summary>
        public bool ShowFocusBorder
        {
            get { return showFocusBorder; }
            set { showFocusBorder = value; Invalidate(); }
        }

        protected override bool ShowFocusCues
        {
            get { return showFocusBorder && base.ShowFocusCues; }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateShape();
        }

        private void UpdateShape()
        {
            if (!isRounded || borderRadius <= 0 || Width <= 0 || Height <= 0)
            {
                Region = null;
                return;
            }
            int d = System.Math.Min(borderRadius * 2, System.Math.Min(Width, Height));
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(Width - d, 0, d, d, 270, 90);
                path.AddArc(Width - d, Height - d, d, d, 0, 90);
                path.AddArc(0, Height - d, d, d, 90, 90);
                path.CloseFigure();
                Region = new Region(path);
            }
        }
    }
}
