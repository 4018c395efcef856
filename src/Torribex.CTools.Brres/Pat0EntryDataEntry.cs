using System;


namespace Torribex.CTools.Brres {
    /// <summary>
    /// One frame of a texture-pattern animation: the frame, then the texture and palette indices.
    /// </summary>
    public class Pat0EntryDataEntry {
        public Single Frame { get; set; }
        public Int16 TextureIndex { get; set; }
        public Int16 PaletteIndex { get; set; }



        public Pat0EntryDataEntry(EndianBinaryReader reader) {
            Frame = reader.ReadSingle();
            TextureIndex = reader.ReadInt16();
            PaletteIndex = reader.ReadInt16();
        }


        public void Write(EndianBinaryWriter writer) {
            writer.Write(Frame);
            writer.Write(TextureIndex);
            writer.Write(PaletteIndex);
        }
    }
}
