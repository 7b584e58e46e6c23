/*
 * Handles selection events, keeps a settings value under the current user's registry hive, and
 * sets up the form's controls and connection options. Each selection handler refreshes DomainName
 * and ActiveColor from countLabel2, then sets the status text from a control of its own.
 * LoadSettings reads a stored value with ReadRegistryValue. If that value does not match an
 * expected id, it shows a ProbeState and, depending on the result, either stores a value with
 * SaveRegistryValue or passes the form to ConnectionErrorHandler. InitializeUi sets text, colors
 * and enabled states, builds connectionOptions and attaches column sorters to three lists.
 */
using System;
using System.Management;
using System.Runtime.Caching;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
namespace App
{
    public sealed partial class MainForm : Form
    {

        /// <summary>
        /// The five On...Selected handlers share this body and differ only in the control passed to
        /// PropertyAccessor for the status text. A change to the shared steps has to be made in all
        /// five.
        /// </summary>
        private void OnNamespaceSelected(Object sender, EventArgs e)
        {
            DomainName = CabinetVane.Invoke(ControlText.Invoke(countLabel2));
            ActiveColor = SingletonHolder12.Invoke(countLabel2);
            SetStatusText(BlockPool.Invoke(PropertyAccessor.Invoke(quinaryFilter)), Captions.Run());
        }
        private void OnClassSelected(Object sender, EventArgs e)
        {
            DomainName = CabinetVane.Invoke(ControlText.Invoke(countLabel2));
            ActiveColor = SingletonHolder12.Invoke(countLabel2);
            SetStatusText(BlockPool.Invoke(PropertyAccessor.Invoke(selectedItem)), Captions.Run());
        }
        private void OnPropertySelected(Object sender, EventArgs e)
        {
            DomainName = CabinetVane.Invoke(ControlText.Invoke(countLabel2));
            ActiveColor = SingletonHolder12.Invoke(countLabel2);
            SetStatusText(BlockPool.Invoke(PropertyAccessor.Invoke(SecondarySearchBox)), Captions.Run());
        }
        private void OnKeyFieldSelected(Object sender, EventArgs e)
        {
            DomainName = CabinetVane.Invoke(ControlText.Invoke(countLabel2));
            ActiveColor = SingletonHolder12.Invoke(countLabel2);
            SetStatusText(BlockPool.Invoke(PropertyAccessor.Invoke(filterCheck)), Captions.Run());
        }
        private void OnMethodSelected(Object sender, EventArgs e)
        {
            DomainName = CabinetVane.Invoke(ControlText.Invoke(countLabel2));
            ActiveColor = SingletonHolder12.Invoke(countLabel2);
            SetStatusText(BlockPool.Invoke(PropertyAccessor.Invoke(methodField)), Captions.Run());
        }

        /// <summary>
        /// If the stored value, read with the default from resource id 17872, converts to the id
        /// 17876, nothing else happens. Otherwise the result of ProbeState decides between storing
        /// 17884 and calling ConnectionErrorHandler.
        /// </summary>
        private void LoadSettings()
        {
            string registry_var = ResourceStrings.GetKey(33125);
            string registry_key = ResourceStrings.GetKey(33218);

            // The (int) cast needs SharedHolder116.Run to return a boxed int. Any other type
            // throws InvalidCastException here, before the dialog is ever shown.
            if ((int)SharedHolder116.Run(ReadRegistryValue(registry_var, registry_key, Constants.GetResourceId(17872))) != Constants.GetResourceId(17876))
            {
                var powerShellProfileForm = new ProbeState();
                // The same unboxing rule applies to what SelfHolder118 returns for the form.
                if ((int)SelfHolder118.Invoke(powerShellProfileForm) == Constants.GetResourceId(17880))
                {
                    SaveRegistryValue(registry_var, registry_key, Constants.GetResourceId(17884));
                }
                else
                {
                    ConnectionErrorHandler.Run(this);
                }
            }
        }

        /// <summary>
        /// Static, so it works without a form instance. keyPath goes to ExplorerSlot123 with the
        /// key built from Registry.CurrentUser and resource string 33243, and value reaches
        /// BucketSieve unchanged.
        /// </summary>
        public static void SaveRegistryValue(string keyPath, string valueName, Object value)
        {
            var software_key = ComponentHolder065.Invoke(Registry.CurrentUser, ResourceStrings.GetKey(33243), Constants.GetResourceId(17888) != 0);
            var tool_key = ExplorerSlot123.Invoke(software_key, keyPath);
            BucketSieve.Invoke(tool_key, valueName, value);
        }

        /// <summary>
        /// Builds the key the same way as SaveRegistryValue, except for the resource id (17892
        /// versus 17888) behind ComponentHolder065's third argument. Keep the two paths in step, or
        /// LoadSettings would read a different location from the one it writes. The default goes
        /// through the same SharedHolder116 conversion that LoadSettings applies to the result.
        /// </summary>
        public static Object ReadRegistryValue(string keyPath, string valueName, Object defaultValue)
        {
            var software_key = ComponentHolder065.Invoke(Registry.CurrentUser, ResourceStrings.GetKey(33243), Constants.GetResourceId(17892) != 0);
            var tool_key = ExplorerSlot123.Invoke(software_key, keyPath);
            return InstanceHolder1172.Invoke(tool_key, valueName, SharedHolder116.Run(defaultValue));
        }

        /// <summary>
        /// Empty body, so any event wired to this handler has no effect.
        /// </summary>
        private void HandleIgnoredEvent(Object sender, EventArgs e)
        {
        }
        private void InitializeUi()
        {
            ControlTextSetter.Invoke(navigationPathTextBox, AppSettings.CurrentLabel);
            ApplyGridSettings(dataGrid);
            ControlEnabler.Invoke(contentPanel, Constants.GetResourceId(17896) != 0);
            // classTree gets alertBackColor only when ExplorerSlot110 returns true for backItem's
            // value and resource string 32418. In every other case it gets defaultNodeColor.
            SelfHolder88.Invoke(classTree, ExplorerSlot110.Run(ComponentHolder111.Invoke(backItem), ResourceStrings.GetKey(32418)) ? alertBackColor : defaultNodeColor);
            SelfHolder88.Invoke(classList, alternateRowColor);
            SelfHolder88.Invoke(detailsList, detailBackColor);
            ForeColorSetter.Invoke(propertyGrid, gridForeColor);
            ViewColorSetter.Invoke(propertyGrid, backdropColor);
            ControlEnabler.Invoke(detailLabel, Constants.GetResourceId(17900) != 0);
            ControlEnabler.Invoke(detailsEnabled, Constants.GetResourceId(17904) != 0);
            ControlEnabler.Invoke(actionButton, Constants.GetResourceId(17908) != 0);
            ControlEnabler.Invoke(breadcrumbBox, Constants.GetResourceId(17912) != 0);
            ControlEnabler.Invoke(hostBox, Constants.GetResourceId(17916) != 0);
            ControlEnabler.Invoke(connectButton, Constants.GetResourceId(17920) != 0);
            ControlEnabler.Invoke(navigationForwardButton, Constants.GetResourceId(17924) != 0);
            ControlEnabler.Invoke(logoPicture, Constants.GetResourceId(17928) != 0);
            ControlEnabler.Invoke(nonaryLabel, Constants.GetResourceId(17932) != 0);
            ControlEnabler.Invoke(nonaryTextBox, Constants.GetResourceId(17936) != 0);
            ControlEnabler.Invoke(countLabel4, Constants.GetResourceId(17940) != 0);
            ControlEnabler.Invoke(detailTextBox, Constants.GetResourceId(17944) != 0);
            ControlEnabler.Invoke(pathLabel, Constants.GetResourceId(17948) != 0);
            ControlEnabler.Invoke(keyTextBox, Constants.GetResourceId(17952) != 0);
            ControlTextSetter.Invoke(commentLabel, "");
            ControlEnabler.Invoke(footerIconBox, Constants.GetResourceId(17956) != 0);
            ControlEnabler.Invoke(breadcrumbBox, Constants.GetResourceId(17960) != 0);
            ControlEnabler.Invoke(saveButton, Constants.GetResourceId(17964) != 0);
            // The assignment inside the argument stores the new options in the connectionOptions
            // field first. The next four calls read that field, so this line must stay ahead of
            // them.
            HashRoster.Invoke(this.connectionOptions = SingletonHolder01.Run(), Constants.GetResourceId(17968) != 0);
            SharedInstanceHolder135.Invoke(this.connectionOptions, (ImpersonationLevel)Constants.GetResourceId(17972));
            SelfHolder432.Invoke(this.connectionOptions, (AuthenticationLevel)Constants.GetResourceId(17976));
            PrivilegeSetter.Invoke(this.connectionOptions, NameHolder.Value);
            UrlEncoder.Invoke(this.connectionOptions, SecretStore.Password);
            // Each sorter takes its column and order from resource ids. Casting an int to
            // SortOrder never checks the value, so a number outside the enum's members is not
            // rejected here.
            this.namespaceSort = new ListViewColumnSorter() { Column = Constants.GetResourceId(17980), Order = (SortOrder)Constants.GetResourceId(17984) };
            this.classSort = new ListViewColumnSorter() { Column = Constants.GetResourceId(17988), Order = (SortOrder)Constants.GetResourceId(17992) };
            this.backupServer = new ListViewColumnSorter() { Column = Constants.GetResourceId(17996), Order = (SortOrder)Constants.GetResourceId(18000) };
            this.archiveServer = new ListViewColumnSorter() { Column = Constants.GetResourceId(18004), Order = (SortOrder)Constants.GetResourceId(18008) };
            // The sorters are attached only after all of them have been created, with the first
            // three going to the three lists in creation order.
            SharedHolder029.Invoke(classList, this.namespaceSort);
            SharedHolder029.Invoke(propertyList, this.classSort);
            SharedHolder029.Invoke(qualifierList, this.backupServer);
            // The final setup step: the result of ComponentHolder141 for resource id 18012 goes
            // through ImageFactory, and the output is passed with CachePolicy to InstanceHolder62.
            InstanceHolder62.Invoke(CachePolicy, ImageFactory.Run(ComponentHolder141.Run(Constants.GetResourceId(18012))));
        }
    }
}
