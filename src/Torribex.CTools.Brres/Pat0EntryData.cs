/*
 * Reads and writes an entry data block. The block holds a 16-bit count, a 16-bit field kept as
 * read, a float interval, and then that many entries in sequence. Address records where the block
 * starts.
 */
using System;
using System.Collections.ObjectModel;


namespace Torribex.CTools.Brres {
    public class Pat0EntryData {
        public Int64 Address { get; set; }
        public Int16 Count { get; set; }
        public Int16 Unknown2 { get; set; }
        public Single Interval { get; set; }
        public Collection<Pat0EntryDataEntry> Entries { get; private set; }



        public Pat0EntryData(EndianBinaryReader reader) {
            Address = reader.BaseStream.Position;
            Count = reader.ReadInt16();
            Unknown2 = reader.ReadInt16();
            Interval = reader.ReadSingle();

            Entries = new Collection<Pat0EntryDataEntry>();
            // A zero or negative Count reads no entries.
            for (Int32 i = 0; i < Count; ++i) Entries.Add(new Pat0EntryDataEntry(reader));
        }


        public void Write(EndianBinaryWriter writer) {
            Address = writer.BaseStream.Position;
            // Count is written as stored, so it must equal Entries.Count for the block to read
            // back the same.
            writer.Write(Count);
            writer.Write(Unknown2);
            writer.Write(Interval);

            for (Int32 i = 0; i < Entries.Count; ++i) Entries[i].Write(writer);
        }
    }
}
