/*
 * Holds the fixed-size header at the start of a KCL collision file. The constructor reads the
 * fields in order and rejects section offsets that are out of sequence. Write emits the same
 * fields in the same order. KclFile requires at least 60 bytes before calling the constructor, and
 * on save it places vertex data at offset 60.
 */
using System.IO;
using Torribex.CTools.Models;

namespace Torribex.CTools.Kcl
{
    public class KclHeader
    {
        public int VertexSectionOffset { get; set; }
        public int NormalSectionOffset { get; set; }
        public int PlanarSectionOffset { get; set; }
        public int OctreeSectionOffset { get; set; }

        public float Unknown10 { get; set; }
        public Matrix3x1 OctreeStart { get; set; }
        /// <summary>
        /// KclFile derives the number of top-level octree cells from these masks and the shift. For
        /// example, a mask of ~8191 with shift 12 gives (8191 &gt;&gt; 12) + 1 = 2 cells per axis,
        /// so 8 cells in all.
        /// </summary>
        public int PositionMaskX { get; set; }
        public int PositionMaskY { get; set; }
        public int PositionMaskZ { get; set; }
        public int PositionShift { get; set; }
        public int PositionShiftY { get; set; }
        public int PositionShiftZ { get; set; }
        public float Unknown38 { get; set; }

        public KclHeader(EndianBinaryReader reader)
        {
            this.VertexSectionOffset = reader.ReadInt32();
            this.NormalSectionOffset = reader.ReadInt32();
            this.PlanarSectionOffset = reader.ReadInt32();
            this.OctreeSectionOffset = reader.ReadInt32();

            this.Unknown10 = reader.ReadSingle();
            this.OctreeStart = new Matrix3x1(reader);
            this.PositionMaskX = reader.ReadInt32();
            this.PositionMaskY = reader.ReadInt32();
            this.PositionMaskZ = reader.ReadInt32();
            this.PositionShift = reader.ReadInt32();
            this.PositionShiftY = reader.ReadInt32();
            this.PositionShiftZ = reader.ReadInt32();
            this.Unknown38 = reader.ReadSingle();

            // The plane offset points 16 bytes before the first stored plane, so it is compared
            // with 16 added. With vertex 60 and normal 84, any plane offset from 68 up to the
            // octree offset minus 16 passes.
            if (this.VertexSectionOffset > this.NormalSectionOffset) { throw new InvalidDataException(); }
            if (this.NormalSectionOffset > this.PlanarSectionOffset + 16) { throw new InvalidDataException(); }
            if (this.PlanarSectionOffset + 16 > this.OctreeSectionOffset) { throw new InvalidDataException(); }
        }

        /// <summary>
        /// KclFile.Save overwrites the four offsets before calling this, so loaded offsets are
        /// never written back.
        /// </summary>
        public void Write(EndianBinaryWriter writer)
        {
            writer.Write(this.VertexSectionOffset);
            writer.Write(this.NormalSectionOffset);
            writer.Write(this.PlanarSectionOffset);
            writer.Write(this.OctreeSectionOffset);

            writer.Write(this.Unknown10);
            this.OctreeStart.Write(writer);
            writer.Write(this.PositionMaskX);
            writer.Write(this.PositionMaskY);
            writer.Write(this.PositionMaskZ);
            writer.Write(this.PositionShift);
            writer.Write(this.PositionShiftY);
            writer.Write(this.PositionShiftZ);
            writer.Write(this.Unknown38);
        }
    }
}
