using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace Torribex.CTools.Bmg
{
    /// <summary>
    /// A BMG message file: a 0x20-byte header, then sections that each start with their tag and
    /// their size, header included. INF1 places each message in DAT1, and MID1 gives its id.
    /// </summary>
    public class BmgFile
    {
        public BmgInf1 Inf1 { get; private set; }

        public BmgDat1 Dat1 { get; private set; }

        /// <summary>
        /// Gets the ids of the messages, or null when the file has no MID1 section.
        /// </summary>
        public BmgMid1 Mid1 { get; private set; }

        public Collection<BmgMessage> Messages { get; private set; }

        public BmgFile(Stream stream)
        {
            EndianBinaryReader reader = new EndianBinaryReader(stream);
            long start = reader.BaseStream.Position;

            if (Encoding.ASCII.GetString(reader.ReadBytes(8)) != "MESGbmg1")
            {
                throw new InvalidDataException();
            }
            // The file size, then the section count; the encoding and padding fill the rest of
            // the header.
            reader.ReadInt32();
            int sections = reader.ReadInt32();
            reader.BaseStream.Seek(start + 0x20, SeekOrigin.Begin);

            for (int i = 0; i < sections; i++)
            {
                long sectionStart = reader.BaseStream.Position;
                string tag = Encoding.ASCII.GetString(reader.ReadBytes(4));
                int size = reader.ReadInt32();

                if (tag == "INF1")
                {
                    Inf1 = new BmgInf1(reader);
                }
                else if (tag == "DAT1")
                {
                    Dat1 = new BmgDat1(reader, size - 8);
                }
                else if (tag == "MID1")
                {
                    Mid1 = new BmgMid1(reader);
                }

                reader.BaseStream.Seek(sectionStart + size, SeekOrigin.Begin);
            }

            Messages = new Collection<BmgMessage>();
            for (int i = 0; i < Inf1.Count; i++)
            {
                Messages.Add(new BmgMessage(this, i));
            }
        }
    }

    /// <summary>
    /// The INF1 section: for each message, its offset into DAT1, two bytes and a 16-bit value.
    /// </summary>
    public class BmgInf1
    {
        private readonly int[][] _entries;

        public int Count { get { return _entries.Length; } }

        public BmgInf1(EndianBinaryReader reader)
        {
            _entries = new int[reader.ReadUInt16()][];
            // The entry size and a 32-bit value.
            int entrySize = reader.ReadUInt16();
            reader.ReadInt32();
            long entriesStart = reader.BaseStream.Position;

            for (int i = 0; i < _entries.Length; i++)
            {
                reader.BaseStream.Seek(entriesStart + i * entrySize, SeekOrigin.Begin);
                _entries[i] = new int[] { reader.ReadInt32(), reader.ReadByte(), reader.ReadByte(), reader.ReadUInt16() };
            }
        }

        public int[] this[int index]
        {
            get { return _entries[index]; }
        }
    }

    /// <summary>
    /// The DAT1 section: the UTF-16BE text of every message, kept whole.
    /// </summary>
    public class BmgDat1
    {
        public byte[] Data { get; private set; }

        public BmgDat1(EndianBinaryReader reader, int length)
        {
            Data = reader.ReadBytes(length);
        }
    }

    /// <summary>
    /// The MID1 section: the id of each message.
    /// </summary>
    public class BmgMid1
    {
        public int[] Entries { get; private set; }

        public BmgMid1(EndianBinaryReader reader)
        {
            int count = reader.ReadUInt16();
            reader.ReadBytes(2);
            reader.ReadInt32();
            Entries = reader.ReadInt32s(count);
        }
    }
}
