namespace Torribex.CTools.Brres
{
    /// <summary>
    /// The format of a group of vertices: Type is a <see cref="Mdl0VertexFormat"/>, and integer
    /// values are scaled by 2^Divisor.
    /// </summary>
    public class Mdl0VertexGroup
    {
        public int Type { get; set; }
        public int Divisor { get; set; }
    }

    public enum Mdl0VertexFormat
    {
        UnsignedByte,
        SignedByte,
        UnsignedShort,
        SignedShort,
        Float
    }
}
