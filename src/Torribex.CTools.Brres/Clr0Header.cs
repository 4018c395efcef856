/*
 * Reads and writes the fixed 24-byte CLR0 header that follows the common section header. That is
 * four ints, two shorts and one int, in the same order both ways. Address records where it starts.
 * DataOffset and NameOffset are relative to the section start, and Clr0Section sets them before
 * writing.
 */
namespace Torribex.CTools.Brres
{
	public class Clr0Header
	{
		public long Address { get; set; }

		public int DataOffset { get; set; }
		public int Unknown4 { get; set; }
		public int NameOffset { get; set; }
		public int UnknownC { get; set; }
		/// <summary>
		/// FrameCount sets the length of every pointer colour array, which is FrameCount + 1 ints.
		/// </summary>
		public short FrameCount { get; set; }
		public short EntryCount { get; set; }
		public int Unknown14 { get; set; }

		public Clr0Header(EndianBinaryReader reader)
		{
			this.Address = reader.BaseStream.Position;

			this.DataOffset = reader.ReadInt32();
			this.Unknown4 = reader.ReadInt32();
			this.NameOffset = reader.ReadInt32();
			this.UnknownC = reader.ReadInt32();
			this.FrameCount = reader.ReadInt16();
			this.EntryCount = reader.ReadInt16();
			this.Unknown14 = reader.ReadInt32();
		}

		public void Write(EndianBinaryWriter writer)
		{
			this.Address = writer.BaseStream.Position;

			writer.Write(this.DataOffset);
			writer.Write(this.Unknown4);
			writer.Write(this.NameOffset);
			writer.Write(this.UnknownC);
			writer.Write(this.FrameCount);
			writer.Write(this.EntryCount);
			writer.Write(this.Unknown14);
		}
	}
}
