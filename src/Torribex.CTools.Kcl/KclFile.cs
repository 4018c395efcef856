using System;
using System.IO;
using System.Collections.ObjectModel;
using Torribex.CTools.Models;

namespace Torribex.CTools.Kcl
{
    /// <summary>
    /// Holds a collision file as four flat sections (vertices, normals, planes, octree) behind a
    /// 60-byte header; offsets in the header are relative to where the file starts in the stream.
    /// </summary>
    public class KclFile : IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Gets or sets the size of the last file read or written.
        /// </summary>
        public int Size { get; set; }
        /// <summary>
        /// Gets or sets the name of the current KCL.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the KCL has been modified since loading/exporting.
        /// </summary>
        public bool Changed { get; set; }

        /// <summary>
        /// Gets the header of the KCL.
        /// </summary>
        public KclHeader KclHeader { get; private set; }

        /// <summary>
        /// Gets the vertex data of the KCL.
        /// </summary>
        public Collection<Matrix3x1> VertexData { get; private set; }

        /// <summary>
        /// Gets the normal data of the KCL.
        /// </summary>
        public Collection<Matrix3x1> NormalData { get; private set; }

        /// <summary>
        /// Gets the planar data of the KCL.
        /// </summary>
        public Collection<KclPlane> PlanarData { get; private set; }

        /// <summary>
        /// Gets the octree data of the KCL.
        /// </summary>
        public KclOctreeNode OctreeData { get; private set; }

        /// <summary>
        /// Initializes a new <see cref="KclFile"/> from a <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <exception cref="InvalidDataException">The stream doesn't contain a valid KCL.</exception>
        public KclFile(Stream stream)
        {
            EndianBinaryReader reader;
            long start;

            reader = new EndianBinaryReader(stream);
            start = reader.BaseStream.Position;
            // 60 bytes is the fixed header size, so anything shorter cannot hold even the header.
            if (reader.BaseStream.Length < 60) { throw new InvalidDataException(); }
            KclHeader = new KclHeader(reader);
            if(reader.BaseStream.Length < KclHeader.OctreeSectionOffset) { throw new InvalidDataException(); }

            // Initialize data collections
            VertexData = new Collection<Matrix3x1>();
            NormalData = new Collection<Matrix3x1>();
            PlanarData = new Collection<KclPlane>();

            // Read vertex data
            reader.BaseStream.Seek(KclHeader.VertexSectionOffset + start, SeekOrigin.Begin);
            // Each vertex is three 4-byte floats, 12 bytes, so the gap between the two offsets
            // gives the count.
            for (int x = 0; x < (KclHeader.NormalSectionOffset - KclHeader.VertexSectionOffset) / 12; x++)
            {
                VertexData.Add(new Matrix3x1(reader));
            }

            // Read normal data
            reader.BaseStream.Seek(KclHeader.NormalSectionOffset + start, SeekOrigin.Begin);
            // PlanarSectionOffset points 16 bytes before the first plane, so normals run up to
            // PlanarSectionOffset + 16; e.g. normals at 84 and planes at 104 give (120 - 84) / 12
            // = 3 normals.
            for (int x = 0; x < (KclHeader.PlanarSectionOffset + 16 - KclHeader.NormalSectionOffset) / 12; x++)
            {
                NormalData.Add(new Matrix3x1(reader));
            }

            // Read plane data
            reader.BaseStream.Seek(KclHeader.PlanarSectionOffset + start + 16, SeekOrigin.Begin);
            // Planes are 16 bytes each and start 16 bytes after PlanarSectionOffset, hence the
            // loop starting at 1; e.g. planes at 104 and octree at 200 give 96 / 16 - 1 = 5
            // planes.
            for (int x = 1; x < (KclHeader.OctreeSectionOffset - KclHeader.PlanarSectionOffset) / 16; x++)
            {
                PlanarData.Add(new KclPlane(reader));
            }

            // Read octree data
            int totalNodes;
            // Each axis has (~mask >> shift) + 1 top-level cells; e.g. mask ~8191 with shift 12
            // gives 1 + 1 = 2 per axis, 8 root nodes.
            totalNodes =
            (((~KclHeader.PositionMaskX >> KclHeader.PositionShift) + 1) *
            ((~KclHeader.PositionMaskY >> KclHeader.PositionShift) + 1) *
            ((~KclHeader.PositionMaskZ >> KclHeader.PositionShift) + 1));
            // No seek here: the octree is read from where the plane loop stopped, which is
            // OctreeSectionOffset when the plane section is a whole number of 16-byte records.
            OctreeData = new KclOctreeNode(reader, totalNodes);

            // Counts everything from the start position to the end of the stream, not just the
            // parsed sections.
            this.Size = (int)(reader.BaseStream.Length - start);
        }

        /// <summary>
        /// Saves the KCL to a specified stream.
        /// </summary>
        /// <param name="stream">The stream to write to.</param>
        public void Save(ReportProgressDelegate progressHandler, Stream stream)
        {
            EndianBinaryWriter writer;
            long start;

            // Calculate section offsets
            start = stream.Position;
            writer = new EndianBinaryWriter(stream);
            // Sections are laid out back to back right after the 60-byte header.
            this.KclHeader.VertexSectionOffset = 60;
            this.KclHeader.NormalSectionOffset = this.KclHeader.VertexSectionOffset + this.VertexData.Count * 12;
            // The minus 16 matches the reader's convention that this offset sits 16 bytes before
            // the first plane; e.g. normals at 84 with 3 normals give 84 + 36 - 16 = 104.
            this.KclHeader.PlanarSectionOffset = this.KclHeader.NormalSectionOffset + this.NormalData.Count * 12 - 16;
            // Adds back the 16 bytes so the octree follows the last plane; e.g. 104 + 5 * 16 + 16
            // = 200.
            this.KclHeader.OctreeSectionOffset = this.KclHeader.PlanarSectionOffset + this.PlanarData.Count * 16 + 16;

            // Write to the stream
            this.KclHeader.Write(writer);
            // Write geometry data
            progressHandler(0, Program.GetString("ProgressWritingGeometry"));
            for (int x = 0; x < this.VertexData.Count; x++)
            {
                this.VertexData[x].Write(writer);
            }
            for (int x = 0; x < this.NormalData.Count; x++)
            {
                this.NormalData[x].Write(writer);
            }
            for (int x = 0; x < this.PlanarData.Count; x++)
            {
                this.PlanarData[x].Write(writer);
            }
            // Write octree data
            progressHandler(10, Program.GetString("ProgressWritingOctree"));
            // The octree writer reports progress from 10 to 100 in two halves, one per pass.
            this.OctreeData.Write(progressHandler, writer);
            progressHandler(100, Program.GetString("ProgressWritingOctree"));
            this.Size = (int)(writer.BaseStream.Length - start);
        }

        /// <summary>
        /// Regenerates the octree data of the KCL.
        /// </summary>
        /// <param name="minimum">Specifies the coordinate of the vertex with the lowest X, Y, and Z values.</param>
        /// <param name="maximum">Specifies the coordinate of the vertex with the highest X, Y, and Z values.</param>
        public void RegenerateGrid(ReportProgressDelegate progressHandler, Matrix3x1 minimum, Matrix3x1 maximum)
        {
            progressHandler(0, Program.GetString("ProgressGeneratingGrid"));
            // -1 marks the size as unknown until the next save or load.
            this.Size = -1;

            // With no planes the grid is a 2x2x2 block of empty leaves: mask ~1 with shift 0 gives
            // (1 >> 0) + 1 = 2 cells per axis, matching the 8 nodes added.
            if (PlanarData.Count == 0)
            {
                this.KclHeader.OctreeStart = new Matrix3x1(0);
                this.KclHeader.PositionMaskX = ~((1 << 1) - 1);
                this.KclHeader.PositionMaskY = ~((1 << 1) - 1);
                this.KclHeader.PositionMaskZ = ~((1 << 1) - 1);
                this.KclHeader.PositionShift = 0;
                this.KclHeader.PositionShiftY = 1;
                this.KclHeader.PositionShiftZ = 2;
                this.OctreeData.Dispose();
                this.OctreeData = new KclOctreeNode();
                for (int x = 0; x < 8; x++)
                {
                    this.OctreeData.Nodes.Add(new KclOctreeNode());
                }
                return;
            }

            // Planes are stored one up in 16 bits, so more than 65535 fail instead of wrapping.
            if (this.PlanarData.Count > ushort.MaxValue)
                throw new InvalidOperationException();

            this.OctreeData.Dispose();
            this.OctreeData = new KclOctreeNode();
            // A ushort counter only ends because the check above keeps Count at or below 65535.
            for (ushort x = 0; x < this.PlanarData.Count; x++)
            {
                this.OctreeData.Data.Add(x);
            }

            // The box is widened by 997 on every side before the cube is sized.
            minimum -= new Matrix3x1(997);
            maximum += new Matrix3x1(997);
            int length;
            int bits;
            // Truncates the longest padded side to an int; the loop then counts its bits.
            length = (int)Math.Max(Math.Max((maximum.X - minimum.X), (maximum.Y - minimum.Y)), (maximum.Z - minimum.Z));
            bits = 0;
            while (length > 0)
            {
                length >>= 1;
                bits++;
            }
            // The cube side is 1 << bits, the smallest power of two above length; e.g. length 5000
            // gives bits 13, side 8192, shift 12 and mask ~8191, which yields a 2x2x2 root grid.
            this.KclHeader.PositionShift = bits - 1;
            this.KclHeader.PositionMaskX = this.KclHeader.PositionMaskY = this.KclHeader.PositionMaskZ = ~((1 << bits) - 1);
            this.KclHeader.PositionShiftY = 1;
            this.KclHeader.PositionShiftZ = 2;
            this.KclHeader.OctreeStart = minimum;

            // The root starts with every plane index; DivideCube hands them to the eight children
            // and empties the root.
            DivideCube(this.OctreeData, minimum, minimum + new Matrix3x1(1 << bits), 0);
        }

        /// <summary>
        /// Children are added with X varying fastest, then Y, then Z, so the child index is x + 2y
        /// + 4z; the parent's list is cleared because only leaves carry plane lists.
        /// </summary>
        private void DivideCube(KclOctreeNode cube, Matrix3x1 start, Matrix3x1 end, int depth)
        {
            Matrix3x1 size;
            size = (end - start) / 2;

            cube.Nodes.Add(CreateCube(cube.Data, start, size, depth + 1));
            cube.Nodes.Add(CreateCube(cube.Data, start + new Matrix3x1(size.X, 0, 0), size, depth + 1));
            cube.Nodes.Add(CreateCube(cube.Data, start + new Matrix3x1(0, size.Y, 0), size, depth + 1));
            cube.Nodes.Add(CreateCube(cube.Data, start + new Matrix3x1(size.X, size.Y, 0), size, depth + 1));
            cube.Nodes.Add(CreateCube(cube.Data, start + new Matrix3x1(0, 0, size.Z), size, depth + 1));
            cube.Nodes.Add(CreateCube(cube.Data, start + new Matrix3x1(size.X, 0, size.Z), size, depth + 1));
            cube.Nodes.Add(CreateCube(cube.Data, start + new Matrix3x1(0, size.Y, size.Z), size, depth + 1));
            cube.Nodes.Add(CreateCube(cube.Data, start + new Matrix3x1(size.X, size.Y, size.Z), size, depth + 1));
            cube.Data.Clear();
        }

        private KclOctreeNode CreateCube(Collection<ushort> planes, Matrix3x1 start, Matrix3x1 size, int depth)
        {
            KclOctreeNode node;
            Matrix3x1 end;

            end = start + size;
            node = new KclOctreeNode();
            for (int x = 0; x < planes.Count; x++)
            {
                if (InCube(planes[x], start, end))
                {
                    node.Data.Add(planes[x]);
                }
            }

            // Stops splitting at depth 10, at 8 or fewer planes, or once the side is 512 or less;
            // only X is checked because every cube is equal-sided.
            if (depth < 10 && node.Data.Count > 8 && end.X - start.X > 512)
            {
                DivideCube(node, start, end, depth);
            }
            
            return node;
        }

        private bool InCube(ushort plane, Matrix3x1 start, Matrix3x1 end)
        {
            Matrix3x1 a;
            Matrix3x1 b;
            Matrix3x1 c;

            Matrix3x1 min = new Matrix3x1(float.PositiveInfinity);
            Matrix3x1 max = new Matrix3x1(float.NegativeInfinity);

            // The other two corners are rebuilt from the plane's normals and Length; a zero dot
            // product in the division gives infinite or NaN coordinates.
            a = this.VertexData[this.PlanarData[plane].VertexIndex];
            b = this.NormalData[this.PlanarData[plane].DirectionIndex].Cross(this.NormalData[this.PlanarData[plane].NormalAIndex]);
            b = a + (b * this.PlanarData[plane].Length / b.Dot(this.NormalData[this.PlanarData[plane].NormalCIndex]));
            c = this.NormalData[this.PlanarData[plane].NormalBIndex].Cross(this.NormalData[this.PlanarData[plane].DirectionIndex]);
            c = a + (c * this.PlanarData[plane].Length / c.Dot(this.NormalData[this.PlanarData[plane].NormalCIndex]));

            a.MinMax(min, max);
            b.MinMax(min, max);
            c.MinMax(min, max);

            // The cube is grown by 512 on each side, so a plane near a face is kept in both
            // neighbouring cells.
            if (max.X < start.X - 512 || min.X > end.X + 512) { return false; }
            if (max.Y < start.Y - 512 || min.Y > end.Y + 512) { return false; }
            if (max.Z < start.Z - 512 || min.Z > end.Z + 512) { return false; }

            return true;
        }

        /// <summary>
        /// Releases all resources used by this <see cref="KclFile"/>.
        /// </summary>
        public void Dispose()
        {
            // A second call does nothing.
            if (!_disposed)
            {
                this.OctreeData.Dispose();
                this.VertexData.Clear();
                this.NormalData.Clear();
                this.PlanarData.Clear();
                _disposed = true;
            }
        }
    }
}
