/*
 * Writes 16- and 32-bit integers and floats in big-endian order to match EndianBinaryReader: each
 * value's BitConverter bytes are reversed, then go out through the base class's plain byte-array
 * write.
 */
using System;
using System.IO;

namespace Torribex.CTools
{
	/// <summary>
	/// Writes the big-endian values of the formats that the tools edit.
	/// </summary>
	public class EndianBinaryWriter : BinaryWriter
	{
		public EndianBinaryWriter(Stream stream)
			: base(stream)
		{
		}

		public override void Write(short value)
		{
			this.WriteReversed(BitConverter.GetBytes(value));
		}

		public override void Write(ushort value)
		{
			this.WriteReversed(BitConverter.GetBytes(value));
		}

		public override void Write(int value)
		{
			this.WriteReversed(BitConverter.GetBytes(value));
		}

		public override void Write(float value)
		{
			this.WriteReversed(BitConverter.GetBytes(value));
		}

		/// <summary>
		/// Writes values[offset] through values[offset + count - 1], each as four big-endian bytes;
		/// an index outside the array throws.
		/// </summary>
		public void Write(int[] values, int offset, int count)
		{
			for(int i = offset; i < offset + count; i++)
			{
				this.Write(values[i]);
			}
		}

		private void WriteReversed(byte[] bytes)
		{
			Array.Reverse(bytes);
			base.Write(bytes, 0, bytes.Length);
		}
	}
}
