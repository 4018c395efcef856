using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Torribex.CTools.Brres
{
	/// <summary>
	/// The helpers that the sections share for seeking and for the BRRES string table.
	/// </summary>
	public static class BrresFile
	{
		/// <summary>
		/// Seeks to address, and throws when length bytes are not there.
		/// </summary>
		public static void SafeSeek(EndianBinaryReader reader, long address, long length)
		{
			if(address < 0 || length < 0 || address + length > reader.BaseStream.Length)
			{
				throw new InvalidDataException();
			}

			reader.BaseStream.Seek(address, SeekOrigin.Begin);
		}

		/// <summary>
		/// Reads the name whose text starts at address; its length is the 32-bit value before it.
		/// </summary>
		public static string ReadBrresString(EndianBinaryReader reader, long address)
		{
			SafeSeek(reader, address - 4, 4);
			int length = reader.ReadInt32();
			SafeSeek(reader, address, length);

			return Encoding.ASCII.GetString(reader.ReadBytes(length));
		}

		/// <summary>
		/// Writes a name not yet in names at the writer's position: its length, its text, a zero,
		/// then padding to four bytes. Returns the address of the text.
		/// </summary>
		public static long WriteString(EndianBinaryWriter writer, Dictionary<string, long> names, string name)
		{
			long address;
			if(names.TryGetValue(name, out address))
			{
				return address;
			}

			byte[] text = Encoding.ASCII.GetBytes(name);
			writer.Write(text.Length);
			address = writer.BaseStream.Position;
			writer.Write(text, 0, text.Length);
			writer.Write(new byte[4 - text.Length % 4], 0, 4 - text.Length % 4);

			names.Add(name, address);
			return address;
		}
	}
}
