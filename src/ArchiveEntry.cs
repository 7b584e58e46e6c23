using System.IO;

namespace App
{
    /// <summary>
    /// One record of a zip archive's central directory, as ZipDirectoryReader.ReadCentralDirectory reads
    /// it field by field and BuildTable shows it.
    /// </summary>
    public sealed class ArchiveEntry
    {
        public string FileName;

        public bool IsDirectory;

        public FileAttributes Attributes;

        public ushort Reserved;

        public ushort VersionNeeded;

        public ushort VersionMadeBy;

        public ushort LastWriteTime;

        public ushort LastWriteDate;

        public uint LocalOffset;

        public uint Checksum;

        public uint CompressedSize;

        public uint Size;
    }
}
