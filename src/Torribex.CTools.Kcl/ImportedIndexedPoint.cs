/*
 * Pairs a vertex index with a normal index, both starting at -1.
 */
namespace Torribex.CTools.Kcl
{
    class ImportedIndexedPoint
    {
        public int Vertex;
        public int Normal;

        public ImportedIndexedPoint()
        {
            // -1 marks an index that has not been set.
            Vertex = Normal = -1;
        }
    }
}
