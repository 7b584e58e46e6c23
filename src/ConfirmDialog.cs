/*
 * A modal prompt that asks whether to copy over a file that already exists at the destination.
 * Callers set FileName and then call Confirm, which shows the dialog. The Load handler puts the
 * name into the message and the caption, then tries to load the button images from embedded
 * resources, using a second resource name when the first gives null. Confirm returns true only if
 * the dialog closes with OK, which the Copy button or Enter produces. Don't Copy and Escape give
 * Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
namespace App{
internal sealed class ConfirmDialog : Form
{
private Label labelMessage;
private Button buttonCopy;
private Button buttonNoCopy;
private System.ComponentModel.IContainer components = null;
internal string FileNameValue = "This file already exists. Would you like to continue?";
public ConfirmDialog()
{
InitializeComponent();
}
protected override void Dispose(bool disposing)
{
if (disposing)
{
if (components != null)
{
components.Dispose();
}
}
base.Dispose(disposing);
}
private void InitializeComponent()
{
labelMessage = new Label();
buttonCopy = new Button();
buttonNoCopy = new Button();
this.SuspendLayout();

labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
labelMessage.Location = new System.Drawing.Point(12, 9);
labelMessage.Name = "label1";
labelMessage.Size = new System.Drawing.Size(624, 158);
labelMessage.TabIndex = 0;
labelMessage.Text = "label1";
labelMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
buttonCopy.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right);
buttonCopy.DialogResult = System.Windows.Forms.DialogResult.OK;
buttonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
buttonCopy.Location = new System.Drawing.Point(133, 181);
buttonCopy.Name = "buttonCopy";
buttonCopy.Size = new System.Drawing.Size(378, 43);
buttonCopy.TabIndex = 1;
buttonCopy.Text = " &Copy and Replace";
buttonNoCopy.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right);
buttonNoCopy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
buttonNoCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
buttonNoCopy.Location = new System.Drawing.Point(133, 230);
buttonNoCopy.Name = "buttonNoCopy";
buttonNoCopy.Size = new System.Drawing.Size(378, 43);
buttonNoCopy.TabIndex = 2;
buttonNoCopy.Text = " &Don't Copy";

AcceptButton = buttonCopy;
this.BackColor = Color.White;
CancelButton = buttonNoCopy;
this.ClientSize = new System.Drawing.Size(648, 285);
this.Controls.Add(buttonNoCopy);
this.Controls.Add(buttonCopy);
this.Controls.Add(labelMessage);
FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
MaximizeBox = false;
MinimizeBox = false;
this.Name = "CopyQuestionDlg";
ShowInTaskbar = false;

StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
this.Text = "Copy";
Load += new System.EventHandler(ConfirmDialog_Load);
this.ResumeLayout(false);
}
/// <summary>
/// Any failure, such as a missing resource, is swallowed and gives null, so callers check for null
/// before trying another name.
/// </summary>
internal static Bitmap LoadEmbeddedBitmap(string resourceName)
{
try
{
Assembly assembly = Assembly.GetExecutingAssembly();
using(Stream stream = assembly.GetManifestResourceStream(resourceName))
{
return new Bitmap(stream);
}
}
catch
{
}
return null;
}
private void ConfirmDialog_Load(object sender, EventArgs e)
{
string messageFormat = "File \"{0}\" already exists in the destination.\nWould you like to copy it and replace the destination file?";
labelMessage.Text = string.Format(messageFormat, FileNameValue);
string captionFormat = "Copy \"{0}\"";
Text = string.Format(captionFormat, FileNameValue);
try
{
buttonCopy.Image = LoadEmbeddedBitmap("p2002021.ico");
if(buttonCopy.Image == null)
{
buttonCopy.Image = LoadEmbeddedBitmap("c:\\windows\\system32\\IMAGERES.DLL_ICO_00000AA7.ico");
}

buttonNoCopy.Image = LoadEmbeddedBitmap("p2002024.ico" );
if(buttonNoCopy.Image == null)
{
buttonNoCopy.Image =LoadEmbeddedBitmap("c:\\windows\\system32\\IMAGERES.DLL_ICO_00000AA9.ico");
}
}
catch
{
}


}
public string FileName
{
get
{
return FileNameValue;
}
set { FileNameValue = value; }
}
public bool Confirm(IWin32Window owner)
{
DialogResult result = ShowDialog(owner);
return DialogResult == DialogResult.OK;
}

}
}
