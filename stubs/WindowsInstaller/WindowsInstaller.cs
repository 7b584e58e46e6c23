// Stands in for the Windows Installer COM type library (WindowsInstaller, msi.dll): the interfaces
// that the program uses. The program creates the installer through its ProgID, which this host
// cannot resolve.
namespace WindowsInstaller
{
    public enum MsiColumnInfo
    {
        msiColumnInfoNames = 0,
        msiColumnInfoTypes = 1
    }

    public interface Installer
    {
        Database OpenDatabase(string DatabasePath, object OpenMode);

        Record CreateRecord(int Count);
    }

    public interface Database
    {
        View OpenView(string Sql);
    }

    public interface View
    {
        void Execute(Record Params = null);

        Record Fetch();

        Record get_ColumnInfo(MsiColumnInfo Info);

        void Close();
    }

    public interface Record
    {
        string get_StringData(int Field);

        void set_StringData(int Field, string Value);

        int FieldCount { get; }

        RecordStringData StringData { get; }
    }

    /// <summary>The fields of a record as text, indexed from 1 as in the type library.</summary>
    public sealed class RecordStringData
    {
        private readonly Record record;

        public RecordStringData(Record record)
        {
            this.record = record;
        }

        public string this[int field]
        {
            get { return record.get_StringData(field); }
            set { record.set_StringData(field, value); }
        }
    }
}
