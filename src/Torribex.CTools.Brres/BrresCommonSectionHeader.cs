namespace Torribex.CTools.Brres
{
	/// <summary>
	/// The 0x10 bytes that start every section: its tag, its length (header included), its version
	/// and the offset back to the start of the file.
	/// </summary>
	public class BrresCommonSectionHeader
	{
		public int Tag { get; set; }
		public int Length { get; set; }
		public int Version { get; set; }
		public int FileOffset { get; set; }

		public BrresCommonSectionHeader(EndianBinaryReader reader)
		{
			this.Tag = reader.ReadInt32();
			this.Length = reader.ReadInt32();
			this.Version = reader.ReadInt32();
			this.FileOffset = reader.ReadInt32();
		}

		public void Write(EndianBinaryWriter writer)
		{
			writer.Write(this.Tag);
			writer.Write(this.Length);
			writer.Write(this.Version);
			writer.Write(this.FileOffset);
		}
	}
}
