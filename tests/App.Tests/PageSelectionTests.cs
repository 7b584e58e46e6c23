using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
    public class PageSelectionTests
    {
        private static void PressEnter(ComboBox pages)
        {
            try
            {
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pages, new object[] { new KeyEventArgs(Keys.Enter) });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        // Enter in the page selector: a search page searches the typed name (an empty name
        // becomes the default) and a load page presses the load button. Both stop where a hidden
        // value is needed: the search's trim characters (an array of hidden length) and the
        // load's first column type (a type name that does not resolve).
        [Fact]
        public void EnterInThePageSelectorSearchesOrLoadsTheSelectedPage()
        {
            Ui.Run(() =>
            {
                MainForm form = new MainForm();
                form.Show();
                ComboBox pages = Ui.Get<ComboBox>(form, "pageSelector");
                Control name = Ui.Get<Control>(form, "selectedItem");
                Ui.Reveal(pages);

                pages.SelectedItem = ResourceStrings.GetKey(95650);
                Assert.Throws<IndexOutOfRangeException>(() => PressEnter(pages));
                Assert.Equal(ResourceStrings.GetKey(10876), name.Text);

                pages.SelectedItem = ResourceStrings.GetKey(97114);
                name.Text = "host1";
                Assert.Throws<ArgumentNullException>(() => PressEnter(pages));
                Assert.False(pages.Visible);
                form.Close();
            });
        }
    }
}
