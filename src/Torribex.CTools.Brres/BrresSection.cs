using System.Collections.Generic;

namespace Torribex.CTools.Brres
{
	/// <summary>
	/// A section of a BRRES file, such as CLR0, or one that is kept as raw bytes.
	/// </summary>
	public abstract class BrresSection
	{
		public long Address { get; set; }

		public BrresCommonSectionHeader Header { get; set; }

		public string Name { get; set; }

		public abstract void Write(EndianBinaryWriter writer);

		/// <summary>
		/// Writes the names that the section uses and sets their offsets, which the next Write
		/// stores.
		/// </summary>
		public abstract void WriteNames(EndianBinaryWriter writer, Dictionary<string, long> names);
	}
}
