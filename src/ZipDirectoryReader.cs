/*
 * Reads the central directory of a ZIP archive and turns each entry into a row of a DataTable. The
 * file-name constructor drives the whole flow. BuildTable defines the columns and calls Open,
 * which opens the file and has ReadCentralDirectory find the end record, check it, and parse each
 * directory record into the entries list. BuildTable then formats each entry into a row and calls
 * Close. The stream, reader and entries list are shared state that exists only between Open and
 * Close, while Table keeps its rows afterwards. Exceptions raised inside Open are caught and shown
 * in a message box instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Holds the parse state for one archive at a time. With the parameterless constructor, Table
    /// gets no columns and no rows. Calling Open directly fills entries but never writes to Table.
    /// </summary>
    public sealed class ZipDirectoryReader
    {
        /// <summary>
        /// Parsed directory records, filled by ReadCentralDirectory. Close sets this to null, which
        /// is why BuildTable's loop tests for null before indexing.
        /// </summary>
        private List<ArchiveEntry> entries;

        private string path;

        /// <summary>
        /// Opened read-only but with FileShare.ReadWrite, so other processes can keep the file open
        /// for writing while it is parsed.
        /// </summary>
        private FileStream stream;

        /// <summary>
        /// Wraps the stream. It was built without a leave-open flag, so closing it also closes the
        /// stream, and Close relies on that.
        /// </summary>
        private BinaryReader reader;

        /// <summary>
        /// Read from the end record as a 32-bit value. ReadCentralDirectory seeks here before
        /// reading the first directory record.
        /// </summary>
        private long centralDirectoryOffset;

        /// <summary>
        /// Public and populated only through the file-name constructor. It keeps its rows after
        /// Close.
        /// </summary>
        public DataTable Table = new DataTable();

        public ZipDirectoryReader()
        {
        }

        /// <summary>
        /// Does all the work at construction time. A failed open still leaves a Table with its
        /// columns but no rows.
        /// </summary>
        public ZipDirectoryReader(string fileName)
        {
            this.path = fileName;
            this.BuildTable(this.path);
        }

        /// <summary>
        /// Returns true only if the whole central directory parsed. On any exception it shows the
        /// error, calls Close so no file handle stays open, and returns false.
        /// </summary>
        public bool Open(string path)
        {
            bool result;
            try
            {
                this.path = path;

                this.stream = File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite);

                this.reader = new BinaryReader(this.stream);

                // Files larger than Int32.MaxValue bytes are rejected before any parsing. The
                // exception lands in the catch below, like every other parse error.
                if (this.stream.Length > 2147483647L)
                {
                    throw new Exception("A file of this size can't be processed by this CLI version, as I can't fit it in a signed Int32 buffer!");
                }

                // Must run after the reader exists, because it reads through both the stream and
                // the reader.
                this.ReadCentralDirectory();

                result = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error reading MFT:" + e.ToString());

                this.Close();

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Safe to call more than once, since each field is nulled after release. Clearing entries
        /// here means the parsed records can't be read after Close.
        /// </summary>
        public void Close()
        {
            if (this.reader != null)
            {
                this.reader.Close();
                this.reader = null;
            }

            if (this.entries != null)
            {
                this.entries.Clear();
                this.entries = null;
            }
        }

        //builds a datatable from the results

        private void BuildTable(string path)
        {
            // Starting value for the running row number, which is incremented before each row is
            // written.
            int index = Constants.GetResourceId(4452);

            // Thirteen columns are added. Most take their type from a type name held in resources,
            // three are uint and one is double. Rows below address every cell by these same keys.
            this.Table.Columns.Add(ResourceStrings.GetKey(6583), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(6621), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(6638), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(6655), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(6672), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(6697), typeof(uint));

            this.Table.Columns.Add(ResourceStrings.GetKey(6712), typeof(uint));

            this.Table.Columns.Add(ResourceStrings.GetKey(6729), typeof(uint));

            this.Table.Columns.Add(ResourceStrings.GetKey(6746), typeof(double));

            this.Table.Columns.Add(ResourceStrings.GetKey(6765), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(6778), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(942), Type.GetType(ResourceStrings.GetKey(6594)));

            this.Table.Columns.Add(ResourceStrings.GetKey(6789), Type.GetType(ResourceStrings.GetKey(6594)));

            // A failed Open shows a second message box here after the one in Open's catch. Entries
            // is then null, so the loop adds no rows.
            if (!this.Open(path))
            {
                MessageBox.Show("Error reading MFT.");
            }

            for (int i = Constants.GetResourceId(4456); this.entries != null && i < this.entries.Count; i += Constants.GetResourceId(4596))
            {
                ArchiveEntry entry = this.entries[i];

                DataRow row = this.Table.NewRow();

                index = index + Constants.GetResourceId(4460);
                row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), (object)index);

                int separatorIndex = entry.FileName.LastIndexOf((char)Constants.GetResourceId(4468));
                // When LastIndexOf finds no separator it returns -1, and Math.Max turns that into
                // a zero length, so the directory comes out empty instead of throwing.
                string directory = entry.FileName.Substring(Constants.GetResourceId(4464), Math.Max(0, separatorIndex));
                string fullName = entry.FileName;

                char[] separators = new char[Constants.GetResourceId(4472)];
                separators[Constants.GetResourceId(4476)] = (char)Constants.GetResourceId(4480);
                // The display name is the last piece after splitting on the separator array's only
                // element. A name ending in that character yields an empty string.
                string name = fullName.Split(separators).Last<string>();

                row[ResourceStrings.GetKey(6621)] = name;
                row[ResourceStrings.GetKey(6638)] = directory;

                //split the date and time into their parts

                object[] dateParts = new object[Constants.GetResourceId(4484)];
                // Unpacks the two packed 16-bit words, date and time, into six parts by
                // shift-and-mask. The first part gets a constant added and the last is multiplied
                // by a constant before the six fill the format string.
                dateParts[Constants.GetResourceId(4488)] = Constants.GetResourceId(4492) + (entry.LastWriteDate >> Constants.GetResourceId(4496) & Constants.GetResourceId(4500));
                dateParts[Constants.GetResourceId(4504)] = entry.LastWriteDate >> Constants.GetResourceId(4508) & Constants.GetResourceId(4512);
                dateParts[Constants.GetResourceId(4516)] = entry.LastWriteDate & Constants.GetResourceId(4520);
                dateParts[Constants.GetResourceId(4524)] = entry.LastWriteTime >> Constants.GetResourceId(4528) & Constants.GetResourceId(4532);
                dateParts[Constants.GetResourceId(4536)] = entry.LastWriteTime >> Constants.GetResourceId(4540) & Constants.GetResourceId(4544);
                dateParts[Constants.GetResourceId(4548)] = Constants.GetResourceId(4552) * (entry.LastWriteTime & Constants.GetResourceId(4556));
                row[ResourceStrings.GetKey(6672)] = string.Format(ResourceStrings.GetKey(6815), dateParts);

                // Entries with this attribute bit set get a fixed type label and only the Size
                // cell. Compressed size, checksum, ratio and method stay DBNull for them.
                if (((int)entry.Attributes & Constants.GetResourceId(4560)) != 0)
                {
                    row[ResourceStrings.GetKey(6655)] = ResourceStrings.GetKey(6904);

                    row[ResourceStrings.GetKey(6697)] = entry.Size;
                }
                else
                {
                    // Builds a short flag string by appending one marker per attribute bit that is
                    // set, so an entry with none of the three bits gets an empty string.
                    string attributes = string.Empty;
                    if (((int)entry.Attributes & Constants.GetResourceId(4564)) != 0)
                    {
                        attributes = string.Concat(attributes, ResourceStrings.GetKey(6911));
                    }
                    if (((int)entry.Attributes & Constants.GetResourceId(4568)) != 0)
                    {
                        attributes = string.Concat(attributes, ResourceStrings.GetKey(6914));
                    }
                    if (((int)entry.Attributes & Constants.GetResourceId(4572)) != 0)
                    {
                        attributes = string.Concat(attributes, ResourceStrings.GetKey(6917));
                    }

                    row[ResourceStrings.GetKey(6655)] = attributes;
                    row[ResourceStrings.GetKey(6697)] = entry.Size;
                    row[ResourceStrings.GetKey(6712)] = entry.CompressedSize;
                    row[ResourceStrings.GetKey(6729)] = entry.Checksum;

                    // Guards the division, so a zero CompressedSize leaves the ratio cell DBNull
                    // instead of storing infinity or NaN.
                    if (entry.CompressedSize != 0u)
                    {
                        row[ResourceStrings.GetKey(6746)] = (double)entry.Checksum / (double)entry.CompressedSize;
                    }

                    string method;
                    switch (entry.VersionMadeBy)
                    {
                        case 0:
                            method = ResourceStrings.GetKey(6920);
                            break;
                        case 1:
                            method = ResourceStrings.GetKey(6931);
                            break;
                        default:
                            // Values other than 0 and 1 are compared relative to a constant base.
                            // Only offsets 0 and 2 map to labels, and every other value, offset 1
                            // included, is shown as its raw number.
                            int offset = entry.VersionMadeBy - Constants.GetResourceId(4576);
                            if (offset == 0)
                            {
                                method = ResourceStrings.GetKey(6944);
                            }
                            else if (offset == 2)
                            {
                                method = ResourceStrings.GetKey(6959);
                            }
                            else
                            {
                                method = entry.VersionMadeBy.ToString();
                            }
                            break;
                    }

                    row[ResourceStrings.GetKey(6765)] = method;
                }

                row[ResourceStrings.GetKey(6778)] = entry.VersionNeeded;
                // The cast to byte keeps only the low 8 bits of Reserved before dividing by a
                // double constant for display.
                row[ResourceStrings.GetKey(942)] = string.Format(ResourceStrings.GetKey(6974), (object)((byte)entry.Reserved / Constants.GetDoubleValue(4580)));

                // The high part of Reserved, after the shift, is read as a HostSystem. Values
                // above the threshold print as plain numbers instead of enum names.
                HostSystem host = (HostSystem)(entry.Reserved >> Constants.GetResourceId(4588));
                string hostName;
                if ((int)host > Constants.GetResourceId(4592))
                {
                    int hostValue = (int)host;
                    hostName = hostValue.ToString();
                }
                else
                {
                    hostName = host.ToString();
                }
                row[ResourceStrings.GetKey(6789)] = hostName;

                this.Table.Rows.Add(row);
            }

            // Releases the file and the entries list once every row is built. The rows stay in
            // Table.
            this.Close();
        }

        private void ReadCentralDirectory()
        {
            //get the file size

            long length = this.stream.Length;

            // Files shorter than a minimum length can't hold an end record and are rejected before
            // any seek.
            if (length < Constants.GetResourceId(4600))
            {
                throw new Exception(ResourceStrings.GetKey(6989));
            }

            // Only the tail of a larger file is loaded. Smaller files are read from position 0,
            // where Open left the stream. ReadBytes returns fewer bytes if the file ends first.
            if (length > Constants.GetResourceId(4604))
            {
                this.stream.Position = length - Constants.GetResourceId(4608);
            }

            byte[] buffer = this.reader.ReadBytes(Constants.GetResourceId(4612));

            int position = buffer.Length - Constants.GetResourceId(4616);

            // Scans backward through the buffer for the four-byte signature. BitConverter reads in
            // machine byte order, which is little-endian on common platforms and matches ZIP.
            while (position >= Constants.GetResourceId(4624) && BitConverter.ToInt32(buffer, position) != Constants.GetResourceId(4628))
            {
                position -= Constants.GetResourceId(4620);
            }

            // Running off the front of the buffer without a match means no end record was found in
            // the scanned tail.
            if (position < Constants.GetResourceId(4632))
            {
                throw new Exception(ResourceStrings.GetKey(7032));
            }

            position += Constants.GetResourceId(4636);

            short diskNumber = BitConverter.ToInt16(buffer, position);

            position += Constants.GetResourceId(4640);

            // Only single-disk archives are accepted. Both disk numbers must be zero, and the
            // per-record disk start below is checked the same way.
            if (diskNumber != 0)
            {
                throw new Exception(ResourceStrings.GetKey(7111));
            }

            short directoryDisk = BitConverter.ToInt16(buffer, position);

            position += Constants.GetResourceId(4644);

            if (directoryDisk != 0)
            {
                throw new Exception(ResourceStrings.GetKey(7111));
            }

            short entriesOnDisk = BitConverter.ToInt16(buffer, position);

            position += Constants.GetResourceId(4648);

            short entryCount = BitConverter.ToInt16(buffer, position);

            position += Constants.GetResourceId(4652);

            // Rejects an empty directory and a per-disk count that differs from the total. Either
            // one would disagree with the single-disk rule above.
            if (entryCount == 0 || entryCount != entriesOnDisk)
            {
                throw new Exception(ResourceStrings.GetKey(7180));
            }

            int directorySize = BitConverter.ToInt32(buffer, position);

            position += Constants.GetResourceId(4656);

            if (directorySize == 0)
            {
                throw new Exception(ResourceStrings.GetKey(7257));
            }

            this.centralDirectoryOffset = BitConverter.ToInt32(buffer, position);

            if (this.centralDirectoryOffset == Constants.GetResourceId(4660))
            {
                throw new Exception(ResourceStrings.GetKey(7257));
            }

            // From here the reader walks the central directory from its recorded offset, one
            // record per pass, for entryCount records.
            this.entries = new List<ArchiveEntry>(entryCount);

            this.stream.Position = this.centralDirectoryOffset;

            while (true)
            {
                // The counter is copied before it is decremented, so the exit test compares the
                // value from before this pass. The decrement still happens on the pass that
                // breaks.
                short remaining = entryCount;
                entryCount = (short)(remaining - Constants.GetResourceId(4692));
                if (remaining <= Constants.GetResourceId(4696))
                {
                    break;
                }

                ArchiveEntry entry = new ArchiveEntry();

                // Every record must start with the directory signature. A mismatch means the
                // offset or an earlier record length was wrong, and parsing stops.
                int signature = this.reader.ReadInt32();

                if (signature != Constants.GetResourceId(4664))
                {
                    throw new Exception(ResourceStrings.GetKey(7304));
                }

                // These reads must stay in this exact order, because each one advances the stream
                // past a fixed-size field of the record.
                short recordVersion = this.reader.ReadInt16();

                entry.Reserved = this.reader.ReadUInt16();

                entry.VersionNeeded = this.reader.ReadUInt16();

                entry.VersionMadeBy = this.reader.ReadUInt16();

                entry.LastWriteTime = this.reader.ReadUInt16();

                entry.LastWriteDate = this.reader.ReadUInt16();

                entry.LocalOffset = this.reader.ReadUInt32();

                entry.Checksum = this.reader.ReadUInt32();

                entry.CompressedSize = this.reader.ReadUInt32();

                int nameLength = this.reader.ReadInt16();

                int extraLength = this.reader.ReadInt16();

                int commentLength = this.reader.ReadInt16();

                int diskStart = this.reader.ReadInt16();

                if (diskStart != 0)
                {
                    throw new Exception(ResourceStrings.GetKey(7111));
                }

                short internalAttributes = this.reader.ReadInt16();

                entry.Attributes = (FileAttributes)(int)this.reader.ReadUInt32();

                // When this bit of Reserved is set, the external attributes just read are replaced
                // by a constant value.
                if ((entry.Reserved & Constants.GetResourceId(4668)) != 0)
                {
                    entry.Attributes = (FileAttributes)Constants.GetResourceId(4672);
                }

                entry.Size = this.reader.ReadUInt32();

                // The name bytes are decoded with a fixed code page, then one character is
                // replaced with another throughout the name.
                entry.FileName = Encoding.GetEncoding(Constants.GetResourceId(4676)).GetString(this.reader.ReadBytes(nameLength)).Replace((char)Constants.GetResourceId(4680), (char)Constants.GetResourceId(4684));

                entry.IsDirectory = entry.FileName.EndsWith(ResourceStrings.GetKey(2732));

                // Entries with this attribute bit set must have names ending in the suffix.
                // Otherwise the whole directory is rejected.
                if (((int)entry.Attributes & Constants.GetResourceId(4688)) != 0 && !entry.IsDirectory)
                {
                    throw new Exception(ResourceStrings.GetKey(7365));
                }

                // Skips the extra field and comment, so the next loop pass starts exactly at the
                // following record's signature.
                this.stream.Position = this.stream.Position + (extraLength + commentLength);

                //put entry into list

                this.entries.Add(entry);
            }

            // Reverses the list, so rows come out in the opposite order to how the records appear
            // in the file.
            this.entries.Reverse();
        }
    }
}
