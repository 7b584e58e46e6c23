using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The busy indicator that the main window and its tool windows show while work runs: while
    /// active it draws a turning arc in its Appearance colour.
    /// </summary>
    public sealed class GridOptions : Control
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private int step;

        public GridOptions()
        {
            DoubleBuffered = true;
            timer.Tick += (sender, e) => { step++; Invalidate(); };
        }

        public bool Active
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value; Invalidate(); }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the pager uses.</summary>
        public bool IsActive
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the grid loads use.</summary>
        public bool AutoSizeEnabled
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the WMI tree uses.</summary>
        public bool IsBusy
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the name the WMI tree uses.</summary>
        public Color CurrentState
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the grid query uses.</summary>
        public bool isBusy
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the name the page search uses.</summary>
        public Color Mode
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the accounts scan uses.</summary>
        public bool IsVisible
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the accounts grid uses.</summary>
        public bool isVisible
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the name the accounts scan uses.</summary>
        public Color Data
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the name the agent query uses.</summary>
        public Color StartedAt
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the site-server query uses.</summary>
        public bool IsIndeterminate
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the names the site-server grids use.</summary>
        public Color Timer
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        public Color Style
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        public Color State
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the name the IP locator uses.</summary>
        public Color SpinnerColor
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the names the event log query and the inventory grids use.</summary>
        public Color Source
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the object pages use.</summary>
        public bool Running
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>When the work that the indicator shows started.</summary>
        public System.DateTime StartTime { get; set; }

        /// <summary>The same as <see cref="Configure"/>, under the name the object pages use.</summary>
        public void Initialize(int interval)
        {
            Configure(interval);
        }

        public Color Appearance
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>Sets how many milliseconds pass between two steps of the arc.</summary>
        public void Configure(int interval)
        {
            if (interval > 0)
            {
                timer.Interval = interval;
            }
        }

        /// <summary>The same as <see cref="Configure"/>, under the name the WMI tree uses.</summary>
        public void SetMode(int interval)
        {
            Configure(interval);
        }

        /// <summary>The same as <see cref="Configure"/>, under the name the page search uses.</summary>
        public void Start(int interval)
        {
            Configure(interval);
        }

        /// <summary>The same as <see cref="Configure"/>, under the name the accounts scan uses.</summary>
        public void ShowPage(int interval)
        {
            Configure(interval);
        }

        /// <summary>The same as <see cref="Configure"/>, under the names the site-server grids use.</summary>
        public void SetStep(int interval)
        {
            Configure(interval);
        }

        public void SetValue(int interval)
        {
            Configure(interval);
        }

        /// <summary>The same as <see cref="Configure"/>, under the name the IP locator uses.</summary>
        public void SetStylePreset(int interval)
        {
            Configure(interval);
        }

        /// <summary>The same switch as <see cref="Active"/>, under the name the directory jobs use.</summary>
        public bool IncludeSubfolders
        {
            get { return Active; }
            set { Active = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the name the directory jobs use.</summary>
        public Color Caption
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same colour as <see cref="Appearance"/>, under the name the console tool report uses.</summary>
        public Color Indicator
        {
            get { return Appearance; }
            set { Appearance = value; }
        }

        /// <summary>The same as <see cref="Configure"/>, under the name the directory jobs use.</summary>
        public void SelectIndex(int interval)
        {
            Configure(interval);
        }

        /// <summary>The same as <see cref="Configure"/>, under the names the event log query and the console tool report use.</summary>
        public void SetPosition(int interval)
        {
            Configure(interval);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Active && Width > 2 && Height > 2)
            {
                using (Pen pen = new Pen(ForeColor, 2))
                {
                    e.Graphics.DrawArc(pen, 1, 1, Width - 3, Height - 3, step * 30 % 360, 90);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
