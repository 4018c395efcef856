/*
 * Main window that mirrors a KclToolInstance: each menu command forwards to the instance, then
 * UpdateInterface refreshes menu enablement and the statistics boxes from the instance's Kcl data.
 * Long work is shown through one reused FormProgress window; SetTask shows it and disables this
 * form, the background worker's progress events update it, and TaskCompleted hides it and
 * refreshes. Closing the window is cancelled unless the instance agrees to close.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Torribex.CTools.Kcl {
    public partial class FormMain : Form {
        public KclToolInstance Instance { get; private set; }
        /// <summary>
        /// Set to true only for the duration of the Instance.Close call made while the form is
        /// closing.
        /// </summary>
        public bool IsClosing { get; set; }

        /// <summary>
        /// Instance must be assigned before SetupInterface, which reads Instance.IsEditor.
        /// </summary>
        public FormMain (KclToolInstance instance) {
            InitializeComponent();

            this.Instance = instance;

            SetupInterface();
            UpdateInterface();
            UpdateInformation();
        }

        private void SetupInterface () {
            // In editor mode only Save, Import and Exit stay visible in the File menu.
            this.openToolStripMenuItem.Visible = this.newToolStripMenuItem.Visible = this.saveAsToolStripMenuItem.Visible = this.toolStripSeparator1.Visible = !this.Instance.IsEditor;
        }

        public void UpdateInterface () {
            // Save, Save As and Import are usable only while a file is loaded.
            this.saveAsToolStripMenuItem.Enabled = this.saveToolStripMenuItem.Enabled = this.importToolStripMenuItem.Enabled = this.Instance.Loaded;
            UpdateInformation();
        }

        /// <summary>
        /// While the progress window is visible the boxes keep their previous values, so statistics
        /// are not read while a task is running.
        /// </summary>
        public void UpdateInformation () {
            if (!this.Instance.Loaded) {
                this.fileSizeTextBox.Text =
                    this.vertexDataCountTextBox.Text =
                    this.vertexDataSizeTextBox.Text =
                    this.normalDataSizeTextBox.Text =
                    this.normalDataCountTextBox.Text =
                    this.planarDataSizeTextBox.Text =
                    this.planarDataCountTextBox.Text =
                    this.octreeSizeTextBox.Text =
                    this.octreeCountTextBox.Text =
                    this.octreeDepthTextBox.Text =
                    this.octreeLeafsTextBox.Text =
                    this.octreeBranchesTextBox.Text =
                    this.octreeLargestLeafTextBox.Text = "";
            } else if (this._progress == null || !this._progress.Visible) {
                // Sizes come from counts: 12 bytes per vertex or normal, 16 per planar entry, so
                // 100 vertices show as 1200 bytes.
                this.vertexDataSizeTextBox.Text = FileSize.FormatSize(this.Instance.Kcl.VertexData.Count * 12);
                this.normalDataSizeTextBox.Text = FileSize.FormatSize(this.Instance.Kcl.NormalData.Count * 12);
                this.planarDataSizeTextBox.Text = FileSize.FormatSize(this.Instance.Kcl.PlanarData.Count * 16);

                // A Size of -1 shows a message text instead of a number for both the file and
                // octree boxes.
                if (this.Instance.Kcl.Size == -1) {
                    this.fileSizeTextBox.Text = this.octreeSizeTextBox.Text = Program.GetString("MessageSizeTba");
                } else {
                    this.fileSizeTextBox.Text = FileSize.FormatSize(this.Instance.Kcl.Size);
                    // The octree share is what remains after 0x3C bytes and the three arrays: with
                    // Size 5000, 100 vertices, 50 normals and 40 planar entries, 5000 - 60 - 1200
                    // - 600 - 640 = 2500 bytes.
                    this.octreeSizeTextBox.Text = FileSize.FormatSize(this.Instance.Kcl.Size - 0x3C - this.Instance.Kcl.VertexData.Count * 12 - this.Instance.Kcl.NormalData.Count * 12 - this.Instance.Kcl.PlanarData.Count * 0x10);
                }

                this.vertexDataCountTextBox.Text = this.Instance.Kcl.VertexData.Count.ToString();
                this.normalDataCountTextBox.Text = this.Instance.Kcl.NormalData.Count.ToString();
                this.planarDataCountTextBox.Text = this.Instance.Kcl.PlanarData.Count.ToString();
                this.octreeCountTextBox.Text = this.Instance.Kcl.OctreeData.NodeCount.ToString();
                this.octreeBranchesTextBox.Text = this.Instance.Kcl.OctreeData.BranchCount.ToString();
                this.octreeDepthTextBox.Text = this.Instance.Kcl.OctreeData.Depth.ToString();
                this.octreeLargestLeafTextBox.Text = this.Instance.Kcl.OctreeData.LargestLeaf.ToString();
                this.octreeLeafsTextBox.Text = this.Instance.Kcl.OctreeData.LeafCount.ToString();
            }
        }

        #region Progress / BackgroundWorker
        /// <summary>
        /// The progress window is created on first use and reused; disabling this form blocks menu
        /// input until TaskCompleted.
        /// </summary>
        internal void SetTask (string task) {
            if (this._progress == null)
                this._progress = new FormProgress();

            this._progress.SetTask(task);
            this._progress.Show();
            this.Enabled = false;
        }

        /// <summary>
        /// Expects SetTask to have run first, since _progress is created there.
        /// </summary>
        internal void TaskCompleted () {
            this._progress.Hide();
            this.Enabled = true;
            this.Activate();
            UpdateInterface();
        }
        #endregion

        private void newToolStripMenuItem_Click (object sender, EventArgs e) {
            this.Instance.NewFile();
            UpdateInterface();
        }

        private void openToolStripMenuItem_Click (object sender, EventArgs e) {
            this.Instance.OpenFile();
            UpdateInterface();
        }

        private void saveToolStripMenuItem_Click (object sender, EventArgs e) {
            this.Instance.Save();
            UpdateInterface();
        }

        private void saveAsToolStripMenuItem_Click (object sender, EventArgs e) {
            this.Instance.SaveAs();
            UpdateInterface();
        }

        private void exitToolStripMenuItem_Click (object sender, EventArgs e) {
            this.Close();
        }

        private void aboutToolStripMenuItem_Click (object sender, EventArgs e) {
            using (var dialog = new FormAboutBox())
                dialog.ShowDialog();
        }

        private void FormMain_FormClosing (object sender, FormClosingEventArgs e) {
            this.IsClosing = true;
            // Returning false from Instance.Close keeps the window open.
            e.Cancel = !this.Instance.Close();
            UpdateInterface();
            this.IsClosing = false;
        }

        private void wavefrontOBJToolStripMenuItem_Click (object sender, EventArgs e) {
            this.Instance.ImportObj();
            UpdateInterface();
        }

        private void mainBackgroundWorker_ProgressChanged (object sender, ProgressChangedEventArgs e) {
            // Relies on SetTask having created _progress and on each report carrying a non-null
            // UserState.
            this._progress.SetProgress(e.ProgressPercentage, e.UserState.ToString());
        }
    }
}
