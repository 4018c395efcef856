/*
 * Builds a small BMG file in memory from big-endian sections and checks how BmgFile and BmgMessage
 * read it. The checks cover message ids and indexes, escape sequences in the text, and that
 * Message and Binary turn into each other, with the stored bytes ending in a two-byte terminator.
 */
using System.IO;
using System.Linq;
using System.Text;
using Torribex.CTools.Bmg;
using Xunit;

namespace Torribex.CTools.Tests
{
	public class BmgTests
	{
		private static readonly byte[] ControlCode = { 0x00, 0x1A, 0x08, 0x01, 0x00, 0x00, 0x01, 0x02 };

		private static byte[] Text(string text)
		{
			return Encoding.BigEndianUnicode.GetBytes(text);
		}

		/// <summary>
		/// Puts the four-letter ASCII tag and a length that counts those 8 header bytes before the
		/// body; an 8-byte FLW1 body gives a length field of 16.
		/// </summary>
		private static byte[] Section(string tag, params byte[][] parts)
		{
			byte[] body = parts.SelectMany(part => part).ToArray();
			return Encoding.ASCII.GetBytes(tag).Concat(BrresTests.Bytes(body.Length + 8)).Concat(body).ToArray();
		}

		/// <summary>
		/// A BMG with two messages: one holding a control code, one a backslash. DAT1 starts with
		/// an empty string, as offset 0 marks a message with no text. The INF1 entries are 12 bytes.
		/// </summary>
		private static BmgFile ReadFile()
		{
			byte[] first = Text("A").Concat(ControlCode).Concat(Text("B")).ToArray();
			byte[] second = Text("C\\D");
			// first.Length + 4 is where the second message starts in DAT1: it comes after the
			// 2-byte empty string, the 12 bytes of the first message and that message's 2-byte
			// terminator, so it sits at 16.
			byte[] file = Section("INF1", BrresTests.Bytes(0x0002000C, 0, 2, 0x01020003, -1, first.Length + 4, unchecked((int)0xFF000000), -1))
				.Concat(Section("FLW1", new byte[8]))
				.Concat(Section("DAT1", new byte[2], first, new byte[2], second, new byte[2]))
				.Concat(Section("MID1", BrresTests.Bytes(0x00021000, 0, 5, 9)))
				.ToArray();
			// The magic and six ints make a 0x20-byte header, so file.Length + 0x20 is the size of
			// the whole file.
			byte[] header = Encoding.ASCII.GetBytes("MESGbmg1").Concat(BrresTests.Bytes(file.Length + 0x20, 4, 0x02000000, 0, 0, 0)).ToArray();

			return new BmgFile(new MemoryStream(header.Concat(file).ToArray()));
		}

		[Fact]
		public void ReadsMessagesWithEscapeSequences()
		{
			BmgFile file = ReadFile();

			Assert.Equal(2, file.Messages.Count);
			Assert.Equal(new[] { 5, 9 }, file.Messages.Select(message => message.Id));
			Assert.Equal(new[] { 0, 1 }, file.Messages.Select(message => message.Index));
			// The control code between A and B is expected back as an escape, and the literal
			// backslash as a doubled one.
			Assert.Equal("A\\x0102B", file.Messages[0].Message);
			Assert.Equal("C\\\\D", file.Messages[1].Message);
			Assert.Equal(new[] { 2, 1, 2, 3 }, file.Messages[0].Data);
			Assert.Equal(Text("A").Concat(ControlCode).Concat(Text("B")).Concat(new byte[2]), file.Messages[0].Binary);
		}

		[Fact]
		public void SettingTheTextGivesBackItsBytesWithTheTerminator()
		{
			BmgFile file = ReadFile();

			foreach (BmgMessage message in file.Messages)
			{
				byte[] binary = message.Binary;
				// Assigning back the text that was just read must reproduce the same bytes,
				// terminator included.
				message.Message = message.Message;
				Assert.Equal(binary, message.Binary);
			}
		}

		[Fact]
		public void NewMessageTakesTheNextIdAndIndex()
		{
			BmgFile file = ReadFile();

			BmgMessage message = new BmgMessage(file);
			file.Messages.Add(message);

			// The expected Id is one past the highest id that was read, 9, and the index is the
			// count before adding.
			Assert.Equal(10, message.Id);
			Assert.Equal(2, message.Index);
			Assert.Same(message, file.Messages[message.Index]);
			Assert.Equal(new byte[2], message.Binary);
		}

		/// <summary>
		/// Text that only looks like a sequence is expected to stay as typed, and both \r\n and a
		/// lone \r are stored as \n.
		/// </summary>
		[Theory]
		[InlineData("a\\zb", "a\\zb\0")]
		[InlineData("a\\", "a\\\0")]
		[InlineData("a\\01b", "a\\01b\0")]
		[InlineData("a\\x123", "a\\x123\0")]
		[InlineData("a\\041", "a\\041\0")]
		[InlineData("1\r\n2\r3", "1\n2\n3\0")]
		public void TextOutsideTheSequencesStaysLiteral(string text, string stored)
		{
			BmgMessage message = new BmgMessage(ReadFile());

			message.Message = text;

			Assert.Equal(Text(stored), message.Binary);
		}

		[Theory]
		[InlineData("\\s0102", new byte[] { 0, 0x1A, 6, 2, 1, 2 })]
		[InlineData("\\p01020304", new byte[] { 0, 0x1A, 8, 2, 1, 2, 3, 4 })]
		[InlineData("\\q010203040506", new byte[] { 0, 0x1A, 10, 2, 1, 2, 3, 4, 5, 6 })]
		[InlineData("\\0A03010203040506", new byte[] { 0, 0x1A, 10, 3, 1, 2, 3, 4, 5, 6 })]
		public void ControlCodesRoundTrip(string text, byte[] code)
		{
			BmgMessage message = new BmgMessage(ReadFile());

			message.Message = text;
			Assert.Equal(code.Concat(new byte[2]), message.Binary);

			// Assigning the code without its terminator must give back the same text.
			message.Binary = code;
			Assert.Equal(text, message.Message);
		}
	}
}
