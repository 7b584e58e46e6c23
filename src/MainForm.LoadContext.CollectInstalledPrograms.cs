/*
 * Collects installed-program entries from the registry of the machine named by
 * AppSettings.CurrentLabel, which is opened as a remote base key. Before opening each key, the
 * method stores the key path and registry view in the LoadContext fields SearchText and
 * RegistryScope, so those fields hold the last key searched when it ends. Under the first key,
 * each product subkey that has two non-empty values is recorded in ServiceDisplayNames and
 * LogLines. A second key is then opened and its subkey names are read.
 */
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security;
using Microsoft.Win32;
using System.Management.Automation;

using System.Runtime.Caching;
using System.DirectoryServices;

using System.Management.Automation.Runspaces;
using Microsoft.VisualBasic;

namespace App
{
       public sealed partial class MainForm : Form
       {
              private sealed partial class LoadContext
              {
                     public int CollectInstalledPrograms()
                     {
                            try
                            {
                                   SearchText = ResourceStrings.GetKey(373992);
                                   RegistryScope = (RegistryView)Constants.GetResourceId(90308);
                                   // OpenRemoteBaseKey takes the hive, the machine name and the
                                   // view; OpenSubKey returns null when the path is absent, and
                                   // the next check handles that case.
                                   using (RegistryKey localKey = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(90312), AppSettings.CurrentLabel, RegistryScope).OpenSubKey(SearchText))
                                   {
                                          if (localKey != null)
                                          {
                                                 string[] products = localKey.GetSubKeyNames();
                                                 // The start index and the step both come from
                                                 // resource lookups; the loop only needs the index to
                                                 // stay below products.Length.
                                                 for (int i = Constants.GetResourceId(90316); i < products.Length; i += Constants.GetResourceId(90320))
                                                 {
                                                        string product = products[i];
                                                        // The product name is extended with a resource
                                                        // string to form a child path; if that child key is
                                                        // missing, the result is null and the product is
                                                        // skipped.
                                                        using (RegistryKey skey = localKey.OpenSubKey(product + ResourceStrings.GetKey(374150)))
                                                        {
                                                               if (skey != null)
                                                               {
                                                                      // Missing values are read as the default empty
                                                                      // string, so a product counts only when both values
                                                                      // exist and are non-empty.
                                                                      if (skey.GetValue(ResourceStrings.GetKey(33937), "").ToString() != "" && skey.GetValue(ResourceStrings.GetKey(33960), "").ToString() != "")
                                                                      {
                                                                             // The two values are joined into one string and
                                                                             // paired with the subkey name, which is also added
                                                                             // to LogLines.
                                                                             ServiceDisplayNames.Add(skey.GetValue(ResourceStrings.GetKey(33937), "").ToString() + skey.GetValue(ResourceStrings.GetKey(33960), "").ToString(), product);
                                                                             LogLines.Add(product);
                                                                      }
                                                               }
                                                        }
                                                 }
                                          }
                                   }

                                   // Overwrites the shared fields for the second pass.
                                   SearchText = ResourceStrings.GetKey(33810);
                                   RegistryScope = (RegistryView)Constants.GetResourceId(90324);
                                   using (RegistryKey uninstallKey = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(90328), AppSettings.CurrentLabel, RegistryScope).OpenSubKey(SearchText))
                                   {
                                          if (uninstallKey != null)
                                          {
                                                 string[] names = uninstallKey.GetSubKeyNames();
                                                 for (int i = Constants.GetResourceId(90332); i < names.Length; i += Constants.GetResourceId(90336 - 0 + 28))
                                                 {
                                                 }
                                          }
                                   }
                            }
                            catch (ManagementException e)
                            {
                                   // The exception text is shown to the user, and the method
                                   // continues to the return.
                                   DialogResult a = MessageBox.Show(e.ToString());
                            }
                            // The returned number comes from a resource lookup and is the same on
                            // the normal path and after a ManagementException; any other exception
                            // propagates to the caller.
                            return Constants.GetResourceId(90432);
                     }
              }
       }
}
