using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    // The jobs of the "Firewall, certificates, updates and MSI" menu.
    public class FirewallUpdatesMsiTests
    {
        // A self-signed certificate made for these tests (CN=FirewallUpdatesMsiTests).
        private const string Certificate = "MIICIjCCAYugAwIBAgIUM32rkbHGaS4FMZfOuFgLYtJu8SgwDQYJKoZIhvcNAQELBQAwIjEgMB4GA1UEAwwXRmlyZXdhbGxVcGRhdGVzTXNpVGVzdHMwIBcNMjYxMjE5MDc0MDE1WhgPMjEyNjExMjUwNzQwMTVaMCIxIDAeBgNVBAMMF0ZpcmV3YWxsVXBkYXRlc01zaVRlc3RzMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQC/Jko7pS95gdGfK43HK3KMpr7OBQlI3tX4cR9e6GkNslFw9TSmOnZhgIy47hawT4a2f8cfRZuoeHKVsd2fDqcLei05D47Zd9haT/RSkU5uXhQPgTNiEQ5n7rtqvTzJZ4BRMMEgs6mA8CcOLAHn17iBXYfpHXI/HaCz+vJ/IDmlZwIDAQABo1MwUTAdBgNVHQ4EFgQU3t5fca1ByLXJSC4PWBDLWr/z8PYwHwYDVR0jBBgwFoAU3t5fca1ByLXJSC4PWBDLWr/z8PYwDwYDVR0TAQH/BAUwAwEB/zANBgkqhkiG9w0BAQsFAAOBgQCngI7S61IsBjFpTATKA1splBmlTahprlk+7Iib6zifJsmQ/R8HG0BPhx6Ng6STRgtJPfxR22AIu1EaptzQRBxH8anVzV8++pB+pElv7PiqU0rnwBCouE/XXVFspUqdJ4oeO6dEg811h/iLDfkew36BcTNu22c+5IabzOfgY9uq+w==";

        private static void Click(MainForm form, string text)
        {
            Ui.MenuItem(form, "securityMenuItem", text).PerformClick();
        }

        private static void WithForm(Action<MainForm> test)
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                try { test(form); }
                finally { form.Close(); }
            });
        }

        // The status report swaps the window's label through AppSettings, whose static
        // constructor divides by a hidden zero.
        [Fact]
        public void FirewallStatusStopsAtAppSettings()
        {
            WithForm(form =>
            {
                var error = Assert.IsType<TypeInitializationException>(Record.Exception(() => Click(form, "Firewall status")));
                Assert.Equal("App.AppSettings", error.TypeName);
            });
        }

        // The rules grid creates the firewall policy by a ProgID, which Mono cannot activate.
        [Fact]
        public void FirewallRulesStopAtThePolicyProgId()
        {
            WithForm(form => Assert.IsType<NotImplementedException>(Record.Exception(() => Click(form, "Firewall rules"))));
        }

        // Lists the current user's My store and searches every store by subject name: both find
        // the certificate that the test put there, then stop at the timing message, which fills
        // an array of hidden length.
        [Fact]
        public void CertificateJobsFindTheTestsCertificate()
        {
            var certificate = new X509Certificate2(Convert.FromBase64String(Certificate));
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                WithForm(form =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(form, "HistoryGrid");
                    Ui.Reveal(grid);
                    Ui.Get<RadioButton>(form, "secondOptionRadio").Checked = true;
                    Ui.Get<ComboBox>(form, "RegionCombo").SelectedItem = "My";
                    Assert.IsType<IndexOutOfRangeException>(Record.Exception(() => Click(form, "List a certificate store")));
                    X509Certificate2Collection listed = Ui.Get<X509Certificate2Collection>(form, "certificateStore");
                    Assert.Equal("Certificate Search: CurrentUser: My   Total: " + listed.Count, Ui.Get<GroupBox>(form, "HistoryGroup").Text);
                    Assert.Single(listed.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false));

                    Ui.Get<TextBox>(form, "CodeBox").Text = "FirewallUpdatesMsiTests";
                    Assert.IsType<IndexOutOfRangeException>(Record.Exception(() => Click(form, "Search the certificate stores")));
                    DataGridViewRow found = grid.Rows.Cast<DataGridViewRow>().Single(r => certificate.Thumbprint.Equals(r.Cells[8].Value));
                    Assert.Equal("My", found.Cells[0].Value);
                    Assert.Contains("FirewallUpdatesMsiTests", Ui.Get<RichTextBox>(form, "DescriptionBox").Text);

                    // A search that finds nothing leaves no rows of the earlier search behind.
                    Ui.Get<TextBox>(form, "CodeBox").Text = "no-such-subject-7f3";
                    Assert.IsType<IndexOutOfRangeException>(Record.Exception(() => Click(form, "Search the certificate stores")));
                    Assert.Equal(0, grid.RowCount);
                });
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        // The update session is created from a CLSID whose text is hidden, so the search ends
        // with FormatException; the results step still binds the (empty) table to the grid
        // (then stops at the timing message, an array of hidden length).
        [Fact]
        public void UpdateSearchStopsAtTheSessionClsid()
        {
            WithForm(form =>
            {
                Click(form, "Pending Windows updates");
                object search = Ui.Get<object>(form, "updateSearch");
                DataGridView grid = Ui.Get<DataGridView>(form, "resultsGrid");
                Assert.True(Ui.WaitFor(() => grid.DataSource != null, 5000));
                Task<int> task = Ui.Get<Task<int>>(search, "ResultTask");
                Assert.IsType<FormatException>(task.Exception.InnerException);
                Assert.Same(Ui.Get<DataTable>(search, "UpdateTable"), ((BindingSource)grid.DataSource).DataSource);
            });
        }

        // Reading a package creates the installer by a ProgID (hidden), which Mono cannot activate.
        [Fact]
        public void ReadingAnMsiPackageStopsAtTheInstallerProgId()
        {
            string file = Path.GetTempFileName();
            try
            {
                WithForm(form =>
                {
                    Ui.Get<TextBox>(form, "NameBox").Text = file;
                    Assert.IsType<NotImplementedException>(Record.Exception(() => Click(form, "Read an MSI package")));
                });
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
