/*
 * Two nested helpers of the main form. One selects each regex match of the column name in the
 * output box and applies the form's highlight color. The other runs a WMI query against a named
 * computer and turns one property of each returned object into a cache entry, an optional list
 * item and an optional item entry. The query method reads form controls to decide where the
 * property comes from. It checks its cancellation token before and during enumeration, and hands a
 * refresh callback to the task runner once every object is read.
 */
namespace App
{
    using App;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.DirectoryServices.AccountManagement;
    using System.Management;
    using System.ServiceProcess;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    public sealed partial class MainForm : Form
    {
        private sealed partial class ExportState4
        {
            private sealed partial class HighlightContext
            {
                public void HighlightMatches()
                {
                    // Copies the text from OutputBox into the form's output box first, so match
                    // indices refer to the text that is then selected.
                    ControlTextSetter.Invoke(Parent.Owner.outputBox, ComponentHolder111.Invoke(OutputBox));
int checkValue = Constants.GetResourceId(99024);
MatchCollection matches = SchemaHolder.Call(ComponentHolder111.Invoke(Parent.Owner.outputBox), Parent.ColumnName, (RegexOptions)Constants.GetResourceId(99028));
Match match = null;
int position = 0;
System.Collections.IEnumerator enumerator = MatchEnumerator.Invoke(matches);
try {
while (TextEditor.Invoke(enumerator)) {
match = MatchCast.CastToMatch(Current2.Invoke(enumerator));
checkValue += Constants.GetResourceId(99032);
// Selects each match by its index and length in the output box.
StaticHolder050.Invoke(Parent.Owner.outputBox, MatchIndexGetter.Invoke(match), SingletonHolder136.Invoke(match));
ScrollSetter.Invoke(Parent.Owner.outputBox, SelfHolder1042.Call());
}
} finally {
// Disposes the enumerator if it supports it, as a foreach loop would, even when matching throws.
System.IDisposable disposable = DisposableCast.TryCastToIDisposable(enumerator);
if (disposable != null) {
Holder143.Invoke(disposable);
}
}
if (checkValue != 0) {
SelfHolder88.Invoke(Parent.Owner.outputBox, Parent.Owner.HighlightColor);
LicenseManager.LicenseKeyOffset = Constants.GetResourceId(99036);
LicenseManager.LicenseKeyLength = checkValue;
position = RichTextFinder.Invoke(Parent.Owner.outputBox, Parent.ColumnName, Constants.GetResourceId(99040), IdleTimer.Invoke(Parent.Owner.outputBox), (RichTextBoxFinds)Constants.GetResourceId(99044));
StaticHolder050.Invoke(Parent.Owner.outputBox, position, StaticHolder043.Invoke(Parent.ColumnName));
bool focused = ComponentHolder084.Invoke(Parent.Owner.outputBox);
}
                }
            }
        }
        private sealed partial class LoadContext9
        {
            public string Title;
            public string ComputerName;
            public string UserName;
            public string PropertyName;
            public List<ListViewItem> Items;
            public List<CacheItem2> Entries;
            public int TotalCount;
            public string WmiQuery;
            public CancellationToken CancelToken;
            public TaskRunner2 CancelRegistrar;
            public Task<int> RunTask;
            public MainForm Owner;
            public int RunQuery()
            {
                ManagementObjectCollection results;
                ManagementObject item;
                string value;
                ManagementBaseObject related;
                ListViewItem listItem;
                ItemEntry entry;
                System.Action refreshAction = SingletonHolder142.Callback;
                try {
                // Every exception inside this try is swallowed, and the method then returns the
                // same final code as a completed run.
                results = LicenseManager.QueryWmi(ComputerName, UserName, WmiQuery, Constants.GetResourceId(99048) != 0);
// A cancel request right after the query is thrown and caught here, so the caller gets a return
// code rather than an OperationCanceledException.
if (DispatchRoot.Call(ref CancelToken)) {
try {
CancelThrow.Call(ref CancelToken);
} catch (System.OperationCanceledException) {
return Constants.GetResourceId(99052);
}
}
// A null result returns before the cache is created.
if (results == null) {
return Constants.GetResourceId(99056);
}
// The cache must exist before the AddToCache calls in the loop.
Owner.CreateCache();
TotalCount = YieldPolicy.Invoke(results);
ManagementObjectCollection.ManagementObjectEnumerator cursor = CursorHolder.Invoke(results);
try {
while (EnumeratorCursor.Invoke(cursor)) {
item = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(cursor));
// Cancellation is checked once per object. The early return still disposes the cursor through the
// finally block.
if (DispatchRoot.Call(ref CancelToken)) {
try {
CancelThrow.Call(ref CancelToken);
} catch (System.OperationCanceledException) {
return Constants.GetResourceId(99060);
}
}
value = "";
// When the page selector's text matches either key and the prefix radio is checked, the property
// is read from a related object referenced by the item. Otherwise it is read from the item itself.
if ((ExplorerSlot110.Call(ComponentHolder111.Invoke(Owner.pageSelector), ResourceStrings.GetKey(95738)) || ExplorerSlot110.Call(ComponentHolder111.Invoke(Owner.pageSelector), ResourceStrings.GetKey(95650))) && SelfHolder48.Invoke(Owner.prefixMatchRadio)) {
related = ManagementBaseObjectCaster.CastToManagementBaseObject(PropertyReader.Invoke(item, ResourceStrings.GetKey(404377)));
value = BlockPool.Invoke(PropertyReader.Invoke(related, PropertyName));
} else {
value = BlockPool.Invoke(PropertyReader.Invoke(item, PropertyName));
}
// Every value is cached. List items are added only when filtering is enabled, and item entries
// only when connected.
Owner.AddToCache(BlockPool.Invoke(value), (object)Constants.GetResourceId(99064));
if (Owner.filterEnabled) {
listItem = Holder080.Call(BlockPool.Invoke(value));
ListItemAdder.Invoke(Items, listItem);
}
if (Owner.isConnected) {
List<CacheItem2> entries = Entries;
entry = new ItemEntry(BlockPool.Invoke(value), Constants.GetResourceId(99068) != 0);
ItemEntryUpdater.Invoke(entry, Constants.GetResourceId(99072));
CacheItemAdder.Invoke(entries, entry);
}
}
} finally {
if (cursor != null) {
Holder143.Invoke(cursor);
}
}
TaskRunner2 runner = CancelRegistrar;
// Reuses the shared callback when it is set, otherwise wraps Refresh in a new delegate.
if (refreshAction == null) {
refreshAction = new System.Action(Refresh);
}
// The refresh is scheduled only after all objects have been read and the cursor disposed.
runner.RunDetached(refreshAction);
} catch {
}
return Constants.GetResourceId(99076);
}
}
}
}
