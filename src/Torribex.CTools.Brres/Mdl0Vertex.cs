/*
 * Holds one 3D position and converts it between float properties and a binary form chosen by a
 * numeric format code. The reading constructors consume three components from the reader's current
 * position. Integer formats are divided by 2 to the power of the divisor, and floats are taken as
 * they are. Write reverses this using a group's Type and Divisor. The Matrix3x1 constructor and
 * ToMatrix move values to and from the models' vector type. A round trip returns the same values
 * only when reader and writer use the same type and divisor.
 */
using System;
using System.IO;

namespace Torribex.CTools.Brres
{
    public class Mdl0Vertex
    {

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        public Mdl0Vertex() { }
        /// <summary>
        /// Copies the three components of a Matrix3x1, so it is the inverse of ToMatrix.
        /// </summary>
        public Mdl0Vertex(Torribex.CTools.Models.Matrix3x1 vertex)
        {
            X = vertex.X;
            Y = vertex.Y;
            Z = vertex.Z;
        }

        /// <summary>
        /// Takes the format code and the scale exponent from the group, then advances the reader by
        /// 3, 6 or 12 bytes, depending on the format.
        /// </summary>
        public Mdl0Vertex(EndianBinaryReader reader, Mdl0VertexGroup group)
        {
            switch (group.Type)
            {

                case (int)Mdl0VertexFormat.UnsignedByte:

                    // The divisor acts as a count of fractional bits: with Divisor 4, a stored
                    // byte of 40 becomes 40 / 16 = 2.5.
                    X = reader.ReadByte() / (float)(Math.Pow(2, group.Divisor));
                    Y = reader.ReadByte() / (float)(Math.Pow(2, group.Divisor));
                    Z = reader.ReadByte() / (float)(Math.Pow(2, group.Divisor));
                    break;

                case (int)Mdl0VertexFormat.SignedByte:

                    // A signed byte spans -128 to 127, so with divisor 7 the components range from
                    // -1.0 to about 0.992.
                    X = reader.ReadSByte() / (float)(Math.Pow(2, group.Divisor));
                    Y = reader.ReadSByte() / (float)(Math.Pow(2, group.Divisor));
                    Z = reader.ReadSByte() / (float)(Math.Pow(2, group.Divisor));
                    break;

                case (int)Mdl0VertexFormat.UnsignedShort:
                    
                    // An unsigned short with divisor 8 covers 0 up to about 255.996, in steps of
                    // 1/256.
                    X = reader.ReadUInt16() / (float)(Math.Pow(2, group.Divisor));
                    Y = reader.ReadUInt16() / (float)(Math.Pow(2, group.Divisor));
                    Z = reader.ReadUInt16() / (float)(Math.Pow(2, group.Divisor));
                    break;

                case (int)Mdl0VertexFormat.SignedShort:

                    X = reader.ReadInt16() / (float)(Math.Pow(2, group.Divisor));
                    Y = reader.ReadInt16() / (float)(Math.Pow(2, group.Divisor));
                    Z = reader.ReadInt16() / (float)(Math.Pow(2, group.Divisor));
                    break;

                case (int)Mdl0VertexFormat.Float:

                    X = reader.ReadSingle();
                    Y = reader.ReadSingle();
                    Z = reader.ReadSingle();
                    break;

                default:
                    // An unknown format code throws before any byte is read, so the reader's
                    // position is unchanged.
                    throw new InvalidDataException();
           
            }
        }

        /// <summary>
        /// Decodes the same way as the group overload, but takes the format code and divisor
        /// directly for callers that have no group.
        /// </summary>
        public Mdl0Vertex(EndianBinaryReader reader, int type, int divisor)
        {

            switch (type)
            {

                case (int)Mdl0VertexFormat.UnsignedByte:


                    X = reader.ReadByte() / (float)(Math.Pow(2, divisor));
                    Y = reader.ReadByte() / (float)(Math.Pow(2, divisor));
                    Z = reader.ReadByte() / (float)(Math.Pow(2, divisor));
                    break;

                case (int)Mdl0VertexFormat.SignedByte:

                    X = reader.ReadSByte() / (float)(Math.Pow(2, divisor));
                    Y = reader.ReadSByte() / (float)(Math.Pow(2, divisor));
                    Z = reader.ReadSByte() / (float)(Math.Pow(2, divisor));
                    break;

                case (int)Mdl0VertexFormat.UnsignedShort:

                    X = reader.ReadUInt16() / (float)(Math.Pow(2, divisor));
                    Y = reader.ReadUInt16() / (float)(Math.Pow(2, divisor));
                    Z = reader.ReadUInt16() / (float)(Math.Pow(2, divisor));
                    break;

                case (int)Mdl0VertexFormat.SignedShort:

                    X = reader.ReadInt16() / (float)(Math.Pow(2, divisor));
                    Y = reader.ReadInt16() / (float)(Math.Pow(2, divisor));
                    Z = reader.ReadInt16() / (float)(Math.Pow(2, divisor));
                    break;

                case (int)Mdl0VertexFormat.Float:

                    X = reader.ReadSingle();
                    Y = reader.ReadSingle();
                    Z = reader.ReadSingle();
                    break;

                default:
                    throw new InvalidDataException();

            }
        }

        /// <summary>
        /// Writes X, Y, Z in that order, using the group's type and Divisor. This is the inverse of
        /// the reading constructors, and floats are written unscaled as they are read.
        /// </summary>
        public void Write(EndianBinaryWriter writer, Mdl0VertexGroup group)
        {

            switch (group.Type)
            {

                case (int)Mdl0VertexFormat.UnsignedByte:

                    // Multiplying by 2 to the power of Divisor and casting truncates toward zero:
                    // with Divisor 4, X = 2.53 scales to 40.48, is written as 40 and reads back as
                    // 2.5.
                    writer.Write((byte)(X * (Math.Pow(2, group.Divisor))));
                    writer.Write((byte)(Y * (Math.Pow(2, group.Divisor))));
                    writer.Write((byte)(Z * (Math.Pow(2, group.Divisor))));
                    break;

                case (int)Mdl0VertexFormat.SignedByte:
                    
                    writer.Write((sbyte)(X * (Math.Pow(2, group.Divisor))));
                    writer.Write((sbyte)(Y * (Math.Pow(2, group.Divisor))));
                    writer.Write((sbyte)(Z * (Math.Pow(2, group.Divisor))));
                    break;

                case (int)Mdl0VertexFormat.UnsignedShort:
                    
                    writer.Write((ushort)(X * (Math.Pow(2, group.Divisor))));
                    writer.Write((ushort)(Y * (Math.Pow(2, group.Divisor))));
                    writer.Write((ushort)(Z * (Math.Pow(2, group.Divisor))));
                    break;

                case (int)Mdl0VertexFormat.SignedShort:

                    // The cast is not clamped here, so a scaled value must already fall between
                    // -32768 and 32767 to be stored as intended.
                    writer.Write((short)(X * (Math.Pow(2, group.Divisor))));
                    writer.Write((short)(Y * (Math.Pow(2, group.Divisor))));
                    writer.Write((short)(Z * (Math.Pow(2, group.Divisor))));
                    break;

                case (int)Mdl0VertexFormat.Float:

                    writer.Write(X);
                    writer.Write(Y);
                    writer.Write(Z);
                    break;

                default:
                    // An unknown format code throws before anything is written, leaving the stream
                    // untouched.
                    throw new InvalidDataException();

            }

        }

        public Torribex.CTools.Models.Matrix3x1 ToMatrix()
        {
            // Builds a new Matrix3x1 from the current components, so later changes to this vertex
            // do not affect the returned value.
            return new Models.Matrix3x1(X, Y, Z);
        }
    }
}
