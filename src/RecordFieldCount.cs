using WindowsInstaller;
namespace App { internal sealed class RecordFieldCount { internal static int Call(Record record) { return record.FieldCount; } } }
