/*
 * Describes a KCL editor plugin as one Tool that is built on the first read of ToolInfo.Tool.
 * SetupTool fetches the single KCL file format, then passes that same collection to GetEditors and
 * GetNewFiles. The format's match callback checks a four-byte signature. The editor's two
 * callbacks either open data as a KclToolInstance or draw a text-only preview. The editor created
 * inside GetEditors is kept in a static field so that CreateInstance can attach it to each
 * instance.
 */
using System;
using System.Text;
using System.Drawing;
using Torribex.CTools.Kcl.Properties;
using System.Collections.ObjectModel;

namespace Torribex.CTools.Kcl
{
    public static class ToolInfo
    {
        /// <summary>
        /// Stays null until the first Tool read; nothing here ever clears it.
        /// </summary>
        private static Tool _tool;
        public static Tool Tool
        {
            get
            {
                // Built on first access; later reads return the same Tool.
                if (_tool == null)
                    SetupTool();

                return _tool;
            }
        }

        private static void SetupTool()
        {
            // The editor and the new-file template share this one collection, so both refer to the
            // same FileFormat object.
            ReadOnlyCollection<FileFormat> formats = GetFormats();

            // GetEditors runs here, so kclEditor is set before CreateInstance can be called.
            _tool = new Tool("KCL Editor", Program.GetString("AssemblyDescription"), "Caltetro", new Version(1, 0, 0, 0), Resources.ApplicationIcon, GetEditors(formats), formats, GetNewFiles(formats));
        }

        private static ReadOnlyCollection<FileFormat> GetFormats()
        {
            return new ReadOnlyCollection<FileFormat>(new FileFormat[]
            {
                new FileFormat(Program.GetString("FormatNameKcl"), Program.GetString("FormatDescriptionKcl"), Program.GetString("FormatCategoryData"), Resources.ApplicationIcon, KclFormatMatch)
            });
        }

        static Editor kclEditor;

        private static ReadOnlyCollection<Editor> GetEditors(ReadOnlyCollection<FileFormat> formats)
        {
            return new ReadOnlyCollection<Editor>(new Editor[]
            {
                kclEditor = new Editor("KCL Editor", Program.GetString("AssemblyDescription"), "Caltetro", new Version(1, 0, 0, 0), Resources.ApplicationIcon, formats, CreateInstance, RenderPreview)
            });
        }

        private static ReadOnlyCollection<NewFile> GetNewFiles(ReadOnlyCollection<FileFormat> formats)
        {
            // formats[0] is the single KCL format built by GetFormats.
            return new ReadOnlyCollection<NewFile>(new NewFile[]
            {
                new NewFile(Program.GetString("FormatNameKcl"), "Untitled.kcl", Program.GetString("FormatDescriptionKcl"), Resources.ApplicationIcon, formats[0], Resources.FormatNewKcl)
            });
        }

        /// <summary>
        /// Scores 100 when the four bytes at offset are 00 00 00 3C, otherwise 0.
        /// </summary>
        private static int KclFormatMatch(string name, byte[] data, int offset)
        {
            // The length test comes first so data shorter than offset + 4 scores 0 instead of
            // throwing.
            if (data.Length >= offset + 4 && data[offset] == 0 && data[offset + 1] == 0 && data[offset + 2] == 0 && data[offset + 3] == 0x3c)
                return 100;

            // For example, offset 0 with data 00 00 00 3C 01 scores 100, while a three-byte array
            // scores 0.
            return 0;
        }

        private static EditorInstance CreateInstance(byte[] data, string name, EventHandler<SaveEventArgs> saveEvent, EventHandler closeEvent)
        {
            // Each call builds a new instance around the given bytes, and kclEditor links it back
            // to the one registered Editor.
            return new KclToolInstance(data, name, kclEditor, saveEvent, closeEvent);
        }

        private static void RenderPreview(byte[] data, Graphics graphics)
        {
            // The preview shows only the format description; data is never read.
            using (Font font = new Font("Courier New", 8))
            {
                graphics.DrawString(Program.GetString("FormatDescriptionKcl"), font, Brushes.Black, new Point(2, 2));
            }
        }
    }
}
