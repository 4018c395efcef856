/*
 * Tests validation and capability reports in the OBJ and MTL readers. It also tests BRRES pieces:
 * CLR0 sections read, edited and written back, an unknown section kept as raw bytes, PAT0 entry
 * data, MDL0 vertex and UV formats, and SafeSeek's bounds check. Binary fixtures come from Bytes,
 * which BmgTests also uses, and sections are written through WriteSection.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Torribex.CTools.Brres;
using Torribex.CTools.Brres.ObjModel;
using Xunit;

namespace Torribex.CTools.Tests
{
	public class BrresTests
	{
		[Fact]
		public void ObjValidatesAndReportsItsStatements()
		{
			// The text mixes \n and \r\n endings and holds a comment and a blank line, and none of
			// these may make it invalid.
			ModelObj model = new ModelObj("# quad\nv 0 0 0\nv 1 0 0\r\nv 0 1 0\n\ng floor\nf 1 2 3\n");
			string error;

			Assert.True(model.Validate(out error));
			Assert.Null(error);
			ModelObjCaps caps = new ModelObjCaps(model);
			// The v, f and g statements show up as RequiresV, RequiresF and RequiresG; no vn or
			// curve statement appears, so those flags stay false.
			Assert.True(caps.RequiresV && caps.RequiresF && caps.RequiresG);
			Assert.False(caps.RequiresVn || caps.RequiresFreeFormGeometry);
		}

		/// <summary>
		/// Each case expects Validate to fail and to name the first bad line, keyword then
		/// arguments; scmp with no argument is reported with a trailing space.
		/// </summary>
		[Theory]
		[InlineData("v 0 0 0\nf 1 2 1\n", "Invalid arguments: f 1 2 1")]
		[InlineData("v 0 0 0\nv 0 1 0\nf 1 -3 2\n", "Invalid arguments: f 1 -3 2")]
		[InlineData("v 0 0 0\nv 0 1 0\nf 1/1 2/1\n", "Invalid arguments: f 1/1 2/1")]
		[InlineData("v 0 0 0\nv 0 1 0\nv 1 0 0\nf 1 2\n", "Invalid arguments: f 1 2")]
		[InlineData("v 0 0\n", "Invalid arguments: v 0 0")]
		[InlineData("vv 0 0 0\n", "Unknown command: vv 0 0 0")]
		[InlineData("scmp\n", "Invalid arguments: scmp ")]
		[InlineData("parm u 0 1\n", "Allowed only inside a curve or surface: parm u 0 1")]
		[InlineData("cstype bezier\nstep 1\n", "This command needs the curve type bmatrix: step 1")]
		[InlineData("cstype bmatrix\ndeg 1\nbmat u 1 0 0\n", "The matrix does not fit the degree: bmat u 1 0 0")]
		public void ObjValidateNamesTheFirstBadLine(string text, string message)
		{
			string error;

			Assert.False(new ModelObj(text).Validate(out error));
			Assert.Equal(message, error);
		}

		[Fact]
		public void ObjValidateAcceptsCurvesInsideTheirContext()
		{
			// The thread's culture is saved so that finally can restore it whether or not the
			// assertion passes.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			try
			{
				// The decimal point reads the same where the comma is the decimal mark.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				// Here cstype, deg and bmat come before the curve statements, and end closes the
				// curve before lod.
				Assert.True(new ModelObj("cstype bmatrix\ndeg 1\nbmat u 1 0 0 1\nvp 0 0\nvp 1 0\ncurv2 1 2\nparm u 0 0.5 1\nend\nlod 100\n").Validate());
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void ObjValidateAcceptsStatementsWithTheirArgument()
		{
			Assert.True(new ModelObj("scmp a.cmp\ncsh ls\n").Validate());
		}

		[Fact]
		public void MtlValidatesAndReportsItsStatements()
		{
			MaterialMtl material = new MaterialMtl("newmtl stone\nKd 1 0.5 0\nmap_Kd -clamp on -cc off -o 1 1 1 a.png\nbump -bm 2 b.png\n");

			Assert.True(material.Validate());
			MaterialMtlCaps caps = new MaterialMtlCaps(material);
			Assert.True(caps.RequiresNewmtl && caps.RequiresDiffuse && caps.RequiresMaps && caps.RequiresBump);
			Assert.False(caps.RequiresSpecular);
		}

		/// <summary>
		/// The expected messages show the keyword in lower case, though the text writes Kd and
		/// map_Kd; a repeated newmtl name and the unknown option -clmap are both rejected.
		/// </summary>
		[Theory]
		[InlineData("Kd 1 0 0\n", "Allowed only after newmtl: kd 1 0 0")]
		[InlineData("newmtl a\nnewmtl a\n", "Invalid arguments: newmtl a")]
		[InlineData("newmtl a\nKd 1 0\n", "Invalid arguments: kd 1 0")]
		[InlineData("newmtl a\nmap_Kd -clmap on a.png\n", "Invalid arguments: map_kd -clmap on a.png")]
		public void MtlValidateNamesTheFirstBadLine(string text, string message)
		{
			string error;

			Assert.False(new MaterialMtl(text).Validate(out error));
			Assert.Equal(message, error);
		}

		/// <summary>
		/// A CLR0 section with one entry: slot 0 animated (a frame table of two colours), slot 1
		/// constant. Names "anim" and "mat" sit in the string table after the section.
		/// </summary>
		private static byte[] Clr0Bytes()
		{
			// Each value below becomes four big-endian bytes, so a value's byte offset is four
			// times its position in the list.
			return Bytes(
				Clr0Section.Tag, 0x70, 3, -0x100,     // common header
				0x28, 0, 0x74, 0, 0x00010001, 0,      // CLR0 header, 1 frame, 1 entry
				0x28, 1,                              // index group
				unchecked((int)0xFFFF0000), 1, 0, 0,         // root entry
				0x00000000, 0x00010001, 0x58, 0x28,   // "mat" entry
				0x30, 0x9,                            // entry: name, code
				unchecked((int)0xFFFFFF00), 0x0C,     // slot 0: mask, pointer
				unchecked((int)0xFFFFFFFF), 0x11223344, // slot 1: mask, constant
				0x11111111, 0x22222222,               // frame table
				4, 0x616E696D, 0, 3, 0x6D617400);     // string table
		}

		[Fact]
		public void Clr0SectionReadsAndWritesBack()
		{
			byte[] data = Clr0Bytes();
			EndianBinaryReader reader = new EndianBinaryReader(new MemoryStream(data));
			BrresCommonSectionHeader header = new BrresCommonSectionHeader(reader);
			Assert.Equal(Clr0Section.Tag, header.Tag);

			Clr0Section section = new Clr0Section(reader, header);

			Assert.Equal("anim", section.Name);
			Assert.Equal("mat", section.Entries[0].Name);
			Assert.Equal("mat", section.IndexGroup.Entries[1].Name);
			Assert.True(section.Entries[0].Entries[0].IsPointer);
			Assert.Equal(new[] { 0x11111111, 0x22222222 }, section.Entries[0].Entries[0].ColourDataArray);
			Assert.False(section.Entries[0].Entries[1].IsPointer);
			Assert.Equal(0x11223344, section.Entries[0].Entries[1].ColourData);

			// Writing the unchanged section must give back exactly the bytes that were read.
			Assert.Equal(data, WriteSection(section));
		}

		[Fact]
		public void Clr0SectionWritesAnAddedFrameAfterTheRecords()
		{
			EndianBinaryReader reader = new EndianBinaryReader(new MemoryStream(Clr0Bytes()));
			Clr0Section section = new Clr0Section(reader, new BrresCommonSectionHeader(reader));
			// A longer name, one more frame and a three-value frame table change sizes and
			// offsets; reading the result back shows whether the writer placed the table and the
			// names consistently.
			section.Name = "longer";
			section.Clr0Header.FrameCount = 2;
			section.Entries[0].Entries[0].ColourDataArray = new[] { 1, 2, 3 };

			reader = new EndianBinaryReader(new MemoryStream(WriteSection(section)));
			Clr0Section read = new Clr0Section(reader, new BrresCommonSectionHeader(reader));

			Assert.Equal("longer", read.Name);
			Assert.Equal(0x74, read.Header.Length);
			Assert.Equal(new[] { 1, 2, 3 }, read.Entries[0].Entries[0].ColourDataArray);
			// The entry name must still resolve after the data has moved.
			Assert.Equal("mat", read.Entries[0].Name);
		}

		[Fact]
		public void Clr0SectionKeepsTheRootWhenAnEntryIsRemoved()
		{
			EndianBinaryReader reader = new EndianBinaryReader(new MemoryStream(Clr0Bytes()));
			Clr0Section section = new Clr0Section(reader, new BrresCommonSectionHeader(reader));
			// With the only entry removed, the written index group must still hold the root entry
			// with Id 0xFFFF.
			section.Entries.RemoveAt(0);

			reader = new EndianBinaryReader(new MemoryStream(WriteSection(section)));
			Clr0Section read = new Clr0Section(reader, new BrresCommonSectionHeader(reader));

			Assert.Empty(read.Entries);
			Assert.Equal(0xFFFF, read.IndexGroup.Entries.Single().Id);
		}

		[Fact]
		public void UnknownSectionWritesBackItsBytes()
		{
			byte[] data = Bytes(0x4D444C30, 0x18, 11, 0, 0x01020304, 0x05060708);
			EndianBinaryReader reader = new EndianBinaryReader(new MemoryStream(data));

			// The section keeps what follows the header as raw bytes, here the last eight, and
			// writes them back unchanged.
			UnknownSection section = new UnknownSection(reader, new BrresCommonSectionHeader(reader));

			Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, section.Data);
			Assert.Equal(data, WriteSection(section));
		}

		[Fact]
		public void Pat0EntryDataReadsAndWritesBack()
		{
			byte[] data = Bytes(0x00020000, 0x3F800000, 0x00000000, 0x00010002, 0x40000000, 0x00030004);

			Pat0EntryData entry = new Pat0EntryData(new EndianBinaryReader(new MemoryStream(data)));

			Assert.Equal(2, entry.Entries.Count);
			Assert.Equal(1f, entry.Interval);
			Assert.Equal(2f, entry.Entries[1].Frame);
			Assert.Equal(3, entry.Entries[1].TextureIndex);
			Assert.Equal(4, entry.Entries[1].PaletteIndex);
			// Writing the parsed entry must reproduce the same 24 bytes.
			MemoryStream output = new MemoryStream();
			entry.Write(new EndianBinaryWriter(output));
			Assert.Equal(data, output.ToArray());
		}

		/// <summary>
		/// Each expected value is the raw integer divided by 2 to the power of the divisor, except
		/// for Float, which ignores it: 12 / 2^3 = 1.5, 0xC0 as a signed byte is -64 and -64 / 2^7
		/// = -0.5, and 0xFFFF / 2^8 = 255.99609375.
		/// </summary>
		[Theory]
		[InlineData(Mdl0VertexFormat.UnsignedByte, 3, new byte[] { 12, 8, 255 }, 1.5f, 1f, 31.875f)]
		[InlineData(Mdl0VertexFormat.SignedByte, 7, new byte[] { 0xC0, 0x40, 0x00 }, -0.5f, 0.5f, 0f)]
		[InlineData(Mdl0VertexFormat.UnsignedShort, 8, new byte[] { 0x01, 0x80, 0xFF, 0xFF, 0, 0 }, 1.5f, 255.99609375f, 0f)]
		[InlineData(Mdl0VertexFormat.SignedShort, 14, new byte[] { 0x40, 0x00, 0xC0, 0x00, 0x20, 0x00 }, 1f, -1f, 0.5f)]
		[InlineData(Mdl0VertexFormat.Float, 3, new byte[] { 0x3F, 0x80, 0, 0, 0xC0, 0, 0, 0, 0, 0, 0, 0 }, 1f, -2f, 0f)]
		public void Mdl0VertexAndUvDecodeAndEncodeEachFormat(Mdl0VertexFormat format, int divisor, byte[] data, float x, float y, float z)
		{
			Mdl0VertexGroup group = new Mdl0VertexGroup { Type = (int)format, Divisor = divisor };

			Mdl0Vertex vertex = new Mdl0Vertex(new EndianBinaryReader(new MemoryStream(data)), group);

			Assert.Equal(new[] { x, y, z }, new[] { vertex.X, vertex.Y, vertex.Z });
			MemoryStream output = new MemoryStream();
			vertex.Write(new EndianBinaryWriter(output), group);
			Assert.Equal(data, output.ToArray());

			// The UV group reads only two components from the same bytes.
			Mdl0UvGroup uvGroup = new Mdl0UvGroup { Type = (int)format, Divisor = divisor };
			Mdl0Uv uv = new Mdl0Uv(new EndianBinaryReader(new MemoryStream(data)), uvGroup);
			Assert.Equal(new[] { x, y }, new[] { uv.U, uv.V });
			output = new MemoryStream();
			uv.Write(new EndianBinaryWriter(output), uvGroup);
			// Only two of the three components are written, so the output is the first two thirds
			// of the data: 3 bytes give 2, and 12 give 8.
			Assert.Equal(data.Take(data.Length * 2 / 3), output.ToArray());
		}

		[Fact]
		public void Mdl0RejectsAnUnknownType()
		{
			// Type 5 matches no format, so both the group-based reader and the overload given 5
			// and 0 directly throw InvalidDataException.
			Mdl0VertexGroup group = new Mdl0VertexGroup { Type = 5 };

			Assert.Throws<InvalidDataException>(() => new Mdl0Vertex(new EndianBinaryReader(new MemoryStream(new byte[12])), group));
			Assert.Throws<InvalidDataException>(() => new Mdl0Uv(new EndianBinaryReader(new MemoryStream(new byte[12])), 5, 0));
		}

		[Fact]
		public void SafeSeekPastTheEndThrows()
		{
			EndianBinaryReader reader = new EndianBinaryReader(new MemoryStream(new byte[0x20]));

			// In a 0x20-byte stream, 0x10 and 0x10 sum to exactly the end and leave the position
			// at 0x10, while 0x10 and 0x11 reach one byte past the end and throw.
			BrresFile.SafeSeek(reader, 0x10, 0x10);
			Assert.Equal(0x10, reader.BaseStream.Position);
			Assert.Throws<InvalidDataException>(() => BrresFile.SafeSeek(reader, 0x10, 0x11));
			// A section whose data offset points past the end is refused while it is read.
			byte[] data = Clr0Bytes();
			// Byte 0x13 is the low byte of the fifth four-byte value in Clr0Bytes; the test
			// expects the section reader to refuse the changed value.
			data[0x13] = 0x80;
			reader = new EndianBinaryReader(new MemoryStream(data));
			Assert.Throws<InvalidDataException>(() => new Clr0Section(reader, new BrresCommonSectionHeader(reader)));
		}

		/// <summary>
		/// Writes a section, then its names, then the section again over the same place, as a
		/// section's offsets are known only after its names are written.
		/// </summary>
		private static byte[] WriteSection(BrresSection section)
		{
			MemoryStream output = new MemoryStream();
			EndianBinaryWriter writer = new EndianBinaryWriter(output);
			section.Write(writer);
			section.WriteNames(writer, new Dictionary<string, long>());
			// Rewinding to 0 makes the second Write overwrite the first pass in place, leaving the
			// names after it untouched as long as the section's size stays the same between
			// passes.
			output.Position = 0;
			section.Write(writer);
			// ToArray returns the whole stream: the section followed by its names.
			return output.ToArray();
		}

		/// <summary>
		/// Writes each int as four big-endian bytes, so Bytes(1, -1) gives 00 00 00 01 FF FF FF FF;
		/// it is internal so that BmgTests can build its fixtures with it.
		/// </summary>
		internal static byte[] Bytes(params int[] values)
		{
			MemoryStream output = new MemoryStream();
			new EndianBinaryWriter(output).Write(values, 0, values.Length);
			return output.ToArray();
		}
	}
}
