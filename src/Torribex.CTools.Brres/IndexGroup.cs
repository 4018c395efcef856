using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Torribex.CTools.Brres
{
	/// <summary>
	/// A BRRES index group: its total length, its entry count, then count + 1 entries. Entry 0 is
	/// the root and has no name. Name and data offsets are relative to Address.
	/// </summary>
	public class IndexGroup
	{
		public long Address { get; set; }

		public Collection<IndexEntry> Entries { get; private set; }

		public IndexGroup(EndianBinaryReader reader)
		{
			this.Address = reader.BaseStream.Position;

			reader.ReadInt32();
			int count = reader.ReadInt32();

			this.Entries = new Collection<IndexEntry>();
			for(int i = 0; i <= count; i++)
			{
				this.Entries.Add(new IndexEntry(reader));
			}

			for(int i = 1; i < this.Entries.Count; i++)
			{
				this.Entries[i].Name = BrresFile.ReadBrresString(reader, this.Address + this.Entries[i].NameOffset);
			}
		}

		public void Write(EndianBinaryWriter writer)
		{
			this.Address = writer.BaseStream.Position;

			writer.Write(8 + this.Entries.Count * 16);
			writer.Write(this.Entries.Count - 1);
			for(int i = 0; i < this.Entries.Count; i++)
			{
				this.Entries[i].Write(writer);
			}
		}

		public void WriteNames(EndianBinaryWriter writer, Dictionary<string, long> names)
		{
			for(int i = 0; i < this.Entries.Count; i++)
			{
				if(this.Entries[i].Name != null)
				{
					this.Entries[i].NameOffset = (int)(BrresFile.WriteString(writer, names, this.Entries[i].Name) - this.Address);
				}
			}
		}
	}
}
