using System.Collections.Generic;

namespace Torribex.CTools.Brres
{
	/// <summary>
	/// Represents an unknown BRRES section.
	/// </summary>
	public class UnknownSection : BrresSection
	{
		/// <summary>
		/// Gets or sets the data encoded in this section.
		/// </summary>
		public byte[] Data
		{
			get;
			set;
		}
		
		/// <summary>
		/// Creates a new unknown BRRES section.
		/// </summary>
		/// <param name="reader">Reader position after the section. The reader must be set to its endianness.</param>
		/// <param name="header">The common section header previously read.</param>
		public UnknownSection( EndianBinaryReader reader, BrresCommonSectionHeader header )
		{
			// The header has already been read, so the section starts 0x10 bytes before the
			// reader's current position.
			Address = reader.BaseStream.Position - 0x10;
			
			Header = header;
			
			// Header.Length counts the 0x10-byte header as well, so only the rest is stored. For
			// example, a Length of 0x40 keeps 0x30 bytes of body.
			Data = reader.ReadBytes( Header.Length - 0x10 );
		}
		
		/// <summary>
		/// Writes this unknown BRRES section's data.
		/// </summary>
		/// <param name="writer">The writer to write, set to the endianness of this file.</param>
		public override void Write( EndianBinaryWriter writer )
		{
			// Address is set to where the header begins, the same point the constructor records on
			// read.
			Address = writer.BaseStream.Position;
			
			// The header goes out first and the raw body straight after it, so the section is
			// written back byte for byte as it was read.
			Header.Write( writer );
			
			writer.Write( Data, 0, Data.Length );
		}
		
		/// <summary>
		/// Writes the names used by this unknown BRRES section.
		/// </summary>
		/// <param name="writer">The writer to write, set to the endianness of this file.</param>
		/// <param name="names">The names already written and their location dictionary.</param>
		public override void WriteNames( EndianBinaryWriter writer, Dictionary< string, long > names )
		{
		}
	}
}
