/*
 * Two handlers rebuild the output for a table picked through one of two combo boxes, mirroring
 * each other with the combos swapped. Each one clears the output box, passes the other combo and a
 * constant to SelfHolder792, and sets the button and checkbox states from constants. It then opens
 * the database named by currentFile and hands LoadTable a string taken from the remaining combo.
 * Finally it enables Export according to whether any output appeared.
 */
using System;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private void OnEncodingChanged(object sender, EventArgs e)
        {
            ControlClearer.Invoke(this.outputBox);
            SelfHolder792.Invoke(this.StatusCombo, Constants.GetResourceId(30288));
            ControlEnabler.Invoke(this.OkButton, (Constants.GetResourceId(30292) != 0));
            ControlEnabler.Invoke(this.SubmitButton, (Constants.GetResourceId(30296) != 0));
            ControlEnabler.Invoke(this.ViewButton, (Constants.GetResourceId(30300) != 0));
            ControlEnabler.Invoke(this.ImportButton, (Constants.GetResourceId(30304) != 0));
            ControlEnabler.Invoke(this.EnabledCheck, (Constants.GetResourceId(30308) != 0));
            // The using block disposes the database as soon as LoadTable returns, and also when it
            // throws. The open mode is a constant cast to OpenMode.
            using (DatabaseOpener.MsiDatabase database = new DatabaseOpener.MsiDatabase(InstanceHolder062.Invoke(this.currentFile), (DatabaseOpener.OpenMode)Constants.GetResourceId(30312)))
            {
                // CategoryCombo, which was not passed to SelfHolder792 above, supplies the string
                // that LoadTable receives.
                string m = BlockPool.Invoke(InstanceHolder1012.Invoke(this.CategoryCombo));
                this.LoadTable(database, m);
            }
            // Export's state is chosen after loading: an empty output box selects one constant,
            // and any text selects the other.
            ControlEnabler.Invoke(this.ExportButton, (EmptyChecker.AreEqual(ComponentHolder111.Invoke(this.outputBox), "") ? (Constants.GetResourceId(30320) != 0) : (Constants.GetResourceId(30316) != 0)));
        }

        private void OnLineEndingChanged(object sender, EventArgs e)
        {
            ControlClearer.Invoke(this.outputBox);
            SelfHolder792.Invoke(this.CategoryCombo, Constants.GetResourceId(30324));
            ControlEnabler.Invoke(this.OkButton, (Constants.GetResourceId(30328) != 0));
            ControlEnabler.Invoke(this.SubmitButton, (Constants.GetResourceId(30332) != 0));
            ControlEnabler.Invoke(this.ViewButton, (Constants.GetResourceId(30336) != 0));
            ControlEnabler.Invoke(this.ImportButton, (Constants.GetResourceId(30340) != 0));
            ControlEnabler.Invoke(this.EnabledCheck, (Constants.GetResourceId(30344) != 0));
            using (DatabaseOpener.MsiDatabase database = new DatabaseOpener.MsiDatabase(InstanceHolder062.Invoke(this.currentFile), (DatabaseOpener.OpenMode)Constants.GetResourceId(30348)))
            {
                // Here StatusCombo supplies the string, because CategoryCombo was the combo just
                // passed to SelfHolder792.
                string m = BlockPool.Invoke(InstanceHolder1012.Invoke(this.StatusCombo));
                this.LoadTable(database, m);
            }
            ControlEnabler.Invoke(this.ExportButton, (EmptyChecker.AreEqual(ComponentHolder111.Invoke(this.outputBox), "") ? (Constants.GetResourceId(30356) != 0) : (Constants.GetResourceId(30352) != 0)));
        }
    }
}
