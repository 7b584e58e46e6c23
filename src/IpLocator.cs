/*
 * Looks up geographic details for an IPv4 address and shows them in a borderless popup form.
 * LocationForm checks the dotted-quad text typed into its text box, then runs a background task
 * that resolves the name through DNS and fetches an XML record from the geolocation service. When
 * that task finishes, a continuation writes the record's fields into the rich text box. Response
 * holds the deserialized fields, and its static GetIpLocation builds the request address from
 * ServiceAddress, downloads the text and deserializes it. The form keeps the running lookup's
 * cancellation source in a field so that the Check button can cancel it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Serialization;
using System.Threading;
using System.Threading.Tasks;
namespace App
{
    public sealed class IpLocator
    {
        /// <summary>
        /// Native window animation from user32, called once in OnLoad with the form's handle and a
        /// fixed flag value.
        /// </summary>
        [DllImport("user32", EntryPoint = "AnimateWindow")]
        private static extern bool AnimateWindow(IntPtr handle, int ms, int flags);
        /// <summary>
        /// XmlSerializer fills these public fields by element name under a root named Response; an
        /// element absent from the reply leaves its field null.
        /// </summary>
        public class Response
        {
            public string Ip;
            public string CountryCode;
            public string CountryName;
            public string RegionCode;
            public string RegionName;
            public string City;
            public string ZipCode;
            public string Latitude;
            public string Longitude;
            public string MetroCode;
            public string AreaCode;

            /// <summary>
            /// Network failures and malformed XML are not caught here and reach the caller, which
            /// in this form is the lookup task's catch block.
            /// </summary>
            public static Response GetIpLocation(string IpAddress)
            {
                var serializer = new XmlSerializer(typeof(Response));
                var reader = XmlReader.Create(new StringReader(GetIpData(IpAddress)));
                return (Response)serializer.Deserialize(reader);
            }

            private static string GetIpData(string IpAddress)
            {
                return new WebClient() { Proxy = WebRequest.DefaultWebProxy }.DownloadString(string.Format(ServiceAddress, IpAddress));
            }

            /// <summary>
            /// The address of the geolocation service; {0} stands for the IP address. The
            /// appSettings key IpLocationService of the program's config file replaces the default.
            /// </summary>
            public static string ServiceAddress = System.Configuration.ConfigurationManager.AppSettings["IpLocationService"] ?? "http://freegeoip.net/xml/{0}";
        }
        internal sealed class LocationForm : Form
        {
            private IContainer components;
            /// <summary>
            /// Created before each lookup and set back to null by its continuation; CheckBTN_Click
            /// cancels it only while it is non-null.
            /// </summary>
            public CancellationTokenSource lookupCancellation;
            /// <summary>
            /// Key into Application.OpenForms that OnLoad uses to place this popup beside its
            /// owner.
            /// </summary>
            string ownerFormName;
            private Panel Panel1;
            private RichTextBox MacDetailRichTB;
            private TextBox TB1;
            private Label label1;
            private GridOptions TB2;
            private ActionButton ReverseIpLocatorBTN;
            private ActionButton CheckBTN;

            /// <summary>
            /// Owner and ownerFormName are set before InitializeComponent, and the paint styles are
            /// applied after it, so they override the DoubleBuffered = false that
            /// InitializeComponent sets.
            /// </summary>
            public LocationForm(Form f, string ownerName)
            {
                ownerFormName = "";
                Owner = f;
                ownerFormName = ownerName;
                InitializeComponent();
                SetStyle(ControlStyles.ResizeRedraw |
                 ControlStyles.UserPaint |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer, true);
                DoubleBuffered = true;
            }
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (this.components != null)
                    {
                        components.Dispose();
                    }

                }
                base.Dispose(disposing);
            }
            protected override void OnLoad(EventArgs e)
            {
                // ownerFormName must match the Name of an open form, or the indexer yields null
                // and reading Location throws. An owner at (100, 50) puts the popup at (300, 250).
                int ownerLeft = Application.OpenForms[ownerFormName].Location.X;
                int ownerTop = Application.OpenForms[ownerFormName].Location.Y;
                Location = new Point(ownerLeft + 200, ownerTop + 200);
                AnimateWindow(this.Handle, 1, 0x00040000);
                TopMost = true;
                ReverseIpLocatorBTN.Focus();
            }
            private void InitializeComponent()
            {
                Panel1 = new Panel();
                MacDetailRichTB = new RichTextBox();
                TB1 = new TextBox();
                label1 = new Label();
                TB2 = new GridOptions();
                ReverseIpLocatorBTN = new ActionButton();
                CheckBTN = new ActionButton();
                Panel1.SuspendLayout();
                SuspendLayout();

                Panel1.BackColor = Color.FromArgb(255, 255, 190);
                Panel1.BorderStyle = BorderStyle.Fixed3D;
                Panel1.Controls.Add(MacDetailRichTB);
                Panel1.Controls.Add(TB1);
                Panel1.Controls.Add(label1);
                Panel1.Controls.Add(TB2);
                Panel1.Controls.Add(ReverseIpLocatorBTN);
                Panel1.Controls.Add(CheckBTN);
                Panel1.Location = new Point(13, 366);
                Panel1.Name = "Panel1";
                Panel1.Size = new Size(375, 159);
                Panel1.Click += new EventHandler(Panel1_Click);

                MacDetailRichTB.BackColor = Color.LightYellow;
                MacDetailRichTB.Font = new Font("Verdana", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
                MacDetailRichTB.Location = new Point(0, 20);
                MacDetailRichTB.Name = "MacDetailRichTB";
                MacDetailRichTB.ScrollBars = RichTextBoxScrollBars.None;
                MacDetailRichTB.Size = new Size(374, 126);
                MacDetailRichTB.Text = "";
                MacDetailRichTB.WordWrap = false;

                TB1.BackColor = Color.Ivory;
                TB1.Location = new Point(78, 0);
                TB1.Name = "TB1";
                TB1.Size = new Size(272, 20);
                TB1.Text = "";

                label1.AutoSize = true;
                label1.Location = new Point(4, 5);
                label1.Name = "label1";
                label1.Size = new Size(72, 14);
                label1.Text = "MAC Address:";

                TB2.Location = new Point(248, 27);
                TB2.Name = "TB2";
                TB2.Active = false;
                TB2.Enabled = false;
                TB2.Size = new Size(103, 85);

                ReverseIpLocatorBTN.BackColor = Color.White;
                ReverseIpLocatorBTN.FlatAppearance.BorderColor = Color.DarkGray;
                ReverseIpLocatorBTN.FlatStyle = FlatStyle.Flat;
                ReverseIpLocatorBTN.Font = new Font("Verdana", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
                ReverseIpLocatorBTN.ShowFocusBorder = false;
                ReverseIpLocatorBTN.ForeColor = Color.Blue;
                ReverseIpLocatorBTN.Location = new Point(148, 27);
                ReverseIpLocatorBTN.Name = "ReverseIpLocatorBTN";
                ReverseIpLocatorBTN.Radius = 5;
                ReverseIpLocatorBTN.Size = new Size(93, 24);
                ReverseIpLocatorBTN.Text = "Ip Locator";
                ReverseIpLocatorBTN.UseVisualStyleBackColor = true;
                ReverseIpLocatorBTN.Click += new EventHandler(ReverseIpLocatorBTN_Click);

                CheckBTN.BackColor = Color.Transparent;
                CheckBTN.FlatAppearance.BorderColor = Color.DarkGray;
                CheckBTN.FlatStyle = FlatStyle.Flat;
                CheckBTN.Font = new Font("Verdana", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 0);
                CheckBTN.ShowFocusBorder = false;
                CheckBTN.ForeColor = Color.Blue;
                CheckBTN.Location = new Point(7, 27);
                CheckBTN.Name = "CheckBTN";
                CheckBTN.Radius = 5;
                CheckBTN.Size = new Size(124, 24);
                CheckBTN.Text = "&Check";
                CheckBTN.UseVisualStyleBackColor = true;
                CheckBTN.Click += new EventHandler(CheckBTN_Click);

                AutoScaleDimensions = new SizeF(6f, 13f);
                AutoScaleMode = AutoScaleMode.Font;
                ClientSize = new Size(404, 537);
                ControlBox = true;
                Controls.Add(Panel1);
                DoubleBuffered = false;
                FormBorderStyle = FormBorderStyle.None;
                KeyPreview = true;
                MaximumSize = new Size(404, 537);
                MinimizeBox = true;
                ShowInTaskbar = false;
                Name = "Form";
                KeyDown += new KeyEventHandler(Form_KeyDown);
                Panel1.ResumeLayout(false);
                Panel1.PerformLayout();
                ResumeLayout(false);
            }
            /// <summary>
            /// KeyPreview is true, so Escape reaches the form even while a child control has focus,
            /// and it acts like pressing Check.
            /// </summary>
            private void Form_KeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    CheckBTN.PerformClick();
                }
            }
            private void ReverseIpLocatorBTN_Click(object sender, EventArgs e)
            {
                GetIpLocatorData();
            }
            private void CheckBTN_Click(object sender, EventArgs e)
            {
                // Closes whichever form is active and then cancels any pending lookup; any
                // exception from Cancel is ignored.
                ActiveForm.Close();
                if (lookupCancellation != null)
                {
                    try
                    {
                        lookupCancellation.Cancel();
                    }
                    catch { }
                }
            }
            private void GetIpLocatorData()
            {
                TaskRunner2 runner;
                string hostName = TB1.Text;
                string resolvedAddress = "";
                MacDetailRichTB.Clear();
                Response result = new Response();
                // Validation runs before any control changes, so rejected input leaves the button
                // enabled and no task is started.
                if (!IsValidIpAddress(hostName))
                {
                    MessageBox.Show("Invalid IP address: " + hostName);
                    return;
                }
                // The button stays disabled until the continuation runs, so a second lookup cannot
                // start while one is in flight.
                ReverseIpLocatorBTN.Enabled = false;
                TB2.Active = true;
                TB2.SpinnerColor = Color.DodgerBlue;
                TB2.Enabled = true;
                TB2.SetStylePreset(1);
                lookupCancellation = new CancellationTokenSource();
                CancellationToken token = lookupCancellation.Token;
                runner = new TaskRunner2();
                Task<int> fetchTask = Task.Factory.StartNew<int>(() =>
                {
                    try
                    {
                        IPHostEntry ipHost;
                        try
                        {
                            // A SocketException from DNS leaves resolvedAddress empty, and the
                            // location request still goes ahead.
                            ipHost = Dns.GetHostEntry(hostName);
                            resolvedAddress = ipHost.HostName;
                        }
                        catch (SocketException)
                        {
                        }

                        // result is captured by both lambdas; the continuation reads whatever
                        // value the task left in it.
                        Response response = Response.GetIpLocation(hostName);
                        result = response;

                        // Cancellation is checked only after the download has completed, so
                        // cancelling cannot interrupt a request already in progress. Returning 1
                        // tells the continuation to print nothing.
                        if (token.IsCancellationRequested)
                        {
                            try
                            {
                                token.ThrowIfCancellationRequested();
                            }
                            catch (OperationCanceledException)
                            {
                                return 1;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // The message box is shown from the worker thread, and the task still
                        // returns 0. result then remains the blank Response created above, so
                        // every field prints empty.
                        MessageBox.Show(string.Format("Exception= \r\r\n\r{0}", exception.Message));
                    }
                    return 0;
                }, token);
                // The callback handed to runner.ContinueOnSuccess reads fetchTask.Result, clears
                // the cancellation source and stops the spinner.
                runner.ContinueOnSuccess<int>(fetchTask, () =>
                {
                    lookupCancellation = null;
                    TB2.Active = false;
                    TB2.Enabled = false;
                    if (fetchTask.Result != 1)
                    {
                        MacDetailRichTB.Text += "Ip: " + resolvedAddress + Environment.NewLine;
                        MacDetailRichTB.Text += "Host: " + hostName + Environment.NewLine;
                        MacDetailRichTB.Text += "City: " + result.City + Environment.NewLine;
                        MacDetailRichTB.Text += "CountryCode: " + result.CountryCode + Environment.NewLine;
                        MacDetailRichTB.Text += "CountryName: " + result.CountryName + Environment.NewLine;
                        MacDetailRichTB.Text += "RegionCode: " + result.RegionCode + Environment.NewLine;
                        MacDetailRichTB.Text += "RegionName: " + result.RegionName + Environment.NewLine;
                        MacDetailRichTB.Text += "ZipCode: " + result.ZipCode + Environment.NewLine;
                        MacDetailRichTB.Text += "Latitude: " + result.Latitude + Environment.NewLine;
                        MacDetailRichTB.Text += "Longitude: " + result.Longitude + Environment.NewLine;
                        // Only the empty string is skipped; a null field, from a missing element,
                        // still prints its label with no value.
                        if (result.MetroCode != "")
                        {
                            MacDetailRichTB.Text += "MetroCode: " + result.MetroCode + Environment.NewLine;
                        }
                        if (result.AreaCode != "")
                        {
                            MacDetailRichTB.Text += "AreaCode: " + result.AreaCode + Environment.NewLine;
                        }
                    }
                    // Runs whether or not the lookup was cancelled, so the button becomes usable
                    // again.
                    ReverseIpLocatorBTN.Enabled = true;
                });
            }
            private static bool IsValidIpAddress(string address)
            {
                char[] separators = new char[1];
                separators[0] = '.';
                string[] parts = address.Split(separators);
                if (parts.Length != 4)
                {
                    return false;
                }
                for (int i = 0; i < parts.Length; i++)
                {
                    string part = parts[i];
                    int value = 0;
                    if (!(int.TryParse(part, out value)
                        && value.ToString().Length.Equals(part.Length)
                        && value >= 0 && value <= 255))
                    {
                        return false;
                    }
                }
                return true;
            }
            /// <summary>
            /// Clicking the panel background closes the popup without cancelling a pending lookup.
            /// </summary>
            private void Panel1_Click(object sender, EventArgs e)
            {
                Close();
            }
        }
    }
}
