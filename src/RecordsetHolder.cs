/*
 * Keeps one log recordset in a static field, null until assigned.
 */
namespace App {
    internal sealed class RecordsetHolder {
        internal static Interop.MSUtil.ILogRecordset Recordset;
    }
}
