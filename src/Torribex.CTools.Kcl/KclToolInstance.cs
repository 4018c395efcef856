/*
 * Runs a Windows Forms window around one KclFile at a time, either standalone from a disk path or
 * embedded with byte data from an Editor. Every load goes through Close first, which asks to save
 * unsaved changes, and then builds a KclFile from a stream. Saving serializes the file into a
 * MemoryStream on the main window's shared BackgroundWorker. The completion handler then either
 * writes those bytes to the chosen path or passes them to OnSave. Each background task adds its
 * handlers just before it starts and removes them when it completes, so one worker serves saving
 * and importing in turn. OBJ import turns each mapped triangle into a KclPlane with shared vertex
 * and normal indices, then rebuilds the grid over the model's bounds.
 */
using Torribex.CTools.Models;
using System;
using System.Windows.Forms;
using Torribex.CTools.Brres.ObjModel;
using System.ComponentModel;
using System.IO;
using Torribex.CTools.Kcl.Properties;
using System.Globalization;
using System.Collections.ObjectModel;

namespace Torribex.CTools.Kcl
{
    /// <summary>
    /// Owns the main window and the loaded KclFile. Loaded is true exactly while Kcl is non-null,
    /// and IsEditor is true when an Editor was passed in, which sends saves to OnSave instead of to
    /// disk.
    /// </summary>
    public class KclToolInstance : EditorInstance, IDisposable
    {
        // Management

        private bool disposed = false;

        /// <summary>
        /// Standalone entry with no Editor, so IsEditor is false. A single argument is opened as a
        /// path; zero or several arguments leave the window empty.
        /// </summary>
        public KclToolInstance(string[] args)
            : base(null, null, null)
        {
            SetupForm();

            if (args.Length == 1)
            {
                OpenFile(args[0]);
                MainWindow.UpdateInterface();
            }
        }

        /// <summary>
        /// Embedded entry: the bytes are wrapped in a MemoryStream, which Open closes after
        /// parsing. There is never a path here, and IsEditor is true, so every save goes through
        /// SaveEditor.
        /// </summary>
        public KclToolInstance(byte[] data, string name, Editor editor, EventHandler<SaveEventArgs> saveEvent, EventHandler closeEvent)
            : base(data, saveEvent, closeEvent)
        {
            _editor = editor;

            SetupForm();
            Open(new MemoryStream(data), name);

            Kcl.Name = name;
            MainWindow.UpdateInterface();
        }

        /// <summary>
        /// The finalizer passes false, so it only drops references and leaves the window and file
        /// to their own finalizers.
        /// </summary>
        ~KclToolInstance()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the window and file now and suppresses the finalizer, which then has nothing
        /// left to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The body runs once; later calls find disposed set and do nothing. Managed objects are
        /// disposed only on the Dispose() path, never from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (MainWindow != null)
                    {
                        MainWindow.Dispose();
                    }

                    if (Loaded)
                    {
                        Kcl.Dispose();
                    }
                }

                MainWindow = null;
                Kcl = null;

                disposed = true;
            }
        }

        /// <summary>
        /// Returns false and keeps the window open when the user cancels the save prompt or the
        /// requested save does not clear Changed; in editor mode Close has already raised OnClose
        /// by the time the window closes.
        /// </summary>
        public override bool CloseEditor()
        {
            if (!Close())
            {
                return false;
            }

            MainWindow.Close();

            return true;
        }

        // Setup

        private void SetupForm()
        {
            // The window is created and shown before any file is loaded, because Open, Close and
            // the save handlers use MainWindow.Text as the message box title and need its dialogs
            // and worker.
            MainWindow = new FormMain(this);
            MainWindow.Show();
        }

        // Main Form

        internal FormMain MainWindow { get; private set; }

        // Program Data

        internal bool IsEditor
        {
            get
            {
                // Only the editor constructor sets _editor, so this tells the two hosting modes
                // apart.
                return (_editor != null);
            }
        }

        internal bool Loaded
        {
            get
            {
                return (Kcl != null);
            }
        }

        internal KclFile Kcl { get; set; }
        private Editor _editor;
        private string path;

        public override Editor Editor
        {
            get { return _editor; }
        }

        /// <summary>
        /// Returns true when nothing is loaded or the file was released, and false when the user
        /// cancels or a requested save leaves Changed set. Callers must check the result before
        /// loading anything else.
        /// </summary>
        internal bool Close()
        {
            if (Loaded)
            {
                // Ask to save if changed.
                if (Kcl.Changed)
                {
                    DialogResult result = MessageBox.Show(Program.GetString("MessageFileClose", Kcl.Name), MainWindow.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        // In editor mode SaveAs always returns true here, so the Changed check
                        // after the wait is what detects a failed or refused save.
                        if (!SaveAs())
                        {
                            return false;
                        }

                        // The save runs in the background; the data is freed only once it is done.
                        while (MainWindow.mainBackgroundWorker.IsBusy)
                        {
                            // Messages must be pumped because the worker raises RunWorkerCompleted
                            // on this UI thread; a blocking wait would never let the completion
                            // handler run, and IsBusy would stay true.
                            Application.DoEvents();
                        }

                        // A save that failed or was refused leaves Changed set, and the file open.
                        if (Kcl.Changed)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        Kcl.Changed = false;
                    }
                }

                // Free data.
                Kcl.Dispose();
                // Setting Kcl to null makes Loaded false, so a second Close, such as the one Open
                // makes after OpenFile, returns at once and keeps the path OpenFile has just set.
                Kcl = null;

                // Clear path.
                path = null;

                // In editor mode, releasing the file also closes the hosting editor through
                // OnClose.
                if (IsEditor)
                {
                    // Close editor.
                    OnClose();
                }
            }

            return true;
        }

        internal void NewFile()
        {
            // A new file is parsed from a built-in template resource, so it goes through the same
            // Close prompt and KclFile constructor as any other file.
            Open(new MemoryStream(Resources.FormatNewKcl), "Untitled.kcl");

            // Clearing the path makes the first Save ask for a location instead of overwriting the
            // last file opened.
            path = null;
        }

        internal bool Save()
        {
            // Both entry points share the worker-based save. In editor mode there is no path, so
            // Save and SaveAs behave the same.
            return (IsEditor ? SaveEditor() : SaveFile());
        }

        internal bool SaveAs()
        {
            return (IsEditor ? SaveEditor() : SaveFileAs());
        }

        internal bool SaveEditor()
        {
            // The stream is handed to the worker as its argument and comes back as its result;
            // SaveEditorWorkCompleted turns it into a byte array and closes it.
            MemoryStream temp = new MemoryStream();
            MainWindow.SetTask(Program.GetString("StatusFileSaving"));
            // Handlers are added just before the run and removed by the completion handler, so the
            // shared worker carries only the current task's handlers.
            MainWindow.mainBackgroundWorker.DoWork += SaveFileWorker;
            MainWindow.mainBackgroundWorker.RunWorkerCompleted += SaveEditorWorkCompleted;
            MainWindow.mainBackgroundWorker.RunWorkerAsync(temp);
            // Returns true as soon as the save starts; success only shows later, as a cleared
            // Changed flag.
            return true;
        }

        internal bool SaveFile()
        {
            // Without a path the Save As dialog is used instead; SaveFileAs sets the path and
            // calls back here.
            if (string.IsNullOrEmpty(path))
            {
                return SaveFileAs();
            }

            MemoryStream temp = new MemoryStream();
            MainWindow.SetTask(Program.GetString("StatusFileSaving"));
            MainWindow.mainBackgroundWorker.DoWork += SaveFileWorker;
            MainWindow.mainBackgroundWorker.RunWorkerCompleted += SaveFileWorkCompleted;
            MainWindow.mainBackgroundWorker.RunWorkerAsync(temp);
            return true;
        }

        private void SaveFileWorker(object sender, DoWorkEventArgs e)
        {
            // The result is set before saving so the completion handler can reach the stream; if
            // Save throws, e.Error is set and the handler does not use the stream.
            e.Result = e.Argument;
            // Runs on the worker thread, with the worker's ReportProgress passed in as the
            // progress callback.
            Kcl.Save(MainWindow.mainBackgroundWorker.ReportProgress, (MemoryStream)e.Argument);
        }

        private void SaveFileWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed serialization writes nothing to disk and leaves Changed as it was.
            if (e.Error != null)
            {
                MessageBox.Show(Program.GetString("MessageErrorSave", e.Error.Message), MainWindow.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MemoryStream temp = (MemoryStream)e.Result;
                FileStream fileStream = null;

                try
                {
                    // FileMode.Create truncates an existing file, so serializing fully in memory
                    // first keeps the old file intact when serialization fails.
                    fileStream = new FileStream(path, FileMode.Create);

                    // Rewinding makes the copy start at the first byte, whatever position Save
                    // left the stream at.
                    temp.Seek(0, SeekOrigin.Begin);
                    temp.CopyTo(fileStream);

                    // Changed is cleared only after the copy succeeds, and this is what Close
                    // checks after it waits for the save.
                    Kcl.Changed = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Program.GetString("MessageErrorSave", ex.Message), MainWindow.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }

                    temp.Close();
                }
            }

            // Removing both handlers stops a later save or import from also running this save's
            // handlers.
            MainWindow.mainBackgroundWorker.DoWork -= SaveFileWorker;
            MainWindow.mainBackgroundWorker.RunWorkerCompleted -= SaveFileWorkCompleted;
            MainWindow.TaskCompleted();
        }

        private void SaveEditorWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(Program.GetString("MessageErrorSave", e.Error.Message), MainWindow.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MemoryStream temp = (MemoryStream)e.Result;

                try
                {
                    // OnSave's result decides the flag: true clears Changed, false leaves it as it
                    // was, and a Changed that was already false stays false.
                    Kcl.Changed &= !OnSave(temp.ToArray());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Program.GetString("MessageErrorSave", ex.Message), MainWindow.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    temp.Close();
                }
            }

            MainWindow.mainBackgroundWorker.DoWork -= SaveFileWorker;
            MainWindow.mainBackgroundWorker.RunWorkerCompleted -= SaveEditorWorkCompleted;
            MainWindow.TaskCompleted();
        }

        /// <summary>
        /// Returns false on cancel without touching the path; otherwise the chosen file name also
        /// becomes the display name before the save starts.
        /// </summary>
        internal bool SaveFileAs()
        {
            // Request path.
            if (MainWindow.FileSaveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            path = MainWindow.FileSaveFileDialog.FileName;
            Kcl.Name = Path.GetFileName(path);

            return SaveFile();
        }

        /// <summary>
        /// Loads nothing and leaves the current file open when Close is refused. On a parse error
        /// Kcl ends up null, so nothing is loaded; whenever Close succeeds, the stream is closed.
        /// </summary>
        internal void Open(Stream data, string name)
        {
            // Close current file.
            if (!Close())
            {
                return;
            }

            try
            {
                Kcl = new KclFile(data);
                Kcl.Name = name;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Program.GetString("MessageErrorLoad", ex.Message), MainWindow.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Kcl = null;
            }
            finally
            {
                data.Close();
            }
        }

        internal void OpenFile()
        {
            // Cancelling the dialog leaves the current file untouched.
            if (MainWindow.FileOpenFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            OpenFile(MainWindow.FileOpenFileDialog.FileName);
        }

        internal void OpenFile(string path)
        {
            // Close runs before the stream is opened, so the save prompt appears even if the new
            // file then fails to open.
            if (!Close())
            {
                return;
            }

            FileStream fileStream = null;

            try
            {
                fileStream = new FileStream(this.path = path, FileMode.Open, FileAccess.Read);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Program.GetString("MessageErrorLoad", ex.Message), MainWindow.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (fileStream != null)
                {
                    fileStream.Close();
                }

                return;
            }

            // Open calls Close again, but nothing is loaded by now, so that Close returns true
            // without clearing the path set above.
            Open(fileStream, Path.GetFileName(path));
        }

        public void ImportObj()
        {
            // Both dialogs run on the UI thread and are handed to the worker as an object array,
            // whose order ImportObjWorker relies on: OBJ importer first, polygon type second.
            FormObjImporter objForm = new FormObjImporter();
            if (objForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // The mapping form gets the parsed model and the OBJ file's base name, the same name
            // the worker uses as the material for faces before any g or o line.
            FormPolygonType typeForm = new FormPolygonType(objForm.Model, Path.GetFileNameWithoutExtension(objForm.Path));
            if (typeForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            MainWindow.SetTask(Program.GetString("StatusFileImporting"));
            MainWindow.mainBackgroundWorker.DoWork += ImportObjWorker;
            MainWindow.mainBackgroundWorker.RunWorkerCompleted += ImportObjWorkCompleted;
            MainWindow.mainBackgroundWorker.RunWorkerAsync(new object[] { objForm, typeForm });
        }

        private void ImportObjWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(Program.GetString("MessageErrorImport", e.Error.Message), MainWindow.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            MainWindow.mainBackgroundWorker.DoWork -= ImportObjWorker;
            MainWindow.mainBackgroundWorker.RunWorkerCompleted -= ImportObjWorkCompleted;
            MainWindow.TaskCompleted();
            // Changed is set even when the import failed, because the worker empties the vertex,
            // normal and plane lists before it can fail, so the data may already differ from what
            // was saved.
            Kcl.Changed = true;
        }

        /// <summary>
        /// Runs on the worker thread. Lines are read in file order, so relative face indices
        /// resolve against the vertices and normals read so far. Each mapped triangle becomes one
        /// KclPlane, and afterwards the grid is rebuilt over the bounds of every v line, whether or
        /// not a mapped face uses it.
        /// </summary>
        internal void ImportObjWorker(object sender, DoWorkEventArgs e)
        {
            MainWindow.mainBackgroundWorker.ReportProgress(0, Program.GetString("ProgressParsingFile"));

            // Get data.
            FormObjImporter objForm = (FormObjImporter)((object[])e.Argument)[0];
            FormPolygonType typeForm = (FormPolygonType)((object[])e.Argument)[1];
            ModelObj model = objForm.Model;
            ModelObjCaps modelCaps = new ModelObjCaps(model);

            Collection<Matrix3x1> vertices = new Collection<Matrix3x1>();
            Collection<Matrix3x1> normals = new Collection<Matrix3x1>();
            // Holds the corners of the current face only; it is cleared after each plane is
            // generated.
            Collection<ImportedIndexedPoint> points = new Collection<ImportedIndexedPoint>();
            // Seeded with opposite infinities, so any real coordinate is below minimum and above
            // maximum.
            Matrix3x1 minimum = new Matrix3x1(float.PositiveInfinity);
            Matrix3x1 maximum = new Matrix3x1(float.NegativeInfinity);
            string material;

            // Reset arrays.
            Kcl.VertexData.Clear();
            // Import replaces all existing geometry. The lists are emptied before parsing, so an
            // import that fails partway keeps only what was built before the failure.
            Kcl.NormalData.Clear();
            Kcl.PlanarData.Clear();

            // Add each triangle.
            material = Path.GetFileNameWithoutExtension(objForm.Path);
            // The material starts as the OBJ file's base name and is replaced by each g or o
            // line's argument; faces are kept only while it is a key of the type mapping.
            for (int i = 0; i < model.Data.Count; i++)
            {
                ModelObjInstruction instr = model.Data[i].Instruction;

                if (instr == ModelObjInstruction.v)
                {
                    // Numbers are first read with the invariant culture; if any of the three
                    // fails, all three are read again with the current culture, so files written
                    // with a comma decimal separator still load. A failure on the second attempt
                    // ends the import with an error.
                    try
                    {
                        // SwapYZ exchanges the second and third coordinates and ScaleValue
                        // multiplies all three; normals below get the swap but not the scale.
                        vertices.Add(new Matrix3x1
                        (
                            float.Parse(model.Data[i].Arguments[0], CultureInfo.InvariantCulture) * objForm.ScaleValue,
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 2 : 1], CultureInfo.InvariantCulture) * objForm.ScaleValue,
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 1 : 2], CultureInfo.InvariantCulture) * objForm.ScaleValue
                        ));
                    }
                    catch (Exception)
                    {
                        vertices.Add(new Matrix3x1
                        (
                            float.Parse(model.Data[i].Arguments[0], CultureInfo.CurrentCulture) * objForm.ScaleValue,
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 2 : 1], CultureInfo.CurrentCulture) * objForm.ScaleValue,
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 1 : 2], CultureInfo.CurrentCulture) * objForm.ScaleValue
                        ));
                    }
                    // Bounds come from the scaled and swapped coordinates, the same values that
                    // planes are built from.
                    vertices[vertices.Count - 1].MinMax(minimum, maximum);
                }
                else if (instr == ModelObjInstruction.vn)
                {
                    try
                    {
                        normals.Add(new Matrix3x1
                        (
                            float.Parse(model.Data[i].Arguments[0], CultureInfo.InvariantCulture),
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 2 : 1], CultureInfo.InvariantCulture),
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 1 : 2], CultureInfo.InvariantCulture)
                        ));
                    }
                    catch (Exception)
                    {
                        normals.Add(new Matrix3x1
                        (
                            float.Parse(model.Data[i].Arguments[0], CultureInfo.CurrentCulture),
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 2 : 1], CultureInfo.CurrentCulture),
                            float.Parse(model.Data[i].Arguments[objForm.SwapYZ ? 1 : 2], CultureInfo.CurrentCulture)
                        ));
                    }
                }
                else if (instr == ModelObjInstruction.f)
                {
                    // Faces under an unmapped material are skipped entirely: no plane is added and
                    // no index is touched.
                    if (typeForm.Mapping.ContainsKey(material))
                    {
                        // Gather detail.
                        int index;
                        ImportedIndexedPoint point = null;
                        // Only the first three corners are read, so a polygon with more corners
                        // becomes one triangle made from its first three.
                        for (int p = 0; p < 3; p++)
                        {
                            // A corner reads v, v/t, v//n or v/t/n; part 0 is the vertex index and
                            // part 2 the normal index, and the texture part is ignored.
                            string[] split = model.Data[i].Arguments[p].Split('/');

                            point = new ImportedIndexedPoint();
                            for (int k = 0; k < split.Length; k++)
                            {
                                switch (k)
                                {
                                    case 0:
                                        if (int.TryParse(split[k], out index))
                                        {
                                            // Positive OBJ indices count from 1; zero and negative
                                            // indices count back from the end of what has been
                                            // read so far. With 5 vertices read, 3 becomes 2 and
                                            // -1 becomes 4.
                                            if (index > 0)
                                            {
                                                point.Vertex = index - 1;
                                            }
                                            else
                                            {
                                                point.Vertex = index + vertices.Count;
                                            }
                                        }
                                        break;
                                    case 2:
                                        if (int.TryParse(split[k], out index))
                                        {
                                            if (index > 0)
                                            {
                                                point.Normal = index - 1;
                                            }
                                            else
                                            {
                                                point.Normal = index + normals.Count;
                                            }
                                        }
                                        break;
                                }
                            }

                            // Insert backwards for backface culling.
                            if (objForm.CullClockwise)
                            {
                                // With CullClockwise the corners keep file order.
                                points.Add(point);
                            }
                            else if (p == 2)
                            {
                                // Otherwise the third corner fixes the final order. With
                                // CullAutomatic and a file normal, a positive dot product between
                                // the triangle's winding and the first corner's file normal swaps
                                // the last two corners, turning p0, p1, p2 into p0, p2, p1;
                                // otherwise file order stays. Without CullAutomatic the last two
                                // corners are always swapped.
                                if (objForm.CullAutomatic)
                                {
                                    // A Normal of -1 is treated as having no file normal, and file
                                    // order is kept.
                                    if (point.Normal != -1)
                                    {
                                        // Calculate per polygon unit normal and triangle direction, do they point in the same direction.
                                        Matrix3x1 corner0 = vertices[points[points.Count - 2].Vertex];
                                        Matrix3x1 corner1 = vertices[points[points.Count - 1].Vertex];
                                        Matrix3x1 corner2 = vertices[point.Vertex];
                                        Matrix3x1 fileNormal = normals[points[points.Count - 2].Normal];

                                        if ((corner1 - corner0).Cross(corner2 - corner0).Dot(fileNormal) > 0)
                                        {
                                            points.Insert(points.Count - 1, point);
                                        }
                                        else
                                        {
                                            points.Add(point);
                                        }
                                    }
                                    else
                                    {
                                        points.Add(point);
                                    }
                                }
                                else
                                {
                                    points.Insert(points.Count - 1, point);
                                }
                            }
                            else
                            {
                                points.Add(point);
                            }
                        }

                        // Generate plane.
                        Matrix3x1 a = vertices[points[points.Count - 2].Vertex];
                        // With three entries, a is the second stored corner, b the third and c the
                        // first, a rotation that keeps the stored winding: p0, p1, p2 gives a=p1,
                        // b=p2, c=p0, and the swapped order gives a=p2, b=p1, c=p0.
                        Matrix3x1 b = vertices[points[points.Count - 1].Vertex];
                        Matrix3x1 c = vertices[points[points.Count - 3].Vertex];
                        // The mapping value for the current material becomes the plane's collision
                        // type.
                        GeneratePlane(a, b, c, typeForm.Mapping[material]);

                        // Clear cache.
                        points.Clear();
                    }
                }
                else if (instr == ModelObjInstruction.g || instr == ModelObjInstruction.o)
                {
                    // A new group or object name changes which mapping entry later faces use.
                    material = model.Data[i].ArgumentString;
                }

                if ((i & 0xFFF) == 0)
                {
                    // Progress is reported when the low 12 bits of i are zero, which is every 4096
                    // entries starting at 0; with 10000 entries, i = 8192 reports 100*8192/10000 =
                    // 81 percent.
                    MainWindow.mainBackgroundWorker.ReportProgress(100 * i / model.Data.Count, Program.GetString("ProgressParsingFile"));
                }
            }

            // Regenerate detail.
            Kcl.RegenerateGrid(MainWindow.mainBackgroundWorker.ReportProgress, minimum, maximum);

            // End
            MainWindow.mainBackgroundWorker.ReportProgress(100, "");
        }

        /// <summary>
        /// Builds one KclPlane from triangle a, b, c. It stores only corner a, the face normal, one
        /// in-plane normal per edge and a length, and each vector is shared through AddVertex and
        /// AddNormal.
        /// </summary>
        private void GeneratePlane(Matrix3x1 a, Matrix3x1 b, Matrix3x1 c, ushort type)
        {
            Matrix3x1 normal;

            // Calculate sides - we follow ccw ordering.
            Matrix3x1 combine = b - a;
            Matrix3x1 c_uu = combine.Normalise();
            Matrix3x1 c_vv = (c - a).Normalise();
            // The face normal comes from the two edges leaving a, taken as c-a then b-a, so its
            // direction depends on the corner order the import chose.
            normal = c_vv.Cross(c_uu).Normalise();
            // c_ww is unit length and lies in the face, perpendicular to the edge from b to c,
            // because the unit normal is perpendicular to that unit edge.
            Matrix3x1 c_ww = normal.Cross((c - b).Normalise());

            KclPlane polygon = new KclPlane();

            // Projecting b-a onto c_ww gives, in magnitude, the distance from corner a to the line
            // through b and c, the triangle's height over that edge. For a=(0,0,0), b=(1,0,0),
            // c=(0,1,0) it is about 0.707.
            polygon.Length = combine.Dot(c_ww);
            polygon.CollisionType = type;
            polygon.VertexIndex = AddVertex(a);
            polygon.DirectionIndex = AddNormal(normal);
            // NormalA and NormalB are crossed with the unit edges a to b and a to c, so each is
            // perpendicular to the face normal and to one edge; NormalC uses c_ww for the third
            // edge.
            polygon.NormalAIndex = AddNormal(normal.Cross(c_uu));
            polygon.NormalBIndex = AddNormal(c_vv.Cross(normal));
            polygon.NormalCIndex = AddNormal(c_ww);

            Kcl.PlanarData.Add(polygon);
        }

        /// <summary>
        /// Returns the index of a stored vertex that Equals reports as matching within 0.01, or
        /// else appends the vertex. The linear search makes each call proportional to the number of
        /// vertices already stored.
        /// </summary>
        private ushort AddVertex(Matrix3x1 vertex)
        {
            // Search for existing.
            for (ushort i = 0; i < Kcl.VertexData.Count; i++)
            {
                if (Kcl.VertexData[i].Equals(vertex, 0.01f))
                {
                    return i;
                }
            }

            // Generate new.
            Kcl.VertexData.Add(vertex);
            // Indices are stored as ushort, so adding a 65536th entry stops the import with an
            // exception instead of wrapping to a wrong index.
            if (Kcl.VertexData.Count > ushort.MaxValue)
                throw new InvalidOperationException();
            return (ushort)(Kcl.VertexData.Count - 1);
        }

        /// <summary>
        /// Unlike AddVertex, normals are matched with the one-argument Equals, without the 0.01
        /// tolerance.
        /// </summary>
        private ushort AddNormal(Matrix3x1 normal)
        {
            // Search for existing.
            for (ushort i = 0; i < Kcl.NormalData.Count; i++)
            {
                if (Kcl.NormalData[i].Equals(normal))
                {
                    return i;
                }
            }

            // Generate new.
            Kcl.NormalData.Add(normal);
            if (Kcl.NormalData.Count > ushort.MaxValue)
                throw new InvalidOperationException();
            return (ushort)(Kcl.NormalData.Count - 1);
        }

        // Run.

        internal void Run()
        {
            // Blocks in the Windows Forms message loop until the main window closes.
            Application.Run(MainWindow);
        }
    }
}
