using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Security;
using System.Security.Principal;
using System.Windows.Forms;

using Microsoft.Win32;

using System.Runtime.Caching;

namespace App
{
  public sealed partial class MainForm : Form
  {
    private void HandleFormLoad4( Object sender, EventArgs e )
    {
      if ( MainForm.StartupAction.IsPending )
      {
        MainForm.StartupAction.Run();
      }

      TabDrawModeBinder.Apply( mainTabs, (TabDrawMode)Constants.GetResourceId(41056) );
      FormatterHolder.Apply( mainTabs , new DrawItemEventHandler( DrawTabItem ));
      FormFader.FadeOut( this, (Constants.GetResourceId(41060) != 0 ) );
    }
  }
}
