/*
 * Reads big-endian 16- and 32-bit integers and floats by reversing their bytes before BitConverter
 * converts them, which gives host order on a little-endian machine. Reads that are not overridden
 * here keep the base class's byte order.
 */
using System;
using System.IO;

namespace Torribex.CTools
{
	/// <summary>
	/// Reads the big-endian values of the formats that the tools edit.
	/// </summary>
	public class EndianBinaryReader : BinaryReader
	{
		public EndianBinaryReader(Stream stream)
			: base(stream)
		{
		}

		public override short ReadInt16()
		{
			return BitConverter.ToInt16(this.ReadReversed(2), 0);
		}

		public override ushort ReadUInt16()
		{
			return BitConverter.ToUInt16(this.ReadReversed(2), 0);
		}

		public override int ReadInt32()
		{
			return BitConverter.ToInt32(this.ReadReversed(4), 0);
		}

		public override float ReadSingle()
		{
			return BitConverter.ToSingle(this.ReadReversed(4), 0);
		}

		public int[] ReadInt32s(int count)
		{
			int[] values = new int[count];
			for(int i = 0; i < count; i++)
			{
				values[i] = this.ReadInt32();
			}
			return values;
		}

		/// <summary>
		/// Throws EndOfStreamException instead of converting a short array; for example the bytes
		/// 00 01 come back reversed, and ReadUInt16 turns them into 1.
		/// </summary>
		private byte[] ReadReversed(int count)
		{
			byte[] bytes = this.ReadBytes(count);
			if(bytes.Length < count)
			{
				throw new EndOfStreamException();
			}
			Array.Reverse(bytes);
			return bytes;
		}
	}
}
