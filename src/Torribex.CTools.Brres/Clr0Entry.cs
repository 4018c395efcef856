/*
 * Parses and re-serializes one colour-animation entry of a CLR0 section. The constructor reads a
 * name offset and a 32-bit Code, then decodes Code as 16 two-bit fields. Each non-zero field adds
 * one Clr0EntryData, read in order from the stream. Pointer-type data then has its per-frame
 * colour array loaded, and the entry name is resolved last. Writing is split into three calls that
 * Clr0Section runs in order. Write lays out the fixed part and records addresses, WriteData
 * appends the colour arrays, and WriteNames fixes the name offset against the recorded Address.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Torribex.CTools.Brres
{
	public class Clr0Entry
	{
		public long Address { get; set; }

		public int NameOffset { get; set; }
		public int Code { get; set; }

		public string Name { get; set; }

		public Collection<Clr0EntryData> Entries { get; private set; }

		public Clr0Entry(EndianBinaryReader reader, int frameCount)
		{
			// Address is the base for NameOffset, so it must be captured before any field is read.
			this.Address = reader.BaseStream.Position;

			this.NameOffset = reader.ReadInt32();

			this.Code = reader.ReadInt32();

			this.Entries = new Collection<Clr0EntryData>();

			for(int i = 0; i < 16; i++)
			{
				// Field i sits in bits 2i and 2i+1. Example: Code 6 gives field 0 = 2 and field 1
				// = 1, so two data entries are read and the rest skipped.
				int code = (this.Code >> (i * 2)) & 0x03;
				if(code != 0)
				{
					this.Entries.Add(new Clr0EntryData(reader, code));
				}
			}

			for(int i = 0; i < this.Entries.Count; i++)
			{
				// Arrays are read only after every fixed-size data entry has been parsed, because
				// the seeks move the reader away from the entry's sequential layout.
				if(this.Entries[i].IsPointer)
				{
					// ColourPointer counts from the pointer field itself, which is the data
					// entry's Address plus 4 past the mask. The array holds frameCount + 1 ints,
					// and its byte length is passed along.
					BrresFile.SafeSeek(reader, this.Entries[i].Address + 0x04 + this.Entries[i].ColourPointer, (frameCount + 1) * 4);
					this.Entries[i].ColourDataArray = reader.ReadInt32s(frameCount + 1);
				}
			}

			Name = BrresFile.ReadBrresString(reader, this.Address + NameOffset);
		}

		public void Write(EndianBinaryWriter writer)
		{
			this.Address = writer.BaseStream.Position;

			writer.Write(this.NameOffset);
			writer.Write(this.Code);
			for(int i = 0; i < this.Entries.Count; i++)
			{
				this.Entries[i].Write(writer);
			}
		}

		public void WriteNames(EndianBinaryWriter writer, Dictionary<string, long> names)
		{
			// Needs Address from a prior Write, since the stored offset is name position minus
			// Address.
			this.NameOffset = (int)(BrresFile.WriteString(writer, names, this.Name) - this.Address);
		}

		public void WriteData(EndianBinaryWriter writer)
		{
			for(int i = 0; i < this.Entries.Count; i++)
			{
				if(this.Entries[i].IsPointer)
				{
					// Uses the same base as the reader, the pointer field at Address + 4. Write
					// emits ColourPointer as it stands, so a value set here reaches output only
					// through a later Write call.
					this.Entries[i].ColourPointer = (int)(writer.BaseStream.Position - this.Entries[i].Address - 4);
					writer.Write(this.Entries[i].ColourDataArray, 0, this.Entries[i].ColourDataArray.Length);
				}
			}
		}
	}
}
