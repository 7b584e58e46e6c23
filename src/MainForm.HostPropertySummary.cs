/*
 * Builds a text summary of chosen WMI properties for a host and handles node selection on the main
 * form. QueryWmiProperties connects a management scope whose path is formatted around the host
 * name and runs one object query. It writes a header naming the host between separator lines, then
 * one line for each matching property of each returned object. HandleNodeSelect either opens an
 * object instance for the computer named in the path box, when backItem shows a given text, or
 * loads the node currently selected in classTree.
 */
namespace App
{
    public sealed partial class MainForm : System.Windows.Forms.Form
    {
        private string QueryWmiProperties(string host)
        {
            // The same separator frames the header and closes the output, so a complete summary
            // holds three separators; the closing one is skipped if anything throws first.
            string separator = ResourceStrings.GetKey(82165);
            System.Text.StringBuilder builder = ExplorerSlot121.Invoke();
            // Every exception from connecting, querying or reading values is swallowed, so the
            // caller gets whatever text was appended before the failure, possibly empty, and never
            // sees an exception.
            try
            {
                System.Management.ManagementScope scope = ManagementScopeFactory.Invoke(Aligner.Invoke(ResourceStrings.GetKey(740), host, ResourceStrings.GetKey(82220)));
                System.Management.ObjectQuery query = ZoomLevel.Invoke(ResourceStrings.GetKey(82231));
                System.Management.ManagementObjectSearcher searcher = SharedInstanceHolder003.Invoke(scope, query);
                System.Management.ManagementObjectCollection results = QueryExecutor.Call(searcher);
                SelfHolder31.Call(builder, separator);
                StringBuilderAppender2.Call(builder, ResourceStrings.GetKey(82324), StaticHolder123.Invoke(host, NewLineProvider.Invoke()));
                SelfHolder31.Call(builder, separator);
                System.Management.ManagementObject item;
                System.Management.PropertyDataCollection properties;
                System.Management.PropertyData property;
                string propertyName;
                // Both enumerators are released in finally blocks, so the result handles are freed
                // even when reading a property throws partway through.
                System.Management.ManagementObjectCollection.ManagementObjectEnumerator itemEnumerator = CursorHolder.Call(results);
                try
                {
                    while (EnumeratorCursor.Call(itemEnumerator))
                    {
                        item = ManagementObjectCast.CastToManagementObject(StaticHolder040.Call(itemEnumerator));
                        ObjectGetter.Call(item);
                        properties = SharedHolder003.Call(item);
                        System.Management.PropertyDataCollection.PropertyDataEnumerator propertyEnumerator = ComponentHolder005.Call(properties);
                        try
                        {
                            // Each property name is tested against five resource strings in turn;
                            // only properties matching one of them produce an output line, and all
                            // others are skipped without trace.
                            while (PropertyEnumeratorMover.Call(propertyEnumerator))
                            {
                                property = PropertyEnumeratorCurrent.Call(propertyEnumerator);
                                propertyName = SharedHolder102.Call(property);
                                if (ExplorerSlot110.Invoke(propertyName, ResourceStrings.GetKey(82387)))
                                {
                                    StringBuilderAppender.Call(builder, StaticHolder123.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(82416), Holder135.Call(property)), NewLineProvider.Invoke()));
                                }
                                if (ExplorerSlot110.Invoke(propertyName, ResourceStrings.GetKey(82495)))
                                {
                                    // For this property and the next, the value is made text, then
                                    // a number through CheckBoxControl, then rendered by
                                    // FormatByteSize; Slicer is then applied to the labelled line
                                    // with a resource string and an empty string.
                                    StringBuilderAppender.Call(builder, StaticHolder123.Invoke(Slicer.Call(ExplorerSlot114.Invoke(ResourceStrings.GetKey(82524), LicenseManager.FormatByteSize(CheckBoxControl.Invoke(BlockPool.Call(Holder135.Call(property))))), ResourceStrings.GetKey(82593), ""), NewLineProvider.Invoke()));
                                }
                                if (ExplorerSlot110.Invoke(propertyName, ResourceStrings.GetKey(82600)))
                                {
                                    StringBuilderAppender.Call(builder, StaticHolder123.Invoke(Slicer.Call(ExplorerSlot114.Invoke(ResourceStrings.GetKey(82627), LicenseManager.FormatByteSize(CheckBoxControl.Invoke(BlockPool.Call(Holder135.Call(property))))), ResourceStrings.GetKey(82593), ""), NewLineProvider.Invoke()));
                                }
                                if (ExplorerSlot110.Invoke(propertyName, ResourceStrings.GetKey(82696)))
                                {
                                    StringBuilderAppender.Call(builder, StaticHolder123.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(82737), Holder135.Call(property)), NewLineProvider.Invoke()));
                                }
                                if (ExplorerSlot110.Invoke(propertyName, ResourceStrings.GetKey(82816)))
                                {
                                    StringBuilderAppender.Call(builder, StaticHolder123.Invoke(ExplorerSlot114.Invoke(ResourceStrings.GetKey(82845), Holder135.Call(property)), NewLineProvider.Invoke()));
                                }
                            }
                        }
                        finally
                        {
                            // The property enumerator is disposed only if it casts to IDisposable,
                            // whereas the object enumerator below is disposed whenever it is
                            // non-null.
                            System.IDisposable disposable = DisposableCast.TryCastToIDisposable(propertyEnumerator);
                            if (disposable != null)
                            {
                                Holder143.Call(disposable);
                            }
                        }
                    }
                }
                finally
                {
                    if (itemEnumerator != null)
                    {
                        Holder143.Call(itemEnumerator);
                    }
                }
                SelfHolder31.Call(builder, separator);
            }
            catch (System.Exception)
            {
            }
            return BlockPool.Call(builder);
        }
        private void HandleNodeSelect(object sender, System.EventArgs e)
        {
            // When backItem shows this text, selection opens an object instance for a computer
            // instead of loading a class-tree node, and the method returns early.
            if (ExplorerSlot110.Invoke(ComponentHolder111.Call(backItem), ResourceStrings.GetKey(32418)))
            {
                // A path box that is empty or holds either of two resource strings is replaced by
                // AppSettings.CurrentLabel before its text becomes the computer name.
                if (ExplorerSlot110.Invoke(ComponentHolder111.Call(navigationPathTextBox), ResourceStrings.GetKey(2946)) || (ExplorerSlot110.Invoke(ComponentHolder111.Call(navigationPathTextBox), ResourceStrings.GetKey(82924)) || ExplorerSlot110.Invoke(ComponentHolder111.Call(navigationPathTextBox), string.Empty)))
                {
                    ControlTextSetter.Call(navigationPathTextBox, AppSettings.CurrentLabel);
                }
                ConnectionSettings settings;
                ConnectionSettings created = new ConnectionSettings();
                // The flag on the new settings depends only on whether resource id 27756 maps to a
                // nonzero value.
                JointPin.Call(created, Constants.GetResourceId(27756) != 0);
                created.ComputerName = SharedInstanceHolder103.Call(ComponentHolder111.Call(navigationPathTextBox));
                settings = created;
                // connectionOptions are applied after ComputerName is set and before the settings
                // reach LoadObjectInstance.
                settings.ApplyOptions(connectionOptions);
                LoadObjectInstance(settings);
                return;
            }
            // Holder87 receives classTree and its SelfHolder1292 result first, then whichever node
            // is selected afterwards is loaded with ValueHolder111.Value.
            Holder87.Call(classTree, SelfHolder1292.Call(classTree));
            LoadNode(SelectedNodeGetter.Call(classTree), ValueHolder111.Value);
        }
    }
}
