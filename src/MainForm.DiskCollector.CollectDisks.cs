/*
 * Queries WMI for disk objects through a helper, then turns each returned object into a DataRow
 * for PageTable. Each row gets an index, several properties, a media description chosen from a
 * numeric code, two dates converted to text and a joined list of strings. Cancellation is checked
 * after the query and before each object, and each check returns its own code from Ints. RowIndex,
 * DiskCount and MediaDescription are fields written here, and RowIndex keeps counting across
 * calls. Any other exception is shown in a message box, and the method then returns the same final
 * code as a normal finish.
 */
using System;
using System.Data;
using System.Management;
using System.Windows.Forms;

namespace App
{
    public sealed partial class MainForm : Form
    {
        private sealed partial class DiskCollector
        {
            public int CollectDisks()
            {
                ManagementObjectCollection collection;
                ManagementObject disk;
                DataRow row;
                DateTime date;
                string[] values;
                string value;
                try
                {
                    collection = LicenseManager.QueryWmi(Scope9, ClassName, PropertyList, Ints.Get(104272) != 0);
                    // CancelThrow runs only if DispatchRoot reports true. A caught
                    // OperationCanceledException ends the method with its own code, and a call
                    // that doesn't throw lets work continue.
                    if (DispatchRoot.Call(ref CancelToken))
                    {
                        try
                        {
                            CancelThrow.Call(ref CancelToken);
                        }
                        catch (OperationCanceledException)
                        {
                            return Ints.Get(104276);
                        }
                    }
                    // A null collection returns early, before DiskCount is touched, so DiskCount
                    // keeps whatever value it had before.
                    if (collection == null)
                    {
                        return Ints.Get(104280);
                    }
                    // DiskCount is set from the whole collection before any row is built, so it is
                    // set even if enumeration later stops on cancellation.
                    DiskCount = YieldPolicy.Invoke(collection);
                    ManagementObjectCollection.ManagementObjectEnumerator enumerator = CursorHolder.Invoke(collection);
                    try
                    {
                        while (EnumeratorCursor.Invoke(enumerator))
                        {
                            disk = ManagementObjectCast.CastToManagementObject(StaticHolder040.Invoke(enumerator));
                            // A return here still passes through the finally below, so the
                            // enumerator is released, and rows already added for earlier disks
                            // stay in PageTable.
                            if (DispatchRoot.Call(ref CancelToken))
                            {
                                try
                                {
                                    CancelThrow.Call(ref CancelToken);
                                }
                                catch (OperationCanceledException)
                                {
                                    return Ints.Get(104284);
                                }
                            }
                            row = RowCreator.Invoke(PageTable);
                            // RowIndex is advanced before it is formatted, and because it is a
                            // field it continues from the last call rather than restarting.
                            RowValues.Invoke(row, ResourceStrings.GetKey(6583), ExplorerSlot114.Call(ResourceStrings.GetKey(2774), (object)(RowIndex = RowIndex + Ints.Get(104288))));
                            RowValues.Invoke(row, ResourceStrings.GetKey(33763), PropertyReader.Invoke(disk, ResourceStrings.GetKey(33763)));
                            // MediaDescription is reset because it is a field reused as scratch
                            // text. Codes other than 0 to 3 leave this column empty.
                            MediaDescription = "";
                            switch (SharedHolder116.Call(PropertyReader.Invoke(disk, ResourceStrings.GetKey(416054))))
                            {
                                case 0:
                                    MediaDescription = ResourceStrings.GetKey(416079);
                                    break;
                                case 1:
                                    MediaDescription = ResourceStrings.GetKey(416098);
                                    break;
                                case 2:
                                    MediaDescription = ResourceStrings.GetKey(416111);
                                    break;
                                case 3:
                                    MediaDescription = ResourceStrings.GetKey(416132);
                                    break;
                            }
                            RowValues.Invoke(row, ResourceStrings.GetKey(71220), MediaDescription);
                            RowValues.Invoke(row, ResourceStrings.GetKey(10934), PropertyReader.Invoke(disk, ResourceStrings.GetKey(33937)));
                            RowValues.Invoke(row, ResourceStrings.GetKey(132977), PropertyReader.Invoke(disk, ResourceStrings.GetKey(132977)));
                            // The raw property passes through BlockPool and InstanceHolder1072 to
                            // become a DateTime, and SlotGauge's result is stored as text rather
                            // than as a date.
                            date = InstanceHolder1072.Call(BlockPool.Invoke(PropertyReader.Invoke(disk, ResourceStrings.GetKey(132998))));
                            RowValues.Invoke(row, ResourceStrings.GetKey(132998), SlotGauge.Call(ref date).ToString());
                            RowValues.Invoke(row, ResourceStrings.GetKey(106955), PropertyReader.Invoke(disk, ResourceStrings.GetKey(106955)));
                            date = InstanceHolder1072.Call(BlockPool.Invoke(PropertyReader.Invoke(disk, ResourceStrings.GetKey(133017))));
                            RowValues.Invoke(row, ResourceStrings.GetKey(133017), SlotGauge.Call(ref date).ToString());
                            RowValues.Invoke(row, ResourceStrings.GetKey(106974), PropertyReader.Invoke(disk, ResourceStrings.GetKey(106974)));
                            MediaDescription = "";
                            // When this property is null the column is never set and keeps the
                            // row's default.
                            if (PropertyReader.Invoke(disk, ResourceStrings.GetKey(133038)) != null)
                            {
                                values = StringArrayCast.CastToStringArray(PropertyReader.Invoke(disk, ResourceStrings.GetKey(133038)));
                                int index = Ints.Get(104292);
                                while (index < (int)StringArrayLength.GetStringArrayLength(values))
                                {
                                    value = values[index];
                                    // Each element is appended together with a separator through
                                    // Aligner. The finished text is trimmed of the characters in
                                    // trimChars before it is stored.
                                    MediaDescription = Aligner.Call(MediaDescription, value, ResourceStrings.GetKey(71457));
                                    index += Ints.Get(104296);
                                }
                                char[] trimChars = Converter2.Create(Ints.Get(104300));
                                trimChars[Ints.Get(104304)] = (char)Ints.Get(104308);
                                RowValues.Invoke(row, ResourceStrings.GetKey(133038), InstanceHolder96.Invoke(MediaDescription, trimChars));
                            }
                            // The row is handed to ConfigLedger only after all columns are set, so
                            // a cancellation or exception partway through a disk does not pass a
                            // half-filled row.
                            ConfigLedger.Invoke(InstanceHolder08.Invoke(PageTable), row);
                        }
                    }
                    finally
                    {
                        // Holder143 runs on every exit from the loop, including the cancellation
                        // return and any exception.
                        if (enumerator != null)
                        {
                            Holder143.Invoke(enumerator);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception is caught here and reported through a message built from a
                    // resource string and the exception's message. Nothing is rethrown.
                    MessageBoxer.Call(StaticHolder123.Call(ResourceStrings.GetKey(416165), ExceptionMessageReader.Invoke(ex)));
                }
                // This line is reached both after a normal finish and after a reported exception,
                // so callers can't tell the two apart by this value.
                return Ints.Get(104312);
            }
        }
    }
}
