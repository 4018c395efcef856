/*
 * Holds one 16-byte plane record: a float Length followed by six 16-bit fields. The reading
 * constructor and Write use the same field order, so a record round-trips unchanged. The empty
 * constructor leaves every field at zero.
 */
namespace Torribex.CTools.Kcl
{
    public class KclPlane
    {
        /// <summary>
        /// KclFile.InCube combines Length with the normals named by the index fields to rebuild two
        /// more corners from the vertex at VertexIndex.
        /// </summary>
        public float Length { get; set; }
        public ushort VertexIndex { get; set; }
        public ushort DirectionIndex { get; set; }
        public ushort NormalAIndex { get; set; }
        public ushort NormalBIndex { get; set; }
        public ushort NormalCIndex { get; set; }
        public ushort CollisionType { get; set; }

        public KclPlane(EndianBinaryReader reader)
        {
            this.Length = reader.ReadSingle();
            this.VertexIndex = reader.ReadUInt16();
            this.DirectionIndex = reader.ReadUInt16();
            this.NormalAIndex = reader.ReadUInt16();
            this.NormalBIndex = reader.ReadUInt16();
            this.NormalCIndex = reader.ReadUInt16();
            this.CollisionType = reader.ReadUInt16();
        }

        public KclPlane()
        {

        }

        public void Write(EndianBinaryWriter writer)
        {
            writer.Write(this.Length);
            writer.Write(this.VertexIndex);
            writer.Write(this.DirectionIndex);
            writer.Write(this.NormalAIndex);
            writer.Write(this.NormalBIndex);
            writer.Write(this.NormalCIndex);
            writer.Write(this.CollisionType);
        }
    }
}
