/*
 * Holds one 8-byte colour slot of a CLR0 entry: a 4-byte mask followed by either an inline colour
 * or a relative offset to a per-frame colour array. The two-bit code from the parent entry decides
 * which, and Write emits the same layout back.
 */
namespace Torribex.CTools.Brres
{
	public class Clr0EntryData
	{
		public long Address { get; set; }

		public int ColourMask { get; set; }
		public int ColourData { get; set; }
		public int ColourPointer { get; set; }

		public int[] ColourDataArray { get; set; }

		public bool IsPointer { get; set; }

		public Clr0EntryData(EndianBinaryReader reader, int code)
		{
			this.Address = reader.BaseStream.Position;

			// Only bit 1 of the code matters here. Code 1 means a pointer, while codes 2 and 3
			// hold an inline colour. Code 0 is never passed in by Clr0Entry.
			this.IsPointer = (code & 0x02) == 0;

			this.ColourMask = reader.ReadInt32();
			if(this.IsPointer)
			{
				this.ColourPointer = reader.ReadInt32();
			}
			else
			{
				this.ColourData = reader.ReadInt32();
			}
		}

		public void Write(EndianBinaryWriter writer)
		{
			this.Address = writer.BaseStream.Position;

			writer.Write(this.ColourMask);
			if(this.IsPointer)
			{
				writer.Write(this.ColourPointer);
			}
			else
			{
				writer.Write(this.ColourData);
			}
		}
	}
}
