/*
 * Prints the tool's name, version and each format, then takes a file only when exactly one
 * argument is given; otherwise it uses the first new-file template and saves to that template's
 * FileName. A given file is scored by every format, and the program exits with 1 when all of them
 * score 0. Otherwise it writes a 160x20 PNG preview beside the file. The first editor then gets
 * the data and two callbacks: saving writes the bytes back to the path, and closing ends the
 * message loop so Main returns 0.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Torribex.CTools;
using Torribex.CTools.Kcl;

namespace KclHost
{
    /// <summary>
    /// Does the host's part in loading the KCL editor as a plug-in: reads ToolInfo.Tool, scores
    /// and previews the file, then opens the editor on it; saves go to the file, and closing the
    /// file ends the program.
    /// </summary>
    static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Tool tool = ToolInfo.Tool;
            Console.WriteLine("{0} {1}", tool.Name, tool.Version);
            foreach (FileFormat format in tool.Formats)
            {
                Console.WriteLine("  {0}: {1}", format.Name, format.Description);
            }

            string path;
            byte[] data;
            if (args.Length == 1)
            {
                path = args[0];
                data = File.ReadAllBytes(path);

                int score = 0;
                foreach (FileFormat format in tool.Formats)
                {
                    // Keeps the highest score over all formats, so scores of 0 and 40 give 40 and
                    // the file is accepted.
                    score = Math.Max(score, format.Match(Path.GetFileName(path), data, 0));
                }
                if (score == 0)
                {
                    Console.WriteLine("{0} is not a KCL file: its match score is 0.", path);
                    return 1;
                }

                // Replaces the extension, so course.kcl gets course.png in the same folder, and
                // Save overwrites any file already there.
                string preview = Path.ChangeExtension(path, ".png");
                using (Bitmap bitmap = new Bitmap(160, 20))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // A new Bitmap starts fully transparent, so the white fill gives the preview
                    // an opaque background to draw on.
                    graphics.Clear(Color.White);
                    tool.Editors[0].RenderPreview(data, graphics);
                    bitmap.Save(preview, ImageFormat.Png);
                }
                Console.WriteLine("Match score {0}, preview in {1}", score, preview);
            }
            else
            {
                path = tool.NewFiles[0].FileName;
                data = tool.NewFiles[0].Data;
            }

            // Saved is set only after WriteAllBytes returns, so a write that throws leaves it
            // unset; Application.Exit in the close callback is what ends the Run below.
            tool.Editors[0].CreateInstance(data, Path.GetFileName(path), (sender, e) =>
            {
                File.WriteAllBytes(path, e.Data);
                e.Saved = true;
                Console.WriteLine("Saved {0}", path);
            }, (sender, e) => Application.Exit());

            // Runs the message loop with no main form, so only the editor's close callback stops
            // it; without this call Main would return at once.
            Application.Run();
            return 0;
        }
    }
}
