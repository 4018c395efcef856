/*
 * Reads and writes a whole CLR0 section. On load, the CLR0 header gives the index group's location
 * and the section name. Each index entry after slot 0 points, relative to the index group, at one
 * Clr0Entry. On save, Write emits the headers and index group, then the entries' fixed parts, then
 * their colour arrays, recording addresses as it goes. DataOffset, the index DataOffsets and
 * Header.Length are all assigned after the bytes holding them have already been emitted, so those
 * values reach output only on a following Write. WriteNames then converts string positions into
 * offsets from the section Address.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Torribex.CTools.Brres
{
	public class Clr0Section : BrresSection
	{
		public const int Tag = 0x434C5230;

		public Clr0Header Clr0Header { get; private set; }

		public IndexGroup IndexGroup { get; private set; }

		public Collection<Clr0Entry> Entries { get; private set; }

		public Clr0Section(EndianBinaryReader reader, BrresCommonSectionHeader header)
		{
			// The common header was already read by the caller, so the section starts 0x10 bytes
			// back. All CLR0 header offsets are measured from there.
			this.Address = reader.BaseStream.Position - 0x10;
			this.Header = header;

			this.Clr0Header = new Clr0Header(reader);

			BrresFile.SafeSeek(reader, this.Address + Clr0Header.DataOffset, 0x18);

			this.IndexGroup = new IndexGroup(reader);

			this.Name = BrresFile.ReadBrresString(reader, this.Address + this.Clr0Header.NameOffset);

			this.Entries = new Collection<Clr0Entry>();

			// Starts at 1 because index slot 0 does not refer to an entry, so N index slots yield
			// N - 1 entries.
			for(int i = 1; i < this.IndexGroup.Entries.Count; i++)
			{
				BrresFile.SafeSeek(reader, this.IndexGroup.Address + this.IndexGroup.Entries[i].DataOffset, 12);

				this.Entries.Add(new Clr0Entry(reader, this.Clr0Header.FrameCount));
			}
		}

		public override void Write(EndianBinaryWriter writer)
		{
			this.Address = writer.BaseStream.Position;

			// Uses IndexGroup.Address as it stands before IndexGroup.Write runs below.
			Clr0Header.DataOffset = (int)(IndexGroup.Address - this.Address);
			Clr0Header.EntryCount = (short)Entries.Count;

			this.Header.Write(writer);
			this.Clr0Header.Write(writer);
			this.IndexGroup.Write(writer);

			// Keeps exactly one more index entry than colour entries, because slot 0 is not tied
			// to an entry. Extra entries are removed from the end, so the root stays.
			while(this.IndexGroup.Entries.Count != Entries.Count + 1)
			{
				if(this.IndexGroup.Entries.Count < Entries.Count + 1)
				{
					this.IndexGroup.Entries.Add(new IndexEntry());
				}
				else
				{
					this.IndexGroup.Entries.RemoveAt(this.IndexGroup.Entries.Count - 1);
				}
			}

			for(int i = 0; i < Entries.Count; i++)
			{
				this.Entries[i].Write(writer);
				// Offsets are relative to the index group, matching how the constructor seeks with
				// them.
				this.IndexGroup.Entries[i + 1].DataOffset = (int)(this.Entries[i].Address - this.IndexGroup.Address);
			}
			// A second pass, so all colour arrays follow all fixed entry parts rather than being
			// interleaved with them.
			for(int i = 0; i < Entries.Count; i++)
			{
				this.Entries[i].WriteData(writer);
			}
			this.Header.Length = (int)(writer.BaseStream.Position - this.Address);
		}

		public override void WriteNames(EndianBinaryWriter writer, Dictionary<string, long> names)
		{
			Clr0Header.NameOffset = (int)(BrresFile.WriteString(writer, names, this.Name) - this.Address);
			IndexGroup.WriteNames(writer, names);

			for(int i = 0; i < Entries.Count; i++)
			{
				Entries[i].WriteNames(writer, names);
			}
		}
	}
}
