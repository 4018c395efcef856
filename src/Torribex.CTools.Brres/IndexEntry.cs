/*
 * Holds one index group entry: four 16-bit fields, then the name and data offsets, which Write
 * emits in the order they are read. An entry that is read and written back keeps its 16 bytes
 * unchanged.
 */
namespace Torribex.CTools.Brres
{
	/// <summary>
	/// One 16-byte entry of an index group.
	/// </summary>
	public class IndexEntry
	{
		public ushort Id { get; set; }
		public ushort Unknown { get; set; }
		public ushort Left { get; set; }
		public ushort Right { get; set; }
		public int NameOffset { get; set; }
		public int DataOffset { get; set; }

		/// <summary>
		/// Not filled by the reading constructor; IndexGroup reads it through NameOffset and, when
		/// writing, sets NameOffset from it.
		/// </summary>
		public string Name { get; set; }

		public IndexEntry()
		{
		}

		public IndexEntry(EndianBinaryReader reader)
		{
			this.Id = reader.ReadUInt16();
			this.Unknown = reader.ReadUInt16();
			this.Left = reader.ReadUInt16();
			this.Right = reader.ReadUInt16();
			this.NameOffset = reader.ReadInt32();
			this.DataOffset = reader.ReadInt32();
		}

		public void Write(EndianBinaryWriter writer)
		{
			writer.Write(this.Id);
			writer.Write(this.Unknown);
			writer.Write(this.Left);
			writer.Write(this.Right);
			writer.Write(this.NameOffset);
			writer.Write(this.DataOffset);
		}
	}
}
