/*
 * Holds one texture coordinate pair as two floats and converts it to and from the packed form used
 * by a vertex data group. Reading picks an element type, reads U and then V in that type, and for
 * the four integer types divides each by 2 raised to the divisor, so the stored numbers act as
 * fixed-point values. Float data is read and written without the divisor. Write maps the pair back
 * the other way, and the Matrix2x1 constructor and ToMatrix move the pair to and from that type,
 * with X as U and Y as V.
 */
using System;
using System.IO;
using Torribex.CTools.Models;


namespace Torribex.CTools.Brres {
    public class Mdl0Uv {
        public Single U { get; set; }
        public Single V { get; set; }



        /// <summary>
        /// Leaves U and V at zero until the properties are set.
        /// </summary>
        public Mdl0Uv() {
        }


        public Mdl0Uv(Matrix2x1 uv) {
            U = uv.X;
            V = uv.Y;
        }


        /// <summary>
        /// Consumes 2, 4 or 8 bytes from the reader, depending on the type. For UnsignedByte with
        /// divisor 8, bytes 128 and 64 give 128 / 256 = 0.5 and 64 / 256 = 0.25. For SignedByte
        /// with divisor 6, 0xC0 reads as -64 and gives -1.0. A type outside the five cases throws
        /// InvalidDataException before any byte is read.
        /// </summary>
        public Mdl0Uv(EndianBinaryReader reader, Mdl0UvGroup group) {
            switch (group.Type) {
                case (int)Mdl0VertexFormat.UnsignedByte: {
                    U = reader.ReadByte() / (Single)Math.Pow(2.0, group.Divisor);
                    V = reader.ReadByte() / (Single)Math.Pow(2.0, group.Divisor);
                    break;
                }

                case (int)Mdl0VertexFormat.SignedByte: {
                    U = reader.ReadSByte() / (Single)Math.Pow(2.0, group.Divisor);
                    V = reader.ReadSByte() / (Single)Math.Pow(2.0, group.Divisor);
                    break;
                }

                // With divisor 14, 16384 reads as 1.0 and 65535 reads as about 3.99994.
                case (int)Mdl0VertexFormat.UnsignedShort: {
                    U = reader.ReadUInt16() / (Single)Math.Pow(2.0, group.Divisor);
                    V = reader.ReadUInt16() / (Single)Math.Pow(2.0, group.Divisor);
                    break;
                }

                case (int)Mdl0VertexFormat.SignedShort: {
                    U = reader.ReadInt16() / (Single)Math.Pow(2.0, group.Divisor);
                    V = reader.ReadInt16() / (Single)Math.Pow(2.0, group.Divisor);
                    break;
                }

                // Float ignores the divisor and takes the two 32-bit values as stored.
                case (int)Mdl0VertexFormat.Float: {
                    U = reader.ReadSingle();
                    V = reader.ReadSingle();
                    break;
                }

                default: throw new InvalidDataException();
            }
        }


        /// <summary>
        /// Decodes exactly as the group constructor does, but takes the type and divisor as plain
        /// numbers. The two switches are separate copies, so a change to a format has to be made in
        /// both of them and in Write.
        /// </summary>
        public Mdl0Uv(EndianBinaryReader reader, Int32 type, Int32 divisor) {
            switch (type) {
                case (int)Mdl0VertexFormat.UnsignedByte: {
                    U = reader.ReadByte() / (Single)Math.Pow(2.0, divisor);
                    V = reader.ReadByte() / (Single)Math.Pow(2.0, divisor);
                    break;
                }

                case (int)Mdl0VertexFormat.SignedByte: {
                    U = reader.ReadSByte() / (Single)Math.Pow(2.0, divisor);
                    V = reader.ReadSByte() / (Single)Math.Pow(2.0, divisor);
                    break;
                }

                case (int)Mdl0VertexFormat.UnsignedShort: {
                    U = reader.ReadUInt16() / (Single)Math.Pow(2.0, divisor);
                    V = reader.ReadUInt16() / (Single)Math.Pow(2.0, divisor);
                    break;
                }

                case (int)Mdl0VertexFormat.SignedShort: {
                    U = reader.ReadInt16() / (Single)Math.Pow(2.0, divisor);
                    V = reader.ReadInt16() / (Single)Math.Pow(2.0, divisor);
                    break;
                }

                case (int)Mdl0VertexFormat.Float: {
                    U = reader.ReadSingle();
                    V = reader.ReadSingle();
                    break;
                }

                default: throw new InvalidDataException();
            }
        }


        /// <summary>
        /// This reverses the reading constructor, floats as they are. The integer casts truncate
        /// toward zero, so U = 0.999 with divisor 8 writes 255 (from 255.74), which reads back as
        /// about 0.996. Values outside the target type's range are not clamped.
        /// </summary>
        public void Write(EndianBinaryWriter writer, Mdl0UvGroup group) {
            switch (group.Type) {
                case (int)Mdl0VertexFormat.UnsignedByte: {
                    // With divisor 8, U = 0.5 writes 128, which the reading constructors turn back
                    // into 0.5.
                    writer.Write((Byte)(U * Math.Pow(2.0, group.Divisor)));
                    writer.Write((Byte)(V * Math.Pow(2.0, group.Divisor)));
                    break;
                }

                case (int)Mdl0VertexFormat.SignedByte: {
                    writer.Write((SByte)(U * Math.Pow(2.0, group.Divisor)));
                    writer.Write((SByte)(V * Math.Pow(2.0, group.Divisor)));
                    break;
                }

                case (int)Mdl0VertexFormat.UnsignedShort: {
                    writer.Write((UInt16)(U * Math.Pow(2.0, group.Divisor)));
                    writer.Write((UInt16)(V * Math.Pow(2.0, group.Divisor)));
                    break;
                }

                case (int)Mdl0VertexFormat.SignedShort: {
                    writer.Write((Int16)(U * Math.Pow(2.0, group.Divisor)));
                    writer.Write((Int16)(V * Math.Pow(2.0, group.Divisor)));
                    break;
                }

                case (int)Mdl0VertexFormat.Float: {
                    writer.Write(U);
                    writer.Write(V);
                    break;
                }

                default: throw new InvalidDataException();
            }
        }


        /// <summary>
        /// Builds a new Matrix2x1 on each call from copies of the two floats, so changing the
        /// result does not change U or V.
        /// </summary>
        public Matrix2x1 ToMatrix() { return new Matrix2x1(U, V); }
    }
}
