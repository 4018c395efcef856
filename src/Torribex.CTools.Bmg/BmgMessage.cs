/*
 * Holds one text entry of a BMG container both as a decoded string and as its UTF-16 big-endian
 * bytes, and keeps the two in step: setting either one re-derives the other through ToBinary or
 * FromBinary. The indexed constructor takes the label, the INF1 row and the bytes at that row's
 * offset from the file, while the other constructor prepares an empty entry numbered after the
 * last message. When the ReplaceSequences setting is on, control codes that start with the byte
 * pair 00 1A are shown as backslash escapes and literal backslashes are doubled, and ToBinary
 * parses that text back into bytes. Both directions read the application settings at call time, so
 * changing them between a read and a write changes the round trip.
 */
using System;
using System.Text;

namespace Torribex.CTools.Bmg
{
    /// <summary>
    /// Represents a string inside a <see cref="BmgFile"/>.
    /// </summary>
    public class BmgMessage
    {

        /// <summary>
        /// Backing fields for Message and Binary; the setters change both together, so they always
        /// describe the same text.
        /// </summary>
        private string _message;
        private byte[] _binary;

        /// <summary>
        /// Gets or sets the position of the string inside the DAT1 section of the BmgFile.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the id of the string, also known as the label, which can be used to identify the string.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// <para>Gets or sets the data that is specific to this string inside the INF1 section of the BmgFile</para>
        /// <para>[0] = String Offset</para>
        /// <para>[1] = Attribute ID, can be 255</para>
        /// <para>[2] = Option</para>
        /// <para>[3] = Unknown</para>
        /// </summary>
        public int[] Data { get; set; }

        /// <summary>
        /// Gets or sets the message with the sequences replaced as specified in the settings.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                // Encoding here applies the current NewLine and ReplaceSequences settings and
                // appends the two zero bytes that end the message.
                _binary = ToBinary(value);
            }
        }

        public byte[] Binary
        {
            get
            {
                return _binary;
            }
            set
            {
                _binary = value;
                // Decodes from offset 0 and stops at the first 00 00 pair, so any bytes after a
                // terminator are kept in _binary but never appear in the string.
                _message = FromBinary(value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BmgMessage"/> class.
        /// </summary>
        /// <param name="file">The BmgFile that contains the string.</param>
        /// <param name="index">The position of the string inside the DAT1 section of the BmgFile.</param>
        public BmgMessage(BmgFile file, int index)
        {
            Index = index;
            // Without a MID1 section, Id keeps its default of 0.
            if (file.Mid1 != null)
            {
                Id = file.Mid1.Entries[index];
            }
            Data = file.Inf1[index];

            // Column 0 is the byte offset into DAT1, and an offset of zero is treated as an entry
            // with no text: the message is null and the binary is empty.
            if (Data[0] == 0)
            {
                _message = null;
                _binary = new byte[0];
                return;
            }

            int binaryLength;
            // Decoding stops at the first UTF-16 null pair, and binaryLength counts that
            // terminator too, as ToBinary always writes one.
            _message = FromBinary(file.Dat1.Data, file.Inf1[index][0], out binaryLength);
            _binary = new byte[binaryLength];

            // Copies exactly the bytes that the decoder consumed, terminator included, so Binary
            // can be written back as it was read.
            Array.Copy(file.Dat1.Data, file.Inf1[index][0], Binary, 0, Binary.Length);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BmgMessage"/> class.
        /// </summary>
        /// <param name="file">The BmgFile that this string will be added to.</param>
        public BmgMessage(BmgFile file)
        {
            if (file.Messages.Count > 0)
            {
                // The new label is one above the label of the last message in the list, not the
                // highest label, so the list order decides the value.
                Id = file.Messages[file.Messages.Count - 1].Id + 1;
            }
            else
            {
                Id = 0;
            }
            // Goes through the Message setter, so Binary becomes just the two-byte terminator.
            Message = "";
            Index = file.Messages.Count;
        }

        /// <summary>
        /// BigEndianUnicode writes each char as two bytes, high byte first, so control character
        /// U+001A appears in the data as the pair 00 1A that every escape sequence starts with.
        /// </summary>
        static Encoding encoding = Encoding.BigEndianUnicode;

        private static byte[] ToBinary(string value)
        {
            byte numBytes;
            byte[] bytes;

            string newline = Torribex.CTools.Bmg.Properties.Settings.Default.NewLine;
            bool replaceSequences = Torribex.CTools.Bmg.Properties.Settings.Default.ReplaceSequences;

            System.IO.MemoryStream output = new System.IO.MemoryStream();

            // Each line-break form is mapped to the configured NewLine, with "\r\n" replaced first
            // so that it becomes one newline and not two.
            if (!string.IsNullOrEmpty(newline))
            {
                value = value
                    .Replace("\r\n", newline)
                    .Replace("\n", newline)
                    .Replace("\r", newline);
            }

            if (replaceSequences)
            {
                // The terminator is appended before the scan so the loop emits it too, and so
                // every "\\" check on the final character still has a following char to compare.
                // The length checks below use ">" so that no sequence takes the terminator in.
                value += '\0';

                for (int i = 0; i < value.Length; i++)
                {
                    // Once the terminator has been appended this length check is always true, so
                    // only the sequence tests below decide how the backslash is read.
                    if (value[i] == '\\' && value.Length >= i + 2)
                    {
                        if (value[i + 1] == '\\') // \\
                        {
                            // The i++ inside the call encodes the first backslash and skips the
                            // second, so "\\" produces a single backslash char.
                            bytes = encoding.GetBytes(value.ToCharArray(), i++, 1);
                            output.Write(bytes, 0, bytes.Length);
                        }

                        else if (value[i + 1] == 'x' && value.Length > i + 6) // \x####
                        {
                            // For example "\x0102" gives 00 1A 08 01 00 00 01 02: bytes 4 and 5
                            // stay zero, and ReplaceSequences needs them to be zero to show the \x
                            // form again.
                            bytes = new byte[8];

                            bytes[1] = 0x1A;
                            bytes[2] = 8;
                            bytes[3] = 1;
                            // When TryParse fails it sets its out value to 0, so digits that are
                            // not hex are written as zero bytes and are not reported as an error.
                            byte.TryParse(value.Substring(i + 2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[6]);
                            byte.TryParse(value.Substring(i + 4, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[7]);
                            output.Write(bytes, 0, bytes.Length);

                            // The loop's own i++ brings the skip to 6, the full length of
                            // "\x####".
                            i += 5;
                        }

                        else if (value[i + 1] == 'q' && value.Length > i + 14) // \q#########
                        {
                            // Size 10, type 2, six parsed bytes from twelve hex digits; 13 plus
                            // the loop increment skips all 14 characters.
                            bytes = new byte[10];

                            bytes[1] = 0x1A;
                            bytes[2] = 10;
                            bytes[3] = 2;
                            byte.TryParse(value.Substring(i + 2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[4]);
                            byte.TryParse(value.Substring(i + 4, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[5]);
                            byte.TryParse(value.Substring(i + 6, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[6]);
                            byte.TryParse(value.Substring(i + 8, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[7]);
                            byte.TryParse(value.Substring(i + 10, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[8]);
                            byte.TryParse(value.Substring(i + 12, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[9]);
                            output.Write(bytes, 0, bytes.Length);

                            i += 13;
                        }

                        else if (value[i + 1] == 'p' && value.Length > i + 10) // \p######
                        {
                            // Size 8, type 2, four parsed bytes, with 9 plus the increment
                            // skipping the 10 characters of "\p########".
                            bytes = new byte[8];

                            bytes[1] = 0x1A;
                            bytes[2] = 8;
                            bytes[3] = 2;
                            byte.TryParse(value.Substring(i + 2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[4]);
                            byte.TryParse(value.Substring(i + 4, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[5]);
                            byte.TryParse(value.Substring(i + 6, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[6]);
                            byte.TryParse(value.Substring(i + 8, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[7]);
                            output.Write(bytes, 0, bytes.Length);

                            i += 9;
                        }

                        else if (value[i + 1] == 's' && value.Length > i + 6) // \s####
                        {
                            // Size 6, type 2, two parsed bytes, with "\s####" taking 6 characters.
                            bytes = new byte[6];

                            bytes[1] = 0x1A;
                            bytes[2] = 6;
                            bytes[3] = 2;
                            byte.TryParse(value.Substring(i + 2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[4]);
                            byte.TryParse(value.Substring(i + 4, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[5]);
                            output.Write(bytes, 0, bytes.Length);

                            i += 5;
                        }

                        else if (value.Length > i + 3 && byte.TryParse(value.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out numBytes) && numBytes >= 3 && (value.Length > i + 1 + ((numBytes - 2) * 2))) // \##...
                        {
                            // In the generic form the first hex pair is the total byte count,
                            // including the 00 1A header and the count byte itself, so count N (at
                            // least 3) needs N-3 more hex pairs. For example "\05AABB" gives 00 1A
                            // 05 AA BB.
                            bytes = new byte[numBytes];

                            bytes[1] = 0x1A;
                            bytes[2] = numBytes;

                            // Moves past the backslash and the two count digits to the first data
                            // pair.
                            i += 3;

                            for (int j = 3; j < numBytes; j++)
                            {
                                byte.TryParse(value.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out bytes[j]);
                                i += 2;
                            }

                            output.Write(bytes, 0, bytes.Length);
                            // Makes up for the loop's i++, because the inner loop has already left
                            // i on the next unread character.
                            i--;
                        }

                        else
                        {
                            // A backslash that starts no known sequence is written as a plain
                            // backslash.
                            bytes = encoding.GetBytes(value.ToCharArray(), i, 1);
                            output.Write(bytes, 0, bytes.Length);
                        }
                    }
                    else
                    {
                        bytes = encoding.GetBytes(value.ToCharArray(), i, 1);
                        output.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            else
            {
                // With escapes turned off, the text is encoded as it is, plus the terminator.
                bytes = encoding.GetBytes(value + '\0');
                output.Write(bytes, 0, bytes.Length);
            }

            bytes = output.ToArray();
            output.Close();

            return bytes;
        }

        private string FromBinary(byte[] value)
        {
            int num;
            return FromBinary(value, 0, out num);
        }

        /// <summary>
        /// Decodes chars from index until it meets a 00 00 pair, runs out of bytes or fills the
        /// 1023-char buffer, and reports through binaryLength how many bytes it consumed, counting
        /// the terminator when one was found.
        /// </summary>
        private static string FromBinary(byte[] binary, int index, out int binaryLength)
        {
            System.Text.Decoder decoder;

            // Fixed buffer: longer messages are cut at 1023 chars, and binaryLength then stops at
            // the cut.
            char[] result = new char[1023];
            decoder = encoding.GetDecoder();

            int pos = 0;
            int tempIndex = index;
            int tempused;
            int tempchars;

            bool isComplete;
            bool replaceSequences = Torribex.CTools.Bmg.Properties.Settings.Default.ReplaceSequences;

            while (index + 1 < binary.Length && pos < result.Length && (binary[index] != 0 || binary[index + 1] != 0))
            {
                isComplete = false;
                // Feeds the decoder two bytes at a time, one char per call, until it reports that
                // the input it was given is fully converted.
                while (index + 1 < binary.Length && pos < result.Length && !isComplete)
                {
                    decoder.Convert(binary, index, 2, result, pos, 1, false, out tempused, out tempchars, out isComplete);
                    pos += tempchars;
                    index += tempused;
                }

                if (replaceSequences)
                {
                    // Checked after every char, so an escape is expanded as soon as its lead char
                    // has been decoded, and the bytes it eats are skipped by index.
                    ReplaceSequences(binary, ref index, result, ref pos);
                }
            }
            // Only steps over a terminator that is really there, so data that runs out without one
            // gives a length that covers just the consumed bytes.
            if (index + 1 < binary.Length && binary[index] == 0 && binary[index + 1] == 0)
            {
                index += 2;
            }
            binaryLength = index - tempIndex;
            return new string(result, 0, pos);
        }

        /// <summary>
        /// Looks at the last decoded char and, if it starts a sequence, rewrites it as text and
        /// moves index past the bytes of the control code; this is the reverse of ToBinary's escape
        /// parsing.
        /// </summary>
        private static void ReplaceSequences(byte[] binary, ref int index, char[] result, ref int pos)
        {
            int numBytes;
            int j;

            if (pos <= 0)
            {
                return;
            }

            // A literal backslash is doubled so that ToBinary reads it back as one backslash and
            // not as the start of an escape.
            if (result[pos - 1] == '\\')
            {
                if (pos < result.Length)
                {
                    result[pos++] = '\\'; // \\
                }
            }

            else if (result[pos - 1] == 0x1A && index < binary.Length) // \1A##...
            {
                result[pos - 1] = '\\';
                // binary[index] is the code's total size, and the 00 1A pair has already been
                // consumed, so numBytes counts the size byte plus everything after it; size 8
                // gives 6.
                numBytes = binary[index] - 2;
                bool hasType = index + 1 < binary.Length && pos < result.Length;

                // The \x form is used only for size 8, type 1 with two zero bytes after the type,
                // and those four bytes are skipped so that only the last two are printed. Any
                // other size-8 type-1 code falls through to the generic hex form.
                if (hasType && index + 3 < binary.Length && binary[index + 1] == 0x01 && numBytes == 6 && (binary[index + 2] | binary[index + 3]) == 0) // \1A0100000000
                {
                    result[pos++] = 'x'; // \x##
                    index += 4;
                    numBytes = 2;
                }

                else if (hasType && binary[index + 1] == 0x02 && numBytes == 8) // \1A0200000000
                {
                    // For the type-2 forms the size and type bytes are implied by the letter, so
                    // they are skipped, and the remaining 6, 4 or 2 bytes are printed as hex.
                    result[pos++] = 'q';
                    numBytes -= 2;
                    index += 2;
                }

                else if (hasType && binary[index + 1] == 0x02 && numBytes == 6) // \1A020000
                {
                    result[pos++] = 'p';
                    numBytes -= 2;
                    index += 2;
                }

                else if (hasType && binary[index + 1] == 0x02 && numBytes == 4) // \1A0200
                {
                    result[pos++] = 's';
                    numBytes -= 2;
                    index += 2;
                }

                // Each byte becomes two uppercase hex digits; in the generic case the size byte
                // comes first, which gives the "\NN..." text that ToBinary expects. The loop stops
                // early if the data or the buffer runs out.
                for (j = 0; j < numBytes && index < binary.Length && pos + 1 < result.Length; j++)
                {
                    result[pos++] = binary[index].ToString("X2")[0];
                    result[pos++] = binary[index].ToString("X2")[1];
                    index++;
                }
            }
        }
    }
}
