namespace Torribex.CTools.Kcl {
    partial class FormMain {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose (disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent () {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (FormMain));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip ();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator ();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator ();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.wavefrontOBJToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator ();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
            this.FileSaveFileDialog = new System.Windows.Forms.SaveFileDialog ();
            this.FileOpenFileDialog = new System.Windows.Forms.OpenFileDialog ();
            this.mainBackgroundWorker = new System.ComponentModel.BackgroundWorker ();
            this.dataGridView1 = new System.Windows.Forms.DataGridView ();
            this.TypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn ();
            this.VariantColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.HexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.PercentageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.CountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn ();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer ();
            this.statisticsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel ();
            this.fileGroupBox = new System.Windows.Forms.GroupBox ();
            this.fileSizeTextBox = new System.Windows.Forms.TextBox ();
            this.fileSizeLabel = new System.Windows.Forms.Label ();
            this.vertexDataGroupBox = new System.Windows.Forms.GroupBox ();
            this.vertexDataCountTextBox = new System.Windows.Forms.TextBox ();
            this.label4 = new System.Windows.Forms.Label ();
            this.vertexDataSizeTextBox = new System.Windows.Forms.TextBox ();
            this.vertexDataSizeLabel = new System.Windows.Forms.Label ();
            this.normalDataGroupBox = new System.Windows.Forms.GroupBox ();
            this.normalDataCountTextBox = new System.Windows.Forms.TextBox ();
            this.normalDataCountLabel = new System.Windows.Forms.Label ();
            this.normalDataSizeTextBox = new System.Windows.Forms.TextBox ();
            this.normalDataSizeLabel = new System.Windows.Forms.Label ();
            this.planarDataGroupBox = new System.Windows.Forms.GroupBox ();
            this.planarDataCountTextBox = new System.Windows.Forms.TextBox ();
            this.planarDataCountLabel = new System.Windows.Forms.Label ();
            this.planarDataSizeTextBox = new System.Windows.Forms.TextBox ();
            this.planarDataSizeLabel = new System.Windows.Forms.Label ();
            this.octreeGroupBox = new System.Windows.Forms.GroupBox ();
            this.octreeLargestLeafTextBox = new System.Windows.Forms.TextBox ();
            this.octreeLargestLeafLabel = new System.Windows.Forms.Label ();
            this.octreeDepthTextBox = new System.Windows.Forms.TextBox ();
            this.octreeDepthLabel = new System.Windows.Forms.Label ();
            this.octreeLeafsTextBox = new System.Windows.Forms.TextBox ();
            this.octreeLeafsLabel = new System.Windows.Forms.Label ();
            this.octreeBranchesTextBox = new System.Windows.Forms.TextBox ();
            this.octreeBranchesLabel = new System.Windows.Forms.Label ();
            this.octreeCountTextBox = new System.Windows.Forms.TextBox ();
            this.octreeCountLabel = new System.Windows.Forms.Label ();
            this.octreeSizeTextBox = new System.Windows.Forms.TextBox ();
            this.octreeSizeLabel = new System.Windows.Forms.Label ();
            this.statisticsHeaderLabel = new System.Windows.Forms.Label ();
            this.informationHeaderLabel = new System.Windows.Forms.Label ();
            this.mainMenuStrip.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize) (this.dataGridView1)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer1)).BeginInit ();
            this.splitContainer1.Panel1.SuspendLayout ();
            this.splitContainer1.Panel2.SuspendLayout ();
            this.splitContainer1.SuspendLayout ();
            this.statisticsFlowLayoutPanel.SuspendLayout ();
            this.fileGroupBox.SuspendLayout ();
            this.vertexDataGroupBox.SuspendLayout ();
            this.normalDataGroupBox.SuspendLayout ();
            this.planarDataGroupBox.SuspendLayout ();
            this.octreeGroupBox.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange (new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point (0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size (632, 24);
            this.mainMenuStrip.TabIndex = 5;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator5,
            this.importToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size (35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = global::Torribex.CTools.Kcl.Properties.Resources.page;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size (140, 22);
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler (this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::Torribex.CTools.Kcl.Properties.Resources.folder;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size (140, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler (this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size (137, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::Torribex.CTools.Kcl.Properties.Resources.disk;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size (140, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler (this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size (140, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler (this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size (137, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
            this.wavefrontOBJToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size (140, 22);
            this.importToolStripMenuItem.Text = "&Import";
            // 
            // wavefrontOBJToolStripMenuItem
            // 
            this.wavefrontOBJToolStripMenuItem.Name = "wavefrontOBJToolStripMenuItem";
            this.wavefrontOBJToolStripMenuItem.Size = new System.Drawing.Size (148, 22);
            this.wavefrontOBJToolStripMenuItem.Text = "Wavefront OBJ";
            this.wavefrontOBJToolStripMenuItem.Click += new System.EventHandler (this.wavefrontOBJToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size (137, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size (140, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler (this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size (40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size (115, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler (this.aboutToolStripMenuItem_Click);
            // 
            // FileSaveFileDialog
            // 
            this.FileSaveFileDialog.Filter = "kcl files (*.kcl)|*.kcl|All files|*.*";
            // 
            // FileOpenFileDialog
            // 
            this.FileOpenFileDialog.Filter = "kcl files (*.kcl)|*.kcl|All files|*.*";
            // 
            // mainBackgroundWorker
            // 
            this.mainBackgroundWorker.WorkerReportsProgress = true;
            this.mainBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler (this.mainBackgroundWorker_ProgressChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange (new System.Windows.Forms.DataGridViewColumn[] {
            this.TypeColumn,
            this.VariantColumn,
            this.HexColumn,
            this.PercentageColumn,
            this.CountColumn});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point (0, 23);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size (150, 23);
            this.dataGridView1.TabIndex = 8;
            // 
            // TypeColumn
            // 
            this.TypeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.TypeColumn.Width = 56;
            // 
            // VariantColumn
            // 
            this.VariantColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.VariantColumn.HeaderText = "Variant";
            this.VariantColumn.Name = "VariantColumn";
            this.VariantColumn.Width = 65;
            // 
            // HexColumn
            // 
            this.HexColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.HexColumn.HeaderText = "Hex";
            this.HexColumn.Name = "HexColumn";
            this.HexColumn.Width = 51;
            // 
            // PercentageColumn
            // 
            this.PercentageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.PercentageColumn.HeaderText = "Percentage";
            this.PercentageColumn.Name = "PercentageColumn";
            this.PercentageColumn.ReadOnly = true;
            this.PercentageColumn.Width = 87;
            // 
            // CountColumn
            // 
            this.CountColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CountColumn.HeaderText = "Count";
            this.CountColumn.Name = "CountColumn";
            this.CountColumn.ReadOnly = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point (0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add (this.statisticsFlowLayoutPanel);
            this.splitContainer1.Panel1.Controls.Add (this.statisticsHeaderLabel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add (this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add (this.informationHeaderLabel);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size (632, 269);
            this.splitContainer1.SplitterDistance = 213;
            this.splitContainer1.TabIndex = 9;
            // 
            // statisticsFlowLayoutPanel
            // 
            this.statisticsFlowLayoutPanel.Controls.Add (this.fileGroupBox);
            this.statisticsFlowLayoutPanel.Controls.Add (this.vertexDataGroupBox);
            this.statisticsFlowLayoutPanel.Controls.Add (this.normalDataGroupBox);
            this.statisticsFlowLayoutPanel.Controls.Add (this.planarDataGroupBox);
            this.statisticsFlowLayoutPanel.Controls.Add (this.octreeGroupBox);
            this.statisticsFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statisticsFlowLayoutPanel.Location = new System.Drawing.Point (0, 23);
            this.statisticsFlowLayoutPanel.Name = "statisticsFlowLayoutPanel";
            this.statisticsFlowLayoutPanel.Size = new System.Drawing.Size (632, 246);
            this.statisticsFlowLayoutPanel.TabIndex = 12;
            // 
            // fileGroupBox
            // 
            this.fileGroupBox.Controls.Add (this.fileSizeTextBox);
            this.fileGroupBox.Controls.Add (this.fileSizeLabel);
            this.fileGroupBox.Location = new System.Drawing.Point (3, 3);
            this.fileGroupBox.Name = "fileGroupBox";
            this.fileGroupBox.Size = new System.Drawing.Size (186, 49);
            this.fileGroupBox.TabIndex = 10;
            this.fileGroupBox.TabStop = false;
            this.fileGroupBox.Text = "File";
            // 
            // fileSizeTextBox
            // 
            this.fileSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fileSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileSizeTextBox.Location = new System.Drawing.Point (43, 20);
            this.fileSizeTextBox.Name = "fileSizeTextBox";
            this.fileSizeTextBox.ReadOnly = true;
            this.fileSizeTextBox.Size = new System.Drawing.Size (137, 13);
            this.fileSizeTextBox.TabIndex = 1;
            // 
            // fileSizeLabel
            // 
            this.fileSizeLabel.AutoSize = true;
            this.fileSizeLabel.Location = new System.Drawing.Point (7, 20);
            this.fileSizeLabel.Name = "fileSizeLabel";
            this.fileSizeLabel.Size = new System.Drawing.Size (30, 13);
            this.fileSizeLabel.TabIndex = 0;
            this.fileSizeLabel.Text = "Size:";
            // 
            // vertexDataGroupBox
            // 
            this.vertexDataGroupBox.Controls.Add (this.vertexDataCountTextBox);
            this.vertexDataGroupBox.Controls.Add (this.label4);
            this.vertexDataGroupBox.Controls.Add (this.vertexDataSizeTextBox);
            this.vertexDataGroupBox.Controls.Add (this.vertexDataSizeLabel);
            this.vertexDataGroupBox.Location = new System.Drawing.Point (195, 3);
            this.vertexDataGroupBox.Name = "vertexDataGroupBox";
            this.vertexDataGroupBox.Size = new System.Drawing.Size (186, 62);
            this.vertexDataGroupBox.TabIndex = 11;
            this.vertexDataGroupBox.TabStop = false;
            this.vertexDataGroupBox.Text = "Vertex Data";
            // 
            // vertexDataCountTextBox
            // 
            this.vertexDataCountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vertexDataCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.vertexDataCountTextBox.Location = new System.Drawing.Point (51, 39);
            this.vertexDataCountTextBox.Name = "vertexDataCountTextBox";
            this.vertexDataCountTextBox.ReadOnly = true;
            this.vertexDataCountTextBox.Size = new System.Drawing.Size (129, 13);
            this.vertexDataCountTextBox.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point (7, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size (38, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Count:";
            // 
            // vertexDataSizeTextBox
            // 
            this.vertexDataSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vertexDataSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.vertexDataSizeTextBox.Location = new System.Drawing.Point (51, 20);
            this.vertexDataSizeTextBox.Name = "vertexDataSizeTextBox";
            this.vertexDataSizeTextBox.ReadOnly = true;
            this.vertexDataSizeTextBox.Size = new System.Drawing.Size (129, 13);
            this.vertexDataSizeTextBox.TabIndex = 3;
            // 
            // vertexDataSizeLabel
            // 
            this.vertexDataSizeLabel.AutoSize = true;
            this.vertexDataSizeLabel.Location = new System.Drawing.Point (7, 20);
            this.vertexDataSizeLabel.Name = "vertexDataSizeLabel";
            this.vertexDataSizeLabel.Size = new System.Drawing.Size (30, 13);
            this.vertexDataSizeLabel.TabIndex = 2;
            this.vertexDataSizeLabel.Text = "Size:";
            // 
            // normalDataGroupBox
            // 
            this.normalDataGroupBox.Controls.Add (this.normalDataCountTextBox);
            this.normalDataGroupBox.Controls.Add (this.normalDataCountLabel);
            this.normalDataGroupBox.Controls.Add (this.normalDataSizeTextBox);
            this.normalDataGroupBox.Controls.Add (this.normalDataSizeLabel);
            this.normalDataGroupBox.Location = new System.Drawing.Point (387, 3);
            this.normalDataGroupBox.Name = "normalDataGroupBox";
            this.normalDataGroupBox.Size = new System.Drawing.Size (186, 62);
            this.normalDataGroupBox.TabIndex = 12;
            this.normalDataGroupBox.TabStop = false;
            this.normalDataGroupBox.Text = "Normal Data";
            // 
            // normalDataCountTextBox
            // 
            this.normalDataCountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.normalDataCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.normalDataCountTextBox.Location = new System.Drawing.Point (51, 39);
            this.normalDataCountTextBox.Name = "normalDataCountTextBox";
            this.normalDataCountTextBox.ReadOnly = true;
            this.normalDataCountTextBox.Size = new System.Drawing.Size (129, 13);
            this.normalDataCountTextBox.TabIndex = 3;
            // 
            // normalDataCountLabel
            // 
            this.normalDataCountLabel.AutoSize = true;
            this.normalDataCountLabel.Location = new System.Drawing.Point (7, 39);
            this.normalDataCountLabel.Name = "normalDataCountLabel";
            this.normalDataCountLabel.Size = new System.Drawing.Size (38, 13);
            this.normalDataCountLabel.TabIndex = 2;
            this.normalDataCountLabel.Text = "Count:";
            // 
            // normalDataSizeTextBox
            // 
            this.normalDataSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.normalDataSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.normalDataSizeTextBox.Location = new System.Drawing.Point (51, 20);
            this.normalDataSizeTextBox.Name = "normalDataSizeTextBox";
            this.normalDataSizeTextBox.ReadOnly = true;
            this.normalDataSizeTextBox.Size = new System.Drawing.Size (129, 13);
            this.normalDataSizeTextBox.TabIndex = 3;
            // 
            // normalDataSizeLabel
            // 
            this.normalDataSizeLabel.AutoSize = true;
            this.normalDataSizeLabel.Location = new System.Drawing.Point (7, 20);
            this.normalDataSizeLabel.Name = "normalDataSizeLabel";
            this.normalDataSizeLabel.Size = new System.Drawing.Size (30, 13);
            this.normalDataSizeLabel.TabIndex = 2;
            this.normalDataSizeLabel.Text = "Size:";
            // 
            // planarDataGroupBox
            // 
            this.planarDataGroupBox.Controls.Add (this.planarDataCountTextBox);
            this.planarDataGroupBox.Controls.Add (this.planarDataCountLabel);
            this.planarDataGroupBox.Controls.Add (this.planarDataSizeTextBox);
            this.planarDataGroupBox.Controls.Add (this.planarDataSizeLabel);
            this.planarDataGroupBox.Location = new System.Drawing.Point (3, 71);
            this.planarDataGroupBox.Name = "planarDataGroupBox";
            this.planarDataGroupBox.Size = new System.Drawing.Size (186, 62);
            this.planarDataGroupBox.TabIndex = 13;
            this.planarDataGroupBox.TabStop = false;
            this.planarDataGroupBox.Text = "Planar Data";
            // 
            // planarDataCountTextBox
            // 
            this.planarDataCountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.planarDataCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.planarDataCountTextBox.Location = new System.Drawing.Point (51, 39);
            this.planarDataCountTextBox.Name = "planarDataCountTextBox";
            this.planarDataCountTextBox.ReadOnly = true;
            this.planarDataCountTextBox.Size = new System.Drawing.Size (129, 13);
            this.planarDataCountTextBox.TabIndex = 3;
            // 
            // planarDataCountLabel
            // 
            this.planarDataCountLabel.AutoSize = true;
            this.planarDataCountLabel.Location = new System.Drawing.Point (7, 39);
            this.planarDataCountLabel.Name = "planarDataCountLabel";
            this.planarDataCountLabel.Size = new System.Drawing.Size (38, 13);
            this.planarDataCountLabel.TabIndex = 2;
            this.planarDataCountLabel.Text = "Count:";
            // 
            // planarDataSizeTextBox
            // 
            this.planarDataSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.planarDataSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.planarDataSizeTextBox.Location = new System.Drawing.Point (51, 20);
            this.planarDataSizeTextBox.Name = "planarDataSizeTextBox";
            this.planarDataSizeTextBox.ReadOnly = true;
            this.planarDataSizeTextBox.Size = new System.Drawing.Size (129, 13);
            this.planarDataSizeTextBox.TabIndex = 3;
            // 
            // planarDataSizeLabel
            // 
            this.planarDataSizeLabel.AutoSize = true;
            this.planarDataSizeLabel.Location = new System.Drawing.Point (7, 20);
            this.planarDataSizeLabel.Name = "planarDataSizeLabel";
            this.planarDataSizeLabel.Size = new System.Drawing.Size (30, 13);
            this.planarDataSizeLabel.TabIndex = 2;
            this.planarDataSizeLabel.Text = "Size:";
            // 
            // octreeGroupBox
            // 
            this.octreeGroupBox.Controls.Add (this.octreeLargestLeafTextBox);
            this.octreeGroupBox.Controls.Add (this.octreeLargestLeafLabel);
            this.octreeGroupBox.Controls.Add (this.octreeDepthTextBox);
            this.octreeGroupBox.Controls.Add (this.octreeDepthLabel);
            this.octreeGroupBox.Controls.Add (this.octreeLeafsTextBox);
            this.octreeGroupBox.Controls.Add (this.octreeLeafsLabel);
            this.octreeGroupBox.Controls.Add (this.octreeBranchesTextBox);
            this.octreeGroupBox.Controls.Add (this.octreeBranchesLabel);
            this.octreeGroupBox.Controls.Add (this.octreeCountTextBox);
            this.octreeGroupBox.Controls.Add (this.octreeCountLabel);
            this.octreeGroupBox.Controls.Add (this.octreeSizeTextBox);
            this.octreeGroupBox.Controls.Add (this.octreeSizeLabel);
            this.octreeGroupBox.Location = new System.Drawing.Point (195, 71);
            this.octreeGroupBox.Name = "octreeGroupBox";
            this.octreeGroupBox.Size = new System.Drawing.Size (186, 140);
            this.octreeGroupBox.TabIndex = 14;
            this.octreeGroupBox.TabStop = false;
            this.octreeGroupBox.Text = "Octree Data";
            // 
            // octreeLargestLeafTextBox
            // 
            this.octreeLargestLeafTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.octreeLargestLeafTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.octreeLargestLeafTextBox.Location = new System.Drawing.Point (76, 115);
            this.octreeLargestLeafTextBox.Name = "octreeLargestLeafTextBox";
            this.octreeLargestLeafTextBox.ReadOnly = true;
            this.octreeLargestLeafTextBox.Size = new System.Drawing.Size (104, 13);
            this.octreeLargestLeafTextBox.TabIndex = 11;
            // 
            // octreeLargestLeafLabel
            // 
            this.octreeLargestLeafLabel.AutoSize = true;
            this.octreeLargestLeafLabel.Location = new System.Drawing.Point (7, 115);
            this.octreeLargestLeafLabel.Name = "octreeLargestLeafLabel";
            this.octreeLargestLeafLabel.Size = new System.Drawing.Size (69, 13);
            this.octreeLargestLeafLabel.TabIndex = 10;
            this.octreeLargestLeafLabel.Text = "Largest Leaf:";
            // 
            // octreeDepthTextBox
            // 
            this.octreeDepthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.octreeDepthTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.octreeDepthTextBox.Location = new System.Drawing.Point (76, 96);
            this.octreeDepthTextBox.Name = "octreeDepthTextBox";
            this.octreeDepthTextBox.ReadOnly = true;
            this.octreeDepthTextBox.Size = new System.Drawing.Size (104, 13);
            this.octreeDepthTextBox.TabIndex = 9;
            // 
            // octreeDepthLabel
            // 
            this.octreeDepthLabel.AutoSize = true;
            this.octreeDepthLabel.Location = new System.Drawing.Point (7, 96);
            this.octreeDepthLabel.Name = "octreeDepthLabel";
            this.octreeDepthLabel.Size = new System.Drawing.Size (39, 13);
            this.octreeDepthLabel.TabIndex = 8;
            this.octreeDepthLabel.Text = "Depth:";
            // 
            // octreeLeafsTextBox
            // 
            this.octreeLeafsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.octreeLeafsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.octreeLeafsTextBox.Location = new System.Drawing.Point (76, 77);
            this.octreeLeafsTextBox.Name = "octreeLeafsTextBox";
            this.octreeLeafsTextBox.ReadOnly = true;
            this.octreeLeafsTextBox.Size = new System.Drawing.Size (104, 13);
            this.octreeLeafsTextBox.TabIndex = 7;
            // 
            // octreeLeafsLabel
            // 
            this.octreeLeafsLabel.AutoSize = true;
            this.octreeLeafsLabel.Location = new System.Drawing.Point (7, 77);
            this.octreeLeafsLabel.Name = "octreeLeafsLabel";
            this.octreeLeafsLabel.Size = new System.Drawing.Size (36, 13);
            this.octreeLeafsLabel.TabIndex = 6;
            this.octreeLeafsLabel.Text = "Leafs:";
            // 
            // octreeBranchesTextBox
            // 
            this.octreeBranchesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.octreeBranchesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.octreeBranchesTextBox.Location = new System.Drawing.Point (76, 58);
            this.octreeBranchesTextBox.Name = "octreeBranchesTextBox";
            this.octreeBranchesTextBox.ReadOnly = true;
            this.octreeBranchesTextBox.Size = new System.Drawing.Size (104, 13);
            this.octreeBranchesTextBox.TabIndex = 5;
            // 
            // octreeBranchesLabel
            // 
            this.octreeBranchesLabel.AutoSize = true;
            this.octreeBranchesLabel.Location = new System.Drawing.Point (7, 58);
            this.octreeBranchesLabel.Name = "octreeBranchesLabel";
            this.octreeBranchesLabel.Size = new System.Drawing.Size (55, 13);
            this.octreeBranchesLabel.TabIndex = 4;
            this.octreeBranchesLabel.Text = "Branches:";
            // 
            // octreeCountTextBox
            // 
            this.octreeCountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.octreeCountTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.octreeCountTextBox.Location = new System.Drawing.Point (76, 39);
            this.octreeCountTextBox.Name = "octreeCountTextBox";
            this.octreeCountTextBox.ReadOnly = true;
            this.octreeCountTextBox.Size = new System.Drawing.Size (104, 13);
            this.octreeCountTextBox.TabIndex = 3;
            // 
            // octreeCountLabel
            // 
            this.octreeCountLabel.AutoSize = true;
            this.octreeCountLabel.Location = new System.Drawing.Point (7, 39);
            this.octreeCountLabel.Name = "octreeCountLabel";
            this.octreeCountLabel.Size = new System.Drawing.Size (38, 13);
            this.octreeCountLabel.TabIndex = 2;
            this.octreeCountLabel.Text = "Count:";
            // 
            // octreeSizeTextBox
            // 
            this.octreeSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.octreeSizeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.octreeSizeTextBox.Location = new System.Drawing.Point (76, 20);
            this.octreeSizeTextBox.Name = "octreeSizeTextBox";
            this.octreeSizeTextBox.ReadOnly = true;
            this.octreeSizeTextBox.Size = new System.Drawing.Size (104, 13);
            this.octreeSizeTextBox.TabIndex = 3;
            // 
            // octreeSizeLabel
            // 
            this.octreeSizeLabel.AutoSize = true;
            this.octreeSizeLabel.Location = new System.Drawing.Point (7, 20);
            this.octreeSizeLabel.Name = "octreeSizeLabel";
            this.octreeSizeLabel.Size = new System.Drawing.Size (30, 13);
            this.octreeSizeLabel.TabIndex = 2;
            this.octreeSizeLabel.Text = "Size:";
            // 
            // statisticsHeaderLabel
            // 
            this.statisticsHeaderLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.statisticsHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.statisticsHeaderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.statisticsHeaderLabel.Location = new System.Drawing.Point (0, 0);
            this.statisticsHeaderLabel.Name = "statisticsHeaderLabel";
            this.statisticsHeaderLabel.Padding = new System.Windows.Forms.Padding (5, 0, 0, 0);
            this.statisticsHeaderLabel.Size = new System.Drawing.Size (632, 23);
            this.statisticsHeaderLabel.TabIndex = 9;
            this.statisticsHeaderLabel.Text = "Statistics";
            this.statisticsHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // informationHeaderLabel
            // 
            this.informationHeaderLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.informationHeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.informationHeaderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.informationHeaderLabel.Location = new System.Drawing.Point (0, 0);
            this.informationHeaderLabel.Name = "informationHeaderLabel";
            this.informationHeaderLabel.Padding = new System.Windows.Forms.Padding (5, 0, 0, 0);
            this.informationHeaderLabel.Size = new System.Drawing.Size (150, 23);
            this.informationHeaderLabel.TabIndex = 8;
            this.informationHeaderLabel.Text = "Collision Types Information";
            this.informationHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size (632, 293);
            this.Controls.Add (this.splitContainer1);
            this.Controls.Add (this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size (640, 320);
            this.Name = "FormMain";
            this.Text = "KCL Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.FormMain_FormClosing);
            this.mainMenuStrip.ResumeLayout (false);
            this.mainMenuStrip.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize) (this.dataGridView1)).EndInit ();
            this.splitContainer1.Panel1.ResumeLayout (false);
            this.splitContainer1.Panel2.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer1)).EndInit ();
            this.splitContainer1.ResumeLayout (false);
            this.statisticsFlowLayoutPanel.ResumeLayout (false);
            this.fileGroupBox.ResumeLayout (false);
            this.fileGroupBox.PerformLayout ();
            this.vertexDataGroupBox.ResumeLayout (false);
            this.vertexDataGroupBox.PerformLayout ();
            this.normalDataGroupBox.ResumeLayout (false);
            this.normalDataGroupBox.PerformLayout ();
            this.planarDataGroupBox.ResumeLayout (false);
            this.planarDataGroupBox.PerformLayout ();
            this.octreeGroupBox.ResumeLayout (false);
            this.octreeGroupBox.PerformLayout ();
            this.ResumeLayout (false);
            this.PerformLayout ();

        }

        #endregion

        private Torribex.CTools.Kcl.FormProgress _progress;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wavefrontOBJToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        internal System.Windows.Forms.SaveFileDialog FileSaveFileDialog;
        internal System.Windows.Forms.OpenFileDialog FileOpenFileDialog;
        internal System.ComponentModel.BackgroundWorker mainBackgroundWorker;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewComboBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn VariantColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn HexColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PercentageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CountColumn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label statisticsHeaderLabel;
        private System.Windows.Forms.Label informationHeaderLabel;
        private System.Windows.Forms.GroupBox fileGroupBox;
        private System.Windows.Forms.Label fileSizeLabel;
        private System.Windows.Forms.GroupBox vertexDataGroupBox;
        private System.Windows.Forms.TextBox vertexDataCountTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox vertexDataSizeTextBox;
        private System.Windows.Forms.Label vertexDataSizeLabel;
        private System.Windows.Forms.TextBox fileSizeTextBox;
        private System.Windows.Forms.FlowLayoutPanel statisticsFlowLayoutPanel;
        private System.Windows.Forms.GroupBox normalDataGroupBox;
        private System.Windows.Forms.TextBox normalDataCountTextBox;
        private System.Windows.Forms.Label normalDataCountLabel;
        private System.Windows.Forms.TextBox normalDataSizeTextBox;
        private System.Windows.Forms.Label normalDataSizeLabel;
        private System.Windows.Forms.GroupBox planarDataGroupBox;
        private System.Windows.Forms.TextBox planarDataCountTextBox;
        private System.Windows.Forms.Label planarDataCountLabel;
        private System.Windows.Forms.TextBox planarDataSizeTextBox;
        private System.Windows.Forms.Label planarDataSizeLabel;
        private System.Windows.Forms.GroupBox octreeGroupBox;
        private System.Windows.Forms.TextBox octreeLargestLeafTextBox;
        private System.Windows.Forms.Label octreeLargestLeafLabel;
        private System.Windows.Forms.TextBox octreeDepthTextBox;
        private System.Windows.Forms.Label octreeDepthLabel;
        private System.Windows.Forms.TextBox octreeLeafsTextBox;
        private System.Windows.Forms.Label octreeLeafsLabel;
        private System.Windows.Forms.TextBox octreeBranchesTextBox;
        private System.Windows.Forms.Label octreeBranchesLabel;
        private System.Windows.Forms.TextBox octreeSizeTextBox;
        private System.Windows.Forms.Label octreeSizeLabel;
        private System.Windows.Forms.TextBox octreeCountTextBox;
        private System.Windows.Forms.Label octreeCountLabel;
    }
}
