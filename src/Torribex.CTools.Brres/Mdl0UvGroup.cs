using System;


namespace Torribex.CTools.Brres {
    /// <summary>
    /// The format of a group of texture coordinates, with the same types as <see cref="Mdl0VertexFormat"/>.
    /// </summary>
    public class Mdl0UvGroup {
        public Int32 Type { get; set; }
        public Int32 Divisor { get; set; }
    }
}
